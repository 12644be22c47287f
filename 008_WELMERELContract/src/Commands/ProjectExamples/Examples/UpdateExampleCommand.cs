/*
 * Bus command carrying a string Id and a Name for one example.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Examples
{
    using NY.Common.Bus;

    public class UpdateExampleCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
