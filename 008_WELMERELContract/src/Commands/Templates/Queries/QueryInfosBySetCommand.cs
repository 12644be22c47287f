/*
 * Bus command taking a SetCode, with a Templates Info ReturnList null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class QueryInfosBySetCommand : Command
    {
        public string SetCode { get; set; }
        public List<Info> ReturnList { get; set; }
    }
}
