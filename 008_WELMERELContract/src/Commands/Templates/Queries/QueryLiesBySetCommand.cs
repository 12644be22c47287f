/*
 * Bus command taking a SetCode, with a list of Li entries null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class QueryLiesBySetCommand : Command
    {
        public string SetCode { get; set; }
        public List<Li> ReturnList { get; set; }
    }
}
