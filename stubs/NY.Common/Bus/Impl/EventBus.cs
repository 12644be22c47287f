// Stand-in for NY.Common.Bus.Impl.EventBus (in-house framework): written from its callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using NY.Common.Delegates;
using NY.Common.Logging;

namespace NY.Common.Bus.Impl
{
    public class EventBus : IEventPublisher, IEventSubscriber, IEventUnsubscriber
    {
        private readonly XFunc<ILogFactory> _logFactoryGetter;
        private readonly Dictionary<Type, List<object>> _handlers = new Dictionary<Type, List<object>>();
        private readonly Queue<Event> _queue = new Queue<Event>();
        private readonly object _lock = new object();
        private Thread _thread;

        public EventBus(ILogFactory logFactory) : this(() => logFactory)
        {
        }

        public EventBus(XFunc<ILogFactory> logFactoryGetter)
        {
            _logFactoryGetter = logFactoryGetter;
        }

        /// <summary>
        /// 队列空时投递线程再等待的秒数，过后线程结束，下次发布时再启动
        /// </summary>
        public int EmptyWaitSecond { get; set; }

        internal void Subscribe(Type eventType, object handler)
        {
            lock (_lock)
            {
                if (!_handlers.TryGetValue(eventType, out var list))
                    _handlers[eventType] = list = new List<object>();
                if (!list.Contains(handler))
                    list.Add(handler);
            }
        }

        public void Subscribe(IEventHandler eventHandler)
        {
            BusUtils.EventHandlersSubscriber(this, eventHandler);
        }

        public void Unsubscribe(IEventHandler eventHandler)
        {
            lock (_lock)
            {
                foreach (var list in _handlers.Values)
                    list.Remove(eventHandler);
            }
        }

        public void Publish<TEvent>(TEvent evt) where TEvent : Event
        {
            if (evt == null) throw new ArgumentNullException(nameof(evt));
            lock (_lock)
            {
                _queue.Enqueue(evt);
                Monitor.PulseAll(_lock);
                if (_thread == null)
                {
                    _thread = new Thread(Dispatch) { IsBackground = true, Name = "EventBus" };
                    _thread.Start();
                }
            }
        }

        private void Dispatch()
        {
            while (true)
            {
                Event evt;
                object[] handlers;
                lock (_lock)
                {
                    if (_queue.Count == 0)
                        Monitor.Wait(_lock, TimeSpan.FromSeconds(Math.Max(EmptyWaitSecond, 0)));
                    if (_queue.Count == 0)
                    {
                        _thread = null;
                        return;
                    }
                    evt = _queue.Dequeue();
                    handlers = _handlers.TryGetValue(evt.GetType(), out var list) ? list.ToArray() : new object[0];
                }
                var method = typeof(IEventHandler<>).MakeGenericType(evt.GetType()).GetMethod("Handle");
                foreach (var handler in handlers)
                {
                    try
                    {
                        method.Invoke(handler, new object[] { evt });
                    }
                    catch (Exception ex)
                    {
                        _logFactoryGetter?.Invoke()?.Create<EventBus>()?.Error(ex.InnerException ?? ex);
                    }
                }
            }
        }
    }
}
