/*
 * Query command answered through ReturnStatus, false by default.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 检查是否需要剪贴
    /// </summary>
    public class CheckNeedCutCommand : NY.Common.Bus.Command
    {
        public bool ReturnStatus { get; set; }
    }
}
