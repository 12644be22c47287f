/*
 * Bus command taking a string ParentId, with an Info ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class QueryInfosByParentCommand : Command
    {
        public string ParentId { get; set; }
        public List<Info> ReturnList { get; set; }
    }
}
