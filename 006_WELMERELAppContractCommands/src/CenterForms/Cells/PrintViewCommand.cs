namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 打印预览命令
    /// </summary>
    public class PrintViewCommand : NY.Common.Bus.Command
    {
    }
}
