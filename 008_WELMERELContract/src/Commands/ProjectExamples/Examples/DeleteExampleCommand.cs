/*
 * Bus command identifying one example by its string Id.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Examples
{
    using NY.Common.Bus;

    public class DeleteExampleCommand : Command
    {
        public string Id { get; set; }
    }
}
