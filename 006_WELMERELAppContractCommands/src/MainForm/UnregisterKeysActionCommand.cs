using NY.Common.Bus;
using System.Windows.Forms;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 登销主窗体快捷键点击事件命令
    /// </summary>
    public class UnregisterKeysActionCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 快捷键
        /// </summary>
        public Keys Keys { get; set; }
    }
}
