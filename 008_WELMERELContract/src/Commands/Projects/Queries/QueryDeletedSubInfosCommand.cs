/*
 * Bus command taking only a database path, with a SubInfo list null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QueryDeletedSubInfosCommand : Command
    {
        public string DbPath { get; set; }

        public List<SubInfo> ReturnSubInfos { get; set; }

    }
}
