/*
 * Bus command taking a database path, with a Projects TagValue list null until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class QueryTagValuesCommand : Command
    {
        public string DbPath { get; set; }
        public List<TagValue> ReturnList { get; set; }
    }
}
