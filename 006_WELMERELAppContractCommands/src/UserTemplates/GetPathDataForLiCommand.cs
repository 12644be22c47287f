using System.Collections.Generic;
using WELMEREL.AppContract.Commands.UserTemplates.Models;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取个人理由的路径（最后一个节点为理由）；找不到时 ReturnPathData 为 null
    /// </summary>
    public class GetPathDataForLiCommand : NY.Common.Bus.Command
    {
        public string UserLiId { get; set; }

        /// <summary>
        /// The last node is the reason itself; null when UserLiId matches nothing.
        /// </summary>
        public List<UserTablePathNodeModel> ReturnPathData { get; set; }
    }
}
