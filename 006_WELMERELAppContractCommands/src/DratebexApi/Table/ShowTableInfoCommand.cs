using System.Collections.Generic;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    /// <summary>
    /// 获取表格的在线信息；服务器返回要执行的命令
    /// </summary>
    public class ShowTableInfoCommand : NY.Common.Bus.Command
    {
        public int ProvinceId { get; set; }

        public int ProfessionId { get; set; }

        public string TableUri { get; set; }

        /// <summary>
        /// The server may return several commands, unlike the single result of
        /// BrowseOnlieTablesCommand.
        /// </summary>
        public List<CommandInfo> ReturnCommandInfos { get; set; }
    }
}
