namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 添加复选框命令
    /// </summary>
    public class SetCheckBoxCommand : NY.Common.Bus.Command
    {
    }
}
