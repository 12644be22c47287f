using System;
using System.Data.SQLite;
using System.IO;
using DalveMex.DBCommandHandlesr;
using NY.Common.Bus;
using NY.Common.Bus.Impl;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.Utils;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 与 001 的 Program 一样建总线并注册 009 的数据处理者；数据文件从 001_FENSATRAApp/Resources 的空白库复制到临时目录
    /// </summary>
    internal sealed class DataBus : IDisposable
    {
        public readonly CommandBus Bus;
        /// <summary>
        /// A fresh folder per instance keeps database files apart between tests, and Dispose
        /// deletes it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "data-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string TagDb, FbfxDb, ProjectDb, MbDb;

        public DataBus()
        {
            // Every blank is copied, even those whose path is not kept, because the handlers below
            // are given those file paths.
            TagDb = Blank("db_blank_Tag", "tag.nydb");
            FbfxDb = Blank("db_blank_Fbfx", "fbfx.nydb");
            ProjectDb = Blank("db_blank_Project", "工程.inyx");
            Blank("db_blank_UserTable", "userTable.nydb");
            Blank("db_blank_MbUserLi", "mbUserLi.nydb");
            Blank("db_blank_UserSetting", "userSetting.nydb");
            // Only a path: the file exists only after MakeMb is called.
            MbDb = IOUtils.PathCombine(Folder, "MbData", "SYSTEM_TEMPLATE.1.nydb");

            ILogFactory logFactory = new NoLogFactory();
            XFunc<ILogFactory> logFactoryFunc = () => logFactory;
            Bus = new CommandBus(logFactoryFunc);
            var eventBus = new EventBus(logFactoryFunc) { EmptyWaitSecond = 2 };
            var handlers = new object[]
            {
                new ProjectCommandHandlers(),
                new FbfxCommandHandlers(Bus, eventBus, logFactory, FbfxDb),
                new TagCommandHandlers(Bus, eventBus, logFactory, TagDb),
                new MbCommandHandlers(Bus, eventBus, logFactory),
                new UserTableCommandHandlers(IOUtils.PathCombine(Folder, "Data", "userTable.nydb")),
                new TemplateUserLiesCommandHandlers(IOUtils.PathCombine(Folder, "Data", "mbUserLi.nydb")),
                new UserSettingsCommandHandlers(IOUtils.PathCombine(Folder, "Data", "userSetting.nydb")),
                new TemplateEditorCommandHandlers(),
            };
            // The same handler array is subscribed for commands and events, so one object can
            // serve both.
            BusUtils.CommandHandlersSubscribe(Bus, handlers);
            BusUtils.EventHandlersSubscriber(eventBus, handlers);
        }

        /// <summary>
        /// Returns the command itself so anything the handler writes into it can be read inline.
        /// </summary>
        public T Send<T>(T command) where T : Command
        {
            Bus.Send(command);
            return command;
        }

        // 模板库文件由服务器下发，没有空白库：按处理者读写的表建一个，每行 (Id, ParentId, Name, InfoType, InfoUri, SortNo, 单元格内容)
        public void MakeMb(string code, string version, params object[][] rows)
        {
            // The MbData folder is not created by the constructor.
            Directory.CreateDirectory(Path.GetDirectoryName(MbDb));
            using (var conn = new SQLiteConnection("Data Source=" + MbDb).OpenAndReturn())
            {
                // The tables are created without IF NOT EXISTS, so MakeMb can run only once per
                // instance.
                new SQLiteCommand(@"CREATE TABLE [Info] ([Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, [ParentId] NVARCHAR(50) COLLATE NOCASE,
  [CommonXiangId] NVARCHAR(50) COLLATE NOCASE, [Name] NVARCHAR COLLATE NOCASE, [FbfxId] NVARCHAR(50) COLLATE NOCASE,
  [InfoType] INTEGER NOT NULL, [InfoUri] NVARCHAR COLLATE NOCASE, [SortNo] INTEGER NOT NULL, PRIMARY KEY ([Id]));
CREATE TABLE [InfoCell] ([InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, [Content] BLOB, PRIMARY KEY ([InfoId]));
CREATE TABLE [baseInfo] ([Name] NVARCHAR COLLATE NOCASE, [Value] NVARCHAR COLLATE NOCASE, PRIMARY KEY ([Name]));
INSERT INTO [baseInfo] VALUES ('mbCode', @code), ('mbVersion', @version);", conn)
                {
                    Parameters = { new SQLiteParameter("@code", code), new SQLiteParameter("@version", version) }
                }.ExecuteNonQuery();
                foreach (var row in rows)
                {
                    // Both inserts share @p1, so the InfoCell row is keyed by the Info Id.
                    // CommonXiangId and FbfxId stay null.
                    var cmd = new SQLiteCommand("INSERT INTO [Info] ([Id],[ParentId],[Name],[InfoType],[InfoUri],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);"
                        + "INSERT INTO [InfoCell] ([InfoId],[Content]) VALUES(@p1,@p7);", conn);
                    // Row value i binds to @p(i + 1), so each row must give seven values in the
                    // listed order.
                    for (var i = 0; i < row.Length; i++)
                        cmd.Parameters.Add(new SQLiteParameter("@p" + (i + 1), row[i]));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private string Blank(string resource, string fileName)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary folder. If no parent holds 001_FENSATRAApp/Resources,
            // dir becomes null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "001_FENSATRAApp", "Resources")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var target = IOUtils.PathCombine(Folder, "Data", fileName);
            IOUtils.CopyFile(Path.Combine(dir, "001_FENSATRAApp", "Resources", resource + ".nydb"), target, false);
            return target;
        }

        public void Dispose()
        {
            // Pooled SQLite connections keep the files open, and Directory.Delete would fail on
            // them.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Every Create returns null.
        /// </summary>
        private class NoLogFactory : ILogFactory
        {
            public ILog Create<T>() => null;
            public ILog Create(string name) => null;
            public ILog Create(Type type) => null;
        }
    }
}
