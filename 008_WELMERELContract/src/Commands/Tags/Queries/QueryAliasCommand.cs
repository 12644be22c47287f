/*
 * Bus command with no inputs and an Alias ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Tags.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Tags;

    public class QueryAliasCommand : Command
    {
        public List<Alias> ReturnList { get; set; }
    }
}
