/*
 * Declares whole-table reads of relations and of their target items. It also declares an export
 * read that nests each relation's targets under it, as an Item1 holding a list of Item2.
 */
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

    /// <summary>查询所有资料关联及其目标项（导出用）</summary>
    public class QueryAllRelationDataCommand : Command
    {
        /// <summary>
        /// 返回的结果；任一表为空时不赋值
        /// </summary>
        public List<Item1> ReturnData { get; set; }

        /// <summary>资料关联</summary>
        public class Item1
        {
            /// <summary>
            /// Item1 and Item2 carry no Id or RelationId. In exported data a relation is told apart
            /// only by MbUri, Name, ProvinceId and ProfessionId, and a target belongs to whichever
            /// relation's Items list holds it.
            /// </summary>
            public string MbUri { get; set; }
            public string Name { get; set; }
            public int ProfessionId { get; set; }
            public int ProvinceId { get; set; }
            public List<Item2> Items { get; set; }
        }

        /// <summary>目标项</summary>
        public class Item2
        {
            /// <summary>
            /// Keeps only MbUri, FolderName and DateDiffer of a target; the other RelationSubInfo
            /// fields are left out.
            /// </summary>
            public string MbUri { get; set; }
            public string FolderName { get; set; }
            public int? DateDiffer { get; set; }
        }
    }
}
