/*
 * Bus command that saves, for one info node, a list of RelationItem entries, each pointing at
 * another info item.
 */
using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    /// <summary>
    /// 保存一个信息项节点的关联信息
    /// </summary>
    public class SaveRelationCommand : Command
    {
        /// <summary>
        /// Id of the node that owns the relations being saved.
        /// </summary>
        public string InfoId { get; set; }

        public List<RelationItem> Relations { get; set; }

        /// <summary>
        /// The nullable DateDiffer lets a relation carry no date difference at all.
        /// </summary>
        public class RelationItem
        {
            /// <summary>
            /// Id of the related item, distinct from the outer InfoId that owns the list.
            /// </summary>
            public string InfoId { get; set; }

            /// <summary>
            /// 时间日期差
            /// </summary>
            public int? DateDiffer { get; set; }

            /// <summary>
            /// 文件夹名称
            /// </summary>
            public string FolderName { get; set; }
        }
    }
}
