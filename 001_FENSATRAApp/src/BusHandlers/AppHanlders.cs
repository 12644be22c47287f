using NY.Common.Bus;
using NY.Common.Logging;
using WELMEREL.AppContract.Commands.DratebexApi.Table;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// 界面处理：窗体显示期间登记、关闭时注销自己的事件处理
    /// </summary>
    class AppHanlders : ICommandHandler<RegisterEventHandlerCommand>, ICommandHandler<UnregisterEventHandlerCommand>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private IEventSubscriber _eventSubscriber;
        private IEventUnsubscriber _eventUnsubscriber;
        private ILogFactory _logFactory;

        public AppHanlders(ICommandSender commandSender, IEventPublisher eventPublisher, IEventSubscriber eventSubscriber, IEventUnsubscriber eventUnsubscriber, ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._eventSubscriber = eventSubscriber;
            this._eventUnsubscriber = eventUnsubscriber;
            this._logFactory = logFactory;
        }

        public void Handle(RegisterEventHandlerCommand command)
        {
            // The handler object carried by the command is subscribed as it is. Removing it later
            // takes an UnregisterEventHandlerCommand carrying that same object.
            this._eventSubscriber.Subscribe(command.EventHandler);
        }

        public void Handle(UnregisterEventHandlerCommand command)
        {
            this._eventUnsubscriber.Unsubscribe(command.EventHandler);
        }
    }
}
