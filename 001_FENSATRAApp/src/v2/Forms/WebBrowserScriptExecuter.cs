using System.Runtime.InteropServices;
using NY.Common.Bus;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 中间区域浏览器的脚本对象（window.external）：页面经它使用程序的命令和事件。
    /// </summary>
    [ComVisible(true)]
    public class WebBrowserScriptExecuter
    {
        /// <summary>
        /// ComVisible(true) lets the WebBrowser control accept this object as its script object.
        /// Only public members can be reached from page script.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;

        public WebBrowserScriptExecuter(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
        }
    }
}
