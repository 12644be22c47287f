// Stand-in for NY.Common.Bus.Impl.CommandBus (in-house framework): written from its callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NY.Common.Delegates;
using NY.Common.Logging;

namespace NY.Common.Bus.Impl
{
    public class CommandBus : ICommandSender
    {
        private readonly XFunc<ILogFactory> _logFactoryGetter;
        private readonly Dictionary<Type, List<object>> _handlers = new Dictionary<Type, List<object>>();
        private readonly object _lock = new object();

        public CommandBus(ILogFactory logFactory) : this(() => logFactory)
        {
        }

        /// <summary>
        /// 日志工厂在总线之后创建，只在用到时取
        /// </summary>
        public CommandBus(XFunc<ILogFactory> logFactoryGetter)
        {
            _logFactoryGetter = logFactoryGetter;
        }

        internal void Subscribe(Type commandType, object handler)
        {
            lock (_lock)
            {
                if (!_handlers.TryGetValue(commandType, out var list))
                    _handlers[commandType] = list = new List<object>();
                if (!list.Contains(handler))
                    list.Add(handler);
            }
        }

        public void Send<TCommand>(TCommand command) where TCommand : Command
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            var type = command.GetType();
            object[] handlers;
            lock (_lock)
            {
                handlers = _handlers.TryGetValue(type, out var list) ? list.ToArray() : new object[0];
            }
            var method = typeof(ICommandHandler<>).MakeGenericType(type).GetMethod("Handle");
            foreach (var handler in handlers)
            {
                try
                {
                    method.Invoke(handler, new object[] { command });
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    // 处理者的异常原样交给发送者
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }

        public TResult SendAndGetResult<TResult, TCommand>(TCommand command, Delegates.Func<TResult, TCommand> getResult) where TCommand : Command
        {
            Send(command);
            return getResult(command);
        }
    }
}
