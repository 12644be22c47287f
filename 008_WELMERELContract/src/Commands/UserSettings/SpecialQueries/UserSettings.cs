using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.UserSettings;
using NY.Common.Models;

namespace WELMEREL.Contract.Commands.UserSettings.SpecialQueries
{
    /// <summary>查询资料关联/关系</summary>
    public class QueryRelationsCommand : Command
    {
        /// <summary>返回的结果</summary>
        public List<Relation> ReturnList { get; set; }
    }

    /// <summary>查询资料关联/关系的目标项列表</summary>
    public class QueryRelationSubInfosCommand : Command
    {
        /// <summary>返回的结果</summary>
        public List<RelationSubInfo> ReturnList { get; set; }
    }
}
