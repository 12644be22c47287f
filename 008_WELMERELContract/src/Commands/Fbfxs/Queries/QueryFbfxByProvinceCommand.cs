/*
 * Bus command taking an array of province ids and holding a FbfxInfo ReturnList, both null by
 * default.
 */
namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Fbfxs;

    public class QueryFbfxByProvinceCommand : Command
    {
        public int[] ProvinceIds { get; set; }

        public List<FbfxInfo> ReturnList { get; set; }

    }
}
