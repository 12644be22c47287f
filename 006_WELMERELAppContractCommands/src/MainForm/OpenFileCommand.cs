using NY.Common.Bus;
using WELMEREL.Contract.CopyManager.Models;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// Asks the main window to open the file at this path.
    /// </summary>
    public class OpenFileCommand : NY.Common.Bus.Command
    {
        public string FileName { get; set; }
    }
}
