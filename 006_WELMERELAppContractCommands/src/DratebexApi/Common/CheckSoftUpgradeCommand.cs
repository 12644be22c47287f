/*
 * Upgrade check whose answer arrives in ReturnResultInfo: MustUpgrade plus a description, a
 * download location and start arguments for an upgrader.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    /// <summary>
    /// 检查软件是否升级
    /// </summary>
    public class CheckSoftUpgradeCommand : NY.Common.Bus.Command
    {
        public ResultInfo ReturnResultInfo { get; set; }

        public class ResultInfo
        {
            /// <summary>
            /// False when unset, so a default ResultInfo means no forced upgrade.
            /// </summary>
            public bool MustUpgrade { get; set; }

            /// <summary>
            /// 升级说明
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// 升级工具下载地址
            /// </summary>
            public string UpgraderAppDownloadUrl { get; set; }

            /// <summary>
            /// 升级工具启动参数
            /// </summary>
            public string UpgaderAppStartParameter { get; set; }
        }
    }
}
