namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 删除文本命令
    /// </summary>
    public class DeleteTextCommand : NY.Common.Bus.Command
    {
    }
}
