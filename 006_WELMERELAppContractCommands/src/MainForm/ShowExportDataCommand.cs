/*
 * Export request carrying one optional default project path string.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowExportDataCommand : NY.Common.Bus.Command
    {
        public string DefulatIncludeProjectPath { get; set; }
    }
}
