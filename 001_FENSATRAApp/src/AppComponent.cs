/*
 * Builds the application's shared services once at startup and hands them out through read-only
 * static properties. Register first runs Injection.Do. It then creates the log factory, default
 * log, both buses and the three query services, and subscribes the command handler objects and the
 * project event handlers to their buses. Every property returns null until Register has finished,
 * so callers must invoke it before reading them.
 */
using NY.Common.Bus;
using NY.Common.Bus.Impl;
using NY.Common.Logging;
using FENSATRA.App.Utils;
using FENSATRA.Contract.Query;
using FENSATRA.ContractImpl.CommandHandlers;
using FENSATRA.ContractImpl.Query;
using FENSATRA.SecurityCode;

namespace FENSATRA.App
{
    /// <summary>
    /// 应用程序构件
    /// 程序启动时初始化构件
    /// </summary>
    static class AppComponent
    {

        #region properties

        /// <summary>
        /// Kept as the concrete CommandBus so RegisterCommandHandlers can pass it to the subscribe
        /// helper, while outside code sees it only through CommandSender as ICommandSender.
        /// </summary>
        private static CommandBus _commandBus;  // 命令总线
        private static EventBus _eventBus; // 事件总线

        private static ILogFactory _logFactory;  // 日志工厂
        private static ILog _log;   // 默认日志对象

        private static IProjectQueries _projectQueries; // 项目查询服务
        private static ITemplateQueries _templateQueries;    // 模板查询服务
        private static ISystemQueries _systemQueries;   // 系统查询服务


        public static ICommandSender CommandSender
        {
            get
            {
                return _commandBus;
            }
        }

        public static IEventPublisher EventPublisher
        {
            get
            {
                return _eventBus;
            }
        }

        public static ILogFactory LogFactory
        {
            get
            {
                return _logFactory;
            }
        }

        public static ILog DefaultLog
        {
            get
            {
                return _log;
            }
        }

        /// <summary>
        /// 项目查询交互类
        /// </summary>
        public static IProjectQueries ProjectQueries
        {
            get
            {
                return _projectQueries;
            }
        }

        /// <summary>
        /// 模板查询交互类
        /// </summary>
        public static ITemplateQueries TemplateQueries
        {
            get { return _templateQueries; }
        }

        public static ISystemQueries SystemQueries
        {
            get
            {
                return _systemQueries;
            }
        }


        #endregion

        #region members

        /// <summary>
        /// Set only after every registration step has finished. If a step throws, the flag stays
        /// false, and the next Register call reruns everything and replaces the buses and services.
        /// </summary>
        private static bool _register = false;

        /// <summary>
        /// 注册处理
        /// 程序启动时进项的初始化注册操作
        /// 注册相关构件处理
        /// </summary>
        public static void Register()
        {
            if (_register) return;

            Injection.Do();

            RegisterCommons();
            RegisterCommandHandlers();
            RegisterEventHandlers();

            _register = true;
        }

        /// <summary>
        /// 注册初始化通用构件
        /// </summary>
        private static void RegisterCommons()
        {
            // The factory must exist before the buses, because both bus constructors take it.
            _logFactory = new Log4NetLogFactory();
            _log = _logFactory.Create("default");

            _commandBus = new CommandBus(_logFactory);
            _eventBus = new EventBus(_logFactory);


            _projectQueries = new ProjectQueries();
            _templateQueries = new TemplateQueries();
            // Takes the same SystemDbPath as SystemCommandHandlers, so system-data queries and
            // commands point at one database path.
            _systemQueries = new SystemQueries(AppContext.SystemDbPath, AppContext.SystemTemplateDbPath);
        }

        /// <summary>
        /// 注册命令处理
        /// </summary>
        private static void RegisterCommandHandlers()
        {
            // 项目命令处理者
            ProjectCommandHandlers pHandlers = new ProjectCommandHandlers();
            // 模板命令处理者
            TemplateCommandHandlers tabHandlers = new TemplateCommandHandlers();
            // 系统数据命令处理者
            SystemCommandHandlers sysHandlers = new SystemCommandHandlers(AppContext.SystemDbPath);

            // Relies on RegisterCommons having run first; otherwise _commandBus would still be
            // null here.
            BusUtils.CommandHandlersSubscribe(_commandBus, pHandlers, tabHandlers, sysHandlers);
        }

        /// <summary>
        /// 注册事件处理
        /// </summary>
        private static void RegisterEventHandlers()
        {
            // Only the project event handlers are subscribed to the event bus.
            EventHandlers.ProjectEventHandlers eh = new EventHandlers.ProjectEventHandlers();
            BusUtils.EventHandlersSubscriber(_eventBus, eh);
        }

        #endregion

    }
}
