/*
 * Import request whose only input is FileName, null unless the sender sets it.
 */
namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 导入EXCEL命令
    /// </summary>
    public class ImportExcelCommand : NY.Common.Bus.Command
    {
        public string FileName { get; set; }
    }
}
