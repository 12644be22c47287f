using System.Collections.Generic;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 按模板路径把表格加入当前工程；返回新表格的ID
    /// </summary>
    public class AddTableCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 命名策略
        /// </summary>
        public enum NamingPolicyType
        {
            ConflictWithNewGuid,
            MySelfPos,
            // 加入工程的处理者只认上面两种：重名时加序号、按位置编号（示例）
            AutoRename = ConflictWithNewGuid,
            /// <summary>
            /// These aliases share numbers: AutoRename and AutoAddNameNumber are 0 and Li is 1, so
            /// a switch can list only one name per value.
            /// </summary>
            AutoAddNameNumber = ConflictWithNewGuid,
            Li = MySelfPos,
            /// <summary>
            /// Numbered on from Li, so this is 2 and Unique is 3. Moving the aliases would renumber
            /// both.
            /// </summary>
            TableAfterExistingThemAbout,
            Unique
        }

        /// <summary>
        /// 路径上的一个节点
        /// </summary>
        public class PathModel
        {
            public string FbfxId { get; set; }
            public string Name { get; set; }
            public Contract.Entities.Projects.InfoType InfoType { get; set; }
            public string MbUri { get; set; }
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        public bool IsLi { get; set; }

        /// <summary>
        /// 加入后显示该表格
        /// </summary>
        public bool ShowInfoWhenAdded { get; set; }

        public NamingPolicyType NamingPolicy { get; set; }

        public List<PathModel> Path { get; set; }

        /// <summary>
        /// The id of the new table; null until the command is handled.
        /// </summary>
        public string ReturnProjectInfoId { get; set; }
    }
}
