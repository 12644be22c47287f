/*
 * Bus command taking a string Id, with a Li ReturnData null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class GetLiCommand : Command
    {
        public string Id { get; set; }
        public Li ReturnData { get; set; }
    }
}
