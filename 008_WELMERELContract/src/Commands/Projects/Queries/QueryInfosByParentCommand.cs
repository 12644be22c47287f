/*
 * Bus command taking a database path and a ParentId, with an Info ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QueryInfosByParentCommand : Command
    {
        public string DbPath { get; set; }
        public string ParentId { get; set; }
        public List<Info> ReturnList { get; set; }
    }
}
