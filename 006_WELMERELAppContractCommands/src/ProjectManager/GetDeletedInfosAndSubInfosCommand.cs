using System.Collections.Generic;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 获取回收站中的表格和子表
    /// </summary>
    public class GetDeletedInfosAndSubInfosCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Tables and sub-tables come back in separate lists, each of its own type.
        /// </summary>
        public List<Info> ReturnDeletedInfos { get; set; }

        public List<SubInfo> ReturnDeletedSubInfos { get; set; }
    }
}
