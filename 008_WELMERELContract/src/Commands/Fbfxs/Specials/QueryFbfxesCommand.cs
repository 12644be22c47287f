/*
 * Bus command with no inputs, only a FbfxInfo ReturnList that is null until assigned.
 */
namespace WELMEREL.Contract.Commands.Fbfxs.Specials
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Fbfxs;

    public class QueryFbfxesCommand : Command
    {
        public List<FbfxInfo> ReturnList { get; set; }
    }
}
