using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 保存关联的名称、文件夹和子表
    /// </summary>
    public class UpdateRelationCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 关联的子表
        /// </summary>
        public class SubInfoModel
        {
            /// <summary>
            /// Not the same type as AddRelationCommand.SubInfoModel even though the fields match,
            /// so values must be copied field by field.
            /// </summary>
            public string MbUri { get; set; }
            public string MbLiPath { get; set; }
            public string MbUserLiId { get; set; }
            public string UserInfoId { get; set; }
            public string UserInfoLiId { get; set; }
            public string FolderName { get; set; }
            /// <summary>
            /// 日期差（天）；null 表示不设
            /// </summary>
            public int? DateDiffer { get; set; }
        }

        /// <summary>
        /// Unlike AddRelationCommand, this command carries no source fields for the main table.
        /// </summary>
        public string Id { get; set; }

        public string Name { get; set; }

        public string FolderName { get; set; }

        public List<SubInfoModel> SubInfos { get; set; }
    }
}
