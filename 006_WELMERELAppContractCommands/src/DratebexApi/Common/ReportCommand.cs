/*
 * Sends a long ClientRequestIndex and gets back a list of CommandInfo; the list stays null until
 * set.
 */
using System.Collections.Generic;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class ReportCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 客户端请求索引
        /// </summary>
        public long ClientRequestIndex { get; set; }

        /// <summary>
        /// 获取的命令
        /// </summary>
        public List<CommandInfo> ReturnCommandInfos { get; set; }
    }
}
