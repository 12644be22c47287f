/*
 * Open request whose only input is FileName, null by default.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class OpenFileCommand : NY.Common.Bus.Command
    {
        public string FileName { get; set; }
    }
}
