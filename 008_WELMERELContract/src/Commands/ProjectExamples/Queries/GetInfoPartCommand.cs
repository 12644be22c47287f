/*
 * Bus command taking an InfoId, with a string ReturnPartContent slot null until set.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Queries
{
    using NY.Common.Bus;

    public class GetInfoPartCommand : Command
    {
        public string InfoId { get; set; }
        public string ReturnPartContent { get; set; }
    }
}
