/*
 * Bus command taking an ExampleId, with an InfoRelation list ReturnRelations that is null until
 * assigned.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class QueryExampleInfoRelationsCommand : Command
    {
        public string ExampleId { get; set; }

        public List<InfoRelation> ReturnRelations { get; set; }
    }
}
