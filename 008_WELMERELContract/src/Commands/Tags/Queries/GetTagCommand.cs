/*
 * Bus command taking a string Id, with a TagInfo ReturnInfo null until assigned.
 */
namespace WELMEREL.Contract.Commands.Tags.Queries
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Tags;

    public class GetTagCommand : Command
    {
        public string Id { get; set; }
        public TagInfo ReturnInfo { get; set; }
    }
}
