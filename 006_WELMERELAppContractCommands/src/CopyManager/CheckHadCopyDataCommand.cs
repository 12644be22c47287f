/*
 * Query command whose boolean answer is ReturnStatus, false until set.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 检查是否保存了剪贴板中有数据命令
    /// </summary>
    public class CheckHadCopyDataCommand : NY.Common.Bus.Command
    {
        public bool ReturnStatus { get; set; }
    }
}
