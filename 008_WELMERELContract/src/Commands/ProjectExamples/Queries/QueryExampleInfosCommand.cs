/*
 * Bus command taking an ExampleId, with an Info ReturnList that is null until assigned.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class QueryExampleInfosCommand : Command
    {
        public string ExampleId { get; set; }
        public List<Info> ReturnList { get; set; }
    }
}
