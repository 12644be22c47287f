namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 删除EXCEL公式命令
    /// </summary>
    public class DeleteExcelFormulaCommand : NY.Common.Bus.Command
    {
    }
}
