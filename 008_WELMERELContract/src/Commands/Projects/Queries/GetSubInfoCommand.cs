/*
 * Bus command taking a database path and a sub-info Id, with a SubInfo ReturnInfo null until
 * assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class GetSubInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }

        public SubInfo ReturnInfo { get; set; }
    }
}
