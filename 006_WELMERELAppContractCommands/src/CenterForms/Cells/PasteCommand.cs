namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 粘贴命令
    /// </summary>
    public class PasteCommand : NY.Common.Bus.Command
    {
    }
}
