namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 粘贴命令
    /// </summary>
    public class PasteCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
