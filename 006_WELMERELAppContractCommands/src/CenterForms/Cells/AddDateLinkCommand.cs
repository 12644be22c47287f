namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 新增时间类型链接命令
    /// </summary>
    public class AddDateLinkCommand : NY.Common.Bus.Command
    {
    }
}
