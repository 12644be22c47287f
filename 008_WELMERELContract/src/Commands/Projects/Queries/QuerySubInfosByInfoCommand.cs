/*
 * Bus command taking a database path and an InfoId, with a SubInfo list null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QuerySubInfosByInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string InfoId { get; set; }

        public List<SubInfo> ReturnSubInfos { get; set; }

    }
}
