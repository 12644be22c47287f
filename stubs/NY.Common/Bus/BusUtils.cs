// Stand-in for NY.Common.Bus.BusUtils (in-house framework): written from its callers.
using System;
using System.Linq;
using NY.Common.Bus.Impl;

namespace NY.Common.Bus
{
    public static class BusUtils
    {
        /// <summary>
        /// 找出每个对象实现的 ICommandHandler&lt;T&gt;（含显式实现）并订阅；未实现的对象忽略
        /// </summary>
        public static void CommandHandlersSubscribe(CommandBus bus, params object[] handlers)
        {
            foreach (var handler in handlers.Where(m => m != null))
                foreach (var type in HandledTypes(handler, typeof(ICommandHandler<>)))
                    bus.Subscribe(type, handler);
        }

        /// <summary>
        /// 找出每个对象实现的 IEventHandler&lt;T&gt;（含显式实现）并订阅；未实现的对象忽略
        /// </summary>
        public static void EventHandlersSubscriber(EventBus bus, params object[] handlers)
        {
            foreach (var handler in handlers.Where(m => m != null))
                foreach (var type in HandledTypes(handler, typeof(IEventHandler<>)))
                    bus.Subscribe(type, handler);
        }

        private static Type[] HandledTypes(object handler, Type genericInterface)
        {
            return handler.GetType().GetInterfaces()
                .Where(m => m.IsGenericType && m.GetGenericTypeDefinition() == genericInterface)
                .Select(m => m.GetGenericArguments()[0])
                .ToArray();
        }
    }
}
