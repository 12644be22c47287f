using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using NY.Common.Bus;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 基于 log4net 的日志工厂；程序配置文件有 log4net 节时按其配置，否则按日写入程序目录下的 ErrLog
    /// </summary>
    public class Log4NetLogFactory : ILogFactory
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;

        /// <summary>
        /// The static constructor runs once per process before the first logger is created, so
        /// log4net is configured before any use.
        /// </summary>
        static Log4NetLogFactory()
        {
            if (ConfigurationManager.GetSection("log4net") != null)
            {
                XmlConfigurator.Configure();
            }
            else
            {
                var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
                // ActivateOptions must come after the properties are set, or the layout and
                // appender ignore the values.
                layout.ActivateOptions();
                // File ends in a separator and StaticLogFileName is false, so each day's file is
                // named from DatePattern alone: ErrLog\<yyyyMMdd>.log.
                var appender = new RollingFileAppender
                {
                    File = Path.Combine(Application.StartupPath, "ErrLog") + Path.DirectorySeparatorChar,
                    AppendToFile = true,
                    RollingStyle = RollingFileAppender.RollingMode.Date,
                    DatePattern = "yyyyMMdd'.log'",
                    StaticLogFileName = false,
                    Layout = layout
                };
                appender.ActivateOptions();
                BasicConfigurator.Configure(appender);
            }
        }

        /// <summary>
        /// Loggers made by this instance get a null sender and a null publisher.
        /// </summary>
        public Log4NetLogFactory() : this(null, null)
        {
        }

        public Log4NetLogFactory(ICommandSender commandSender, IEventPublisher eventPublisher)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
        }

        public NY.Common.Logging.ILog Create<T>()
        {
            return Create(typeof(T));
        }

        public NY.Common.Logging.ILog Create(string name)
        {
            // Named loggers come from this assembly's repository, which is the one the static
            // constructor configured.
            return new Log4NetLog(LogManager.GetLogger(typeof(Log4NetLogFactory).Assembly, name), _commandSender, _eventPublisher);
        }

        public NY.Common.Logging.ILog Create(Type type)
        {
            return new Log4NetLog(LogManager.GetLogger(type), _commandSender, _eventPublisher);
        }
    }
}
