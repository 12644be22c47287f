using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 按名称路径查找个人表格
    /// </summary>
    public class FindInfoByPathCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Names of the nodes along the path; ReturnInfo is the table found at its end.
        /// </summary>
        public List<string> Path { get; set; }

        public Contract.Entities.UserTables.Info ReturnInfo { get; set; }
    }
}
