// Stand-in for NY.Common.Bus (in-house framework): written from its callers.
namespace NY.Common.Bus
{
    /// <summary>
    /// 命令基类：结果由处理者写入命令的 Return… 属性
    /// </summary>
    public class Command
    {
    }

    /// <summary>
    /// 事件基类
    /// </summary>
    public class Event
    {
        public global::System.DateTime DateTime { get; set; }
    }

    public interface ICommandHandler
    {
    }

    public interface IEventHandler
    {
    }

    public interface ICommandHandler<T> : ICommandHandler where T : Command
    {
        void Handle(T command);
    }

    public interface IEventHandler<T> : IEventHandler where T : Event
    {
        void Handle(T @event);
    }

    public interface ICommandSender
    {
        /// <summary>
        /// 同步发送：在调用者线程上依次交给每个订阅的处理者；没有处理者时什么也不做
        /// </summary>
        void Send<TCommand>(TCommand command) where TCommand : Command;

        TResult SendAndGetResult<TResult, TCommand>(TCommand command, Delegates.Func<TResult, TCommand> getResult) where TCommand : Command;
    }

    public interface IEventPublisher
    {
        /// <summary>
        /// 事件入队，由后台线程投递给订阅者
        /// </summary>
        void Publish<TEvent>(TEvent evt) where TEvent : Event;
    }

    public interface IEventSubscriber
    {
        /// <summary>
        /// 订阅该对象实现的每个 IEventHandler&lt;T&gt;
        /// </summary>
        void Subscribe(IEventHandler eventHandler);
    }

    public interface IEventUnsubscriber
    {
        void Unsubscribe(IEventHandler eventHandler);
    }

    public static class CommandSenderExtensions
    {
        /// <summary>
        /// 类型参数顺序为 &lt;TCommand, TResult&gt; 的写法
        /// </summary>
        public static TResult SendAndGetResult<TCommand, TResult>(this ICommandSender sender, TCommand command, Delegates.Func<TResult, TCommand> getResult) where TCommand : Command
        {
            sender.Send(command);
            return getResult(command);
        }
    }
}
