/*
 * Bus command whose only input is a database path, with an Info ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QueryInfosCommand : Command
    {
        public string DbPath { get; set; }

        public List<Info> ReturnList { get; set; }

    }
}
