/*
 * Bus command taking a ParentId, with a Templates Info ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class QueryInfoByParentCommand : Command
    {
        public string ParentId { get; set; }
        public List<Info> ReturnList { get; set; }
    }
}
