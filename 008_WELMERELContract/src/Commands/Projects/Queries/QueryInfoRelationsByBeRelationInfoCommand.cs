/*
 * Bus command taking a database path and a RelationInfoId, with an InfoRelation list null until
 * assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QueryInfoRelationsByBeRelationInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string RelationInfoId { get; set; }

        public List<InfoRelation> ReturnRelations { get; set; }
    }
}
