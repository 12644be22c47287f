/*
 * Bus command that sends the running updater's version string and gets the check result back in
 * ReturnResultInfo.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class CheckUpdaterUpgradeCommand : Command
    {
        /// <summary>
        /// 当前更新程序的版本
        /// </summary>
        public string UpdaterVersion { get; set; }

        /// <summary>
        /// Nested result type, read back through ReturnResultInfo once the command has been
        /// handled.
        /// </summary>
        public class ResultInfo
        {
            /// <summary>
            /// true表示需要更新
            /// </summary>
            public bool NeedUpdate { get; set; }
            /// <summary>
            /// 更新文件的下载地址
            /// </summary>
            public string DownloadUrl { get; set; }
        }

        /// <summary>
        /// 检查结果
        /// </summary>
        public ResultInfo ReturnResultInfo { get; set; }
    }
}
