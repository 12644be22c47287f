/*
 * Bus command taking a TagId with no DbPath, unlike the Projects GetTagValueCommand.
 */
namespace WELMEREL.Contract.Commands.Tags.Queries
{
    using NY.Common.Bus;

    public class GetTagValueCommand : Command
    {
        public string TagId { get; set; }
        public string ReturnValue { get; set; }
    }
}
