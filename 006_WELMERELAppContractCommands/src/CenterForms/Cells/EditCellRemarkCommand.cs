namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 编辑Cell备注
    /// </summary>
    public class EditCellRemarkCommand : NY.Common.Bus.Command
    {
    }
}
