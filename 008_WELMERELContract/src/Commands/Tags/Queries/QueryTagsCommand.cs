/*
 * Bus command with no inputs and a TagInfo ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Tags.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Tags;

    public class QueryTagsCommand : Command
    {
        public List<TagInfo> ReturnList { get; set; }
    }
}
