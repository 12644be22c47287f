using System.Collections.Generic;
using WELMEREL.AppContract.Commands.UserTemplates.Models;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取个人表格的路径；找不到时 ReturnPathData 为 null
    /// </summary>
    public class GetPathDataForInfoCommand : NY.Common.Bus.Command
    {
        public string UserInfoId { get; set; }

        /// <summary>
        /// Null rather than empty when UserInfoId matches no table, so check before iterating.
        /// </summary>
        public List<UserTablePathNodeModel> ReturnPathData { get; set; }
    }
}
