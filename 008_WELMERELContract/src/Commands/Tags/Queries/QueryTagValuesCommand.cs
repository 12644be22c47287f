/*
 * Bus command with no inputs and a Tags TagValue list null until assigned.
 */
namespace WELMEREL.Contract.Commands.Tags.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Tags;

    public class QueryTagValuesCommand : Command
    {
        public List<TagValue> ReturnList { get; set; }
    }
}
