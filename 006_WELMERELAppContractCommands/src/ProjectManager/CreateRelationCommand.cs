using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 为表格创建关联
    /// </summary>
    public class CreateRelationCommand : NY.Common.Bus.Command
    {
        public class RelationItem
        {
            public string InfoId { get; set; }
            /// <summary>
            /// 日期差（天）；null 表示不设
            /// </summary>
            public int? DateDiffer { get; set; }
        }

        /// <summary>
        /// The table the Relations entries attach to. Each entry names another table by InfoId.
        /// </summary>
        public string InfoId { get; set; }

        public List<RelationItem> Relations { get; set; }
    }
}
