namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 从截图插入图片命令
    /// </summary>
    public class InsertImageFromCutScreenCommand : NY.Common.Bus.Command
    {
    }
}
