/*
 * Bus command taking an InfoId, with a list of Li entries null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class QueryLiesByInfoCommand : Command
    {
        public string InfoId { get; set; }
        public List<Li> ReturnList { get; set; }
    }
}
