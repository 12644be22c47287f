using NY.Common.Bus;
using NY.Common.Delegates;
using System;
using System.Windows.Forms;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 登记主窗体快捷键点击事件命令
    /// </summary>
    public class RegisterKeysActionCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 快捷键
        /// </summary>
        public Keys Keys { get; set; }
        /// <summary>
        /// 点击事件
        /// </summary>
        public XAction Action { get; set; }
    }
}
