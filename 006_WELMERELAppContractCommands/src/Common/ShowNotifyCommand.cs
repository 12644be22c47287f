/*
 * Notification request whose constructors set Content and, optionally, a duration in seconds.
 */
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 显示消息命令
    /// </summary>
    public class ShowNotifyCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The parameterless form fills Content with a fixed message, so Content is not null after
        /// it.
        /// </summary>
        public ShowNotifyCommand()
        {
            this.Content = "操作完成";
        }

        public ShowNotifyCommand(string content)
        {
            this.Content = content;
        }

        public ShowNotifyCommand(string content, int durationSecond)
        {
            this.Content = content;
            this.DurationSecond = durationSecond;
        }

        public string Content { get; set; }

        /// <summary>
        /// Stays null unless the two-argument constructor or the setter supplies it.
        /// </summary>
        public int? DurationSecond { get; set; }
    }
}
