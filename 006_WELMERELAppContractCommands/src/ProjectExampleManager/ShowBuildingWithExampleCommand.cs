/*
 * Bus command carrying one ExampleId, the example-specific form of the payload-free show-building
 * command.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    public class ShowBuildingWithExampleCommand : Command
    {
        public string ExampleId { get; set; }
    }
}
