using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    /// <summary>
    /// 浏览在线表格；服务器返回要执行的命令
    /// </summary>
    public class BrowseOnlieTablesCommand : NY.Common.Bus.Command
    {
        public string InfoUri { get; set; }

        /// <summary>
        /// The command the server asks the client to run; null before handling.
        /// </summary>
        public CommandInfo ReturnResult { get; set; }
    }
}
