namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 从文件插入图片命令
    /// </summary>
    public class InsertImageFromFileCommand : NY.Common.Bus.Command
    {
    }
}
