using System;
using System.IO;
using System.Reflection;
using System.Threading;
using FENSATRA.App.BusHandlers;
using FENSATRA.Tests.Data;
using NY.Common.Bus;
using NY.Common.Bus.Impl;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.Contract.Entities.Tags;
using Xunit;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 001 的总线处理者，按 Program 的构造方式注册到 DataBus 的命令总线（009 的数据处理者已在其上）和一条事件总线。
    /// Configs 的路径在程序目录（测试时是测试宿主的目录）下，代码没有改指的办法：设置和临时文件记录的路径构造后改指 settingsFolder（默认本次的数据目录）
    /// </summary>
    internal sealed class AppBus : IDisposable
    {
        /// <summary>
        /// DratebexPackageCommandHandlers is given this password, so packages exported and read in
        /// the tests all use it.
        /// </summary>
        public const string PackagePassword = "PACKAGE_PASSWORD_PLACEHOLDER";

        public readonly DataBus Data = new DataBus();
        public readonly EventBus Events;
        public readonly string SettingsFolder;

        public AppBus(string settingsFolder = null)
        {
            // The default folder is this instance's data folder. Passing an existing folder lets a
            // second AppBus read back the settings the first one saved.
            SettingsFolder = settingsFolder ?? Data.Folder;
            ILogFactory logFactory = new QuietLogFactory();
            var commandBus = Data.Bus;
            Events = new EventBus(() => logFactory) { EmptyWaitSecond = 2 };
            // These delegates send tag lookups back through the same command bus, so the data
            // handlers already on DataBus answer them.
            XFunc<TagInfo, string> getTagInfo = tagId => commandBus.SendAndGetResult<TagInfo, GetTagInfoCommand>(new GetTagInfoCommand { TagId = tagId }, m => m.ReturnTagInfo);
            XFunc<string, string, int> getAliasName = (tagId, aliasProvinceId) => commandBus.SendAndGetResult<string, GetAliasNameCommand>(new GetAliasNameCommand { TagId = tagId, ProvinceId = aliasProvinceId }, m => m.ReturnAliasName);
            var common = Internal("CommonCommandHandlers", commandBus, Events, logFactory, getTagInfo, getAliasName);
            var appSetting = Internal("AppSettingCommandHandlers", commandBus, Events, logFactory);
            // The paths are set after construction; until then the fields point under the program
            // directory.
            Redirect(common, "_tempFileJosnFileName", "Data", "tempFiles.json");
            Redirect(appSetting, "_appSettingFilePath", "用户", "Data", "appSetting.json");
            var handlers = new[]
            {
                Internal("LinkCommandHandlers", commandBus, getTagInfo),
                common,
                new DratebexPackageCommandHandlers(commandBus, Events, logFactory, PackagePassword),
                Internal("DataProxyHandlers", commandBus, Events, logFactory),
                appSetting,
                Internal("CopyManagerCommandHandlers"),
                new UserSessionCommandHandlers(commandBus, Events, logFactory),
            };
            BusUtils.CommandHandlersSubscribe(commandBus, handlers);
            // The same handler instances are also subscribed as event handlers, so one object
            // serves both buses.
            BusUtils.EventHandlersSubscriber(Events, handlers);
        }

        public T Send<T>(T command) where T : Command
        {
            return Data.Send(command);
        }

        // 收下事件总线投递的某类事件
        public Catcher<T> Catch<T>() where T : Event
        {
            // Call this before sending the command that publishes the event.
            var catcher = new Catcher<T>();
            BusUtils.EventHandlersSubscriber(Events, catcher);
            return catcher;
        }

        // 处理者类在 001 中不公开，按名称构造
        private static object Internal(string name, params object[] args)
        {
            // Passing true makes GetType throw when a type name is wrong, so a rename fails here
            // and not later as a null.
            return Activator.CreateInstance(typeof(DratebexPackageCommandHandlers).Assembly.GetType("FENSATRA.App.BusHandlers." + name, true), args);
        }

        private void Redirect(object handler, string field, params string[] path)
        {
            // The field name must match a private instance field exactly. Otherwise GetField
            // returns null and the call fails.
            handler.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(handler, IOUtils.PathCombine(SettingsFolder, IOUtils.PathCombine(path)));
        }

        public void Dispose() => Data.Dispose();

        internal class Catcher<T> : IEventHandler<T> where T : Event
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public T Event;

            public void Handle(T @event)
            {
                // The event is stored before Done is set, so Wait always returns it. Only the last
                // event received is kept.
                Event = @event;
                Done.Set();
            }

            public T Wait()
            {
                // The test fails if the event has not arrived within 5 seconds.
                Assert.True(Done.Wait(TimeSpan.FromSeconds(5)), typeof(T).Name + " was not published");
                return Event;
            }
        }

        private class QuietLogFactory : ILogFactory
        {
            public ILog Create<T>() => new QuietLog();
            public ILog Create(string name) => new QuietLog();
            public ILog Create(Type type) => new QuietLog();
        }

        // 处理者在出错分支写日志；这里不写
        private class QuietLog : ILog
        {
            public bool IsDebugEnabled => false;
            public void Debug(object message) { }
            public void Debug(object message, Exception exception) { }
            public void DebugFormat(string format, params object[] args) { }
            public void Info(object message) { }
            public void Info(object message, Exception exception) { }
            public void InfoFormat(string format, params object[] args) { }
            public void Warn(object message) { }
            public void Warn(object message, Exception exception) { }
            public void WarnFormat(string format, params object[] args) { }
            public void Error(object message) { }
            public void Error(object message, Exception exception) { }
            public void ErrorFormat(string format, params object[] args) { }
            public void Fatal(object message) { }
            public void Fatal(object message, Exception exception) { }
            public void FatalFormat(string format, params object[] args) { }
        }
    }
}
