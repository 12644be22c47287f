using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.RelationManager
{
    /// <summary>
    /// 新建关联；来源为个人表格（UserInfoId）或模板（MbUri）；返回新关联的ID
    /// </summary>
    public class AddRelationCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 关联的子表
        /// </summary>
        public class SubInfoModel
        {
            /// <summary>
            /// Each sub-table makes the same source choice as the outer command: the Mb fields for
            /// a template, the UserInfo fields for a personal table.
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
        /// Source fields: fill the MbUri group for a template or the UserInfoId group for a
        /// personal table.
        /// </summary>
        public string MbUri { get; set; }

        public string MbLiPath { get; set; }

        public string MbUserLiId { get; set; }

        public string UserInfoId { get; set; }

        public string UserInfoLiId { get; set; }

        public string Name { get; set; }

        public string FolderName { get; set; }

        public List<SubInfoModel> SubInfos { get; set; }

        /// <summary>
        /// The id of the new relation; null until the command is handled.
        /// </summary>
        public string ReturnId { get; set; }
    }
}
