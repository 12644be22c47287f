/*
 * Popup content as title, summary, URL and image URL; Width and Height are nullable, so either may
 * be left unspecified.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示消息提示弹出窗口命令
    /// </summary>
    public class ShowPopUpMessageCommand : NY.Common.Bus.Command
    {
        public int? Width { get; set; }

        public int? Height { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string Url { get; set; }

        public string ImageUrl { get; set; }
    }
}
