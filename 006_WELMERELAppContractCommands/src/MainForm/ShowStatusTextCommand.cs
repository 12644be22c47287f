/*
 * Carries one status string, set through the only constructor, so callers must pass text when they
 * create it.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示状态命令
    /// </summary>
    public class ShowStatusTextCommand : NY.Common.Bus.Command
    {
        public ShowStatusTextCommand(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// 状态文本内容
        /// </summary>
        public string Text { get; set; }
    }
}
