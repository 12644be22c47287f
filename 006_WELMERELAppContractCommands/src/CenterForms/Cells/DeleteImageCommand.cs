namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 删除图片命令
    /// </summary>
    public class DeleteImageCommand : NY.Common.Bus.Command
    {
    }
}
