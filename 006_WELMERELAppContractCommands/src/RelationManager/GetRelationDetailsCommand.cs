using System.Collections.Generic;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 获取关联的详细信息
    /// </summary>
    public class GetRelationDetailsCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 表格类型；数值与各 InfoType 的 1..9 相同
        /// </summary>
        public enum TableType
        {
            /// <summary>
            /// There is no member for 0, so a TableType property that is never set holds 0, which
            /// has no name.
            /// </summary>
            文件夹 = 1,
            检验批 = 2,
            施工 = 3,
            分部 = 4,
            子分部 = 5,
            分项 = 6,
            质控 = 7,
            安全 = 8,
            观感 = 9
        }

        /// <summary>
        /// 表格路径上的一个节点（父节点在前）
        /// </summary>
        public class TableNode
        {
            public string Name { get; set; }
            public string FbfxId { get; set; }
            public string MbUri { get; set; }
            public TableType TableType { get; set; }
            public XFunc<byte[]> CellContentFunc { get; set; }
        }

        /// <summary>
        /// 关联中的一张表（主表或子表）
        /// </summary>
        public class TableDetails
        {
            public string Name { get; set; }
            public string MbUri { get; set; }
            public string MbLiPath { get; set; }
            public string MbUserLiId { get; set; }
            public string UserInfoId { get; set; }
            public string UserInfoLiId { get; set; }
            public string FolderName { get; set; }
            /// <summary>
            /// Days between the tables; null means none is set, the same as in
            /// CreateRelationCommand.
            /// </summary>
            public int? DateDiffer { get; set; }
            public bool IsLi { get; set; }
            public TableType TableType { get; set; }
            public List<TableNode> Path { get; set; }
        }

        public class RelationDetails
        {
            public string Name { get; set; }
            public string FolderName { get; set; }
            public TableDetails MainTable { get; set; }
            /// <summary>
            /// 子表，键为子表ID
            /// </summary>
            public Dictionary<string, TableDetails> SubTables { get; set; }
        }

        /// <summary>
        /// Casts by number without any check. A value of 6 becomes 分项, and a number outside 1..9
        /// stays an unnamed TableType.
        /// </summary>
        public static TableType FromInfoType(Contract.Entities.Templates.InfoType infoType)
        {
            return (TableType)(int)infoType;
        }

        /// <summary>
        /// 个人表格只分目录和表格，表格按检验批处理
        /// </summary>
        public static TableType FromInfoType(Contract.Entities.UserTables.InfoType infoType)
        {
            // Every value other than Folder becomes 检验批, including values added later.
            return infoType == Contract.Entities.UserTables.InfoType.Folder ? TableType.文件夹 : TableType.检验批;
        }

        public static Contract.Entities.ProjectExamples.InfoType ToProjectExampleInfoType(TableType tableType)
        {
            // Casts back by number, so 安全 (8) becomes ProjectExamples value 8. The enums must keep
            // equal numbers.
            return (Contract.Entities.ProjectExamples.InfoType)(int)tableType;
        }

        /// <summary>
        /// The relation id, a key from QueryRelationsCommand.ReturnList.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 关联不存在或主表找不到时为 null
        /// </summary>
        public RelationDetails ReturnData { get; set; }
    }
}
