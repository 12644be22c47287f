/*
 * Bus command with no inputs and a Set ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class QuerySetsCommand : Command
    {
        public List<Set> ReturnList { get; set; }
    }
}
