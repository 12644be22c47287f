using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    /// <summary>
    /// 登记在线表格事件的处理者
    /// </summary>
    public class RegisterEventHandlerCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Send UnregisterEventHandlerCommand with this handler when events are no longer wanted.
        /// </summary>
        public IEventHandler EventHandler { get; set; }
    }
}
