/*
 * Bus command taking only a database path, with an InfoRelation list null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QueryInfoRelationsCommand : Command
    {
        public string DbPath { get; set; }

        public List<InfoRelation> ReturnRelations { get; set; }
    }
}
