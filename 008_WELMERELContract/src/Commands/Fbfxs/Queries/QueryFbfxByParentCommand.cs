/*
 * Bus command with a string ParentId, an optional array of province ids and a FbfxInfo ReturnList;
 * the array and the list are null until set.
 */
namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Fbfxs;

    public class QueryFbfxByParentCommand : Command
    {
        public string ParentId { get; set; }

        /// <summary>
        /// 限制所属省份或都是省级的
        /// </summary>
        public int[] LimitedProvinceIds { get; set; }
        public List<FbfxInfo> ReturnList { get; set; }

    }
}
