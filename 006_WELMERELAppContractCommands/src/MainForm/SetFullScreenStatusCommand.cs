using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 设置全屏状态命令
    /// </summary>
    public class SetFullScreenStatusCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 是否全屏
        /// </summary>
        public bool Status { get; set; }
    }
}
