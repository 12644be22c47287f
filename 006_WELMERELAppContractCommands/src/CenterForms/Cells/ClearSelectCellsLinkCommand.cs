namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 清除选中单元格的关联关系
    /// </summary>
    public class ClearSelectCellsLinkCommand : NY.Common.Bus.Command
    {

    }
}
