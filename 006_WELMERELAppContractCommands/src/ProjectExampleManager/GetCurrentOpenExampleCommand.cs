/*
 * Bus command with no input; ReturnExampleId holds the id of the currently open example.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    public class GetCurrentOpenExampleCommand : Command
    {
        public string ReturnExampleId { get; set; }
    }
}
