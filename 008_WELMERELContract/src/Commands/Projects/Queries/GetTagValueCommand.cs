/*
 * Bus command taking a database path and a TagId, with a string ReturnValue null until set.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using NY.Common.Bus;

    public class GetTagValueCommand : Command
    {
        public string DbPath { get; set; }
        public string TagId { get; set; }
        public string ReturnValue { get; set; }
    }
}
