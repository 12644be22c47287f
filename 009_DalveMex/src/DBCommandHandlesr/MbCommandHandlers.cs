/*
 * Serves read and update commands against the Info and InfoCell tables. The SQLite database is
 * chosen per command through its DbFileName and opened with a static password shared by every
 * instance. Each handler opens and disposes its own connection, issues one statement, and stores
 * results on the command's Return properties. Info rows carry a ParentId tree, a URI and an FbfxId
 * link, while InfoCell rows hold a byte payload keyed by InfoId, and the URI cell lookup joins the
 * two. Code and version values are read from the database's base-info store under fixed keys.
 */
using NY.Common.Bus;
using WELMEREL.Contract.Commands.Mbs;
using DalveMex.DBCommandHandlesr.Utils;
using NY.Common.DB;
using System.Data.SQLite;
using System.Data;
using WELMEREL.Contract.Entities.Mbs;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.Utils;
namespace DalveMex.DBCommandHandlesr
{
    public class MbCommandHandlers : ICommandHandler<GetInfoCellByUriCommand>,
        ICommandHandler<GetInfoCellCommand>,
        ICommandHandler<QueryAllInfosCommand>,
        ICommandHandler<UpdateInfoCellCommand>,
        ICommandHandler<GetMbVersionCommand>,
        ICommandHandler<GetMbCodeCommand>,
        ICommandHandler<UpdateInfoFbfxIdCommand>,
        ICommandHandler<GetInfoByUriCommand>,
        ICommandHandler<QueryInfoByParentCommand>
    {
        //命令发送
        ICommandSender _commandSender;
        IEventPublisher _eventPublisher;
        ILogFactory _logFactory;
        ILog _log;
        /// <summary>
        /// Static, so SetParameter sets it for every instance at once. Each connection uses the
        /// value current when it opens.
        /// </summary>
        private static string _dbPassword;
        /// <summary>
        /// These keys are looked up in the base-info store by GetMbCodeCommand and
        /// GetMbVersionCommand.
        /// </summary>
        private const string BaseInfoKeyMbCode = "mbCode";
        private const string BaseInfoKeyMbVersion = "mbVersion";

        #region 基础类型
        /// <summary>
        /// The path comes from the command, so one handler instance can serve many database files.
        /// Each caller disposes the connection through using.
        /// </summary>
        private SQLiteConnection CreateConn(string dbPath)
        {
            return DbUtils2.OpenConn(dbPath, _dbPassword);
        }
        /// <summary>
        /// Content is read as raw bytes, and the cell handlers pass on only this byte array.
        /// </summary>
        private InfoCell MappingInfoCell(IDataReader reader)
        {
            return new InfoCell()
            {
                InfoId = DbUtils.GetReaderString(reader, "InfoId"),
                Content = DbUtils.GetReaderBytes(reader, "Content"),
            };
        }

        /// <summary>
        /// The integer InfoType column is converted to the InfoType enum. The other columns are
        /// read by name, so the SELECT * queries depend on these names.
        /// </summary>
        private Info MappingInfo(IDataReader reader)
        {
            return new Info()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                CommonXiangId = DbUtils.GetReaderString(reader, "CommonXiangId"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                FbfxId = DbUtils.GetReaderString(reader, "FbfxId"),
                InfoType = EnumUtils.Parse<InfoType>(DbUtils.GetReaderInt2(reader, "InfoType")),
                InfoUri = DbUtils.GetReaderString(reader, "InfoUri"),
                SortNo = DbUtils.GetReaderInt2(reader, "SortNo"),
            };
        }

        public MbCommandHandlers(
            ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<MbCommandHandlers>();
        }
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }
        #endregion

        #region 命令
        public void Handle(GetMbVersionCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Reads the value stored under "mbVersion" in this file's base-info store.
                command.ReturnVersion = DbBaseInfoUtils.GetFieldValue(conn, BaseInfoKeyMbVersion);
            }
        }

        public void Handle(GetMbCodeCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                command.ReturnCode = DbBaseInfoUtils.GetFieldValue(conn, BaseInfoKeyMbCode);
            }
        }

        /// <summary>
        /// 根据URI 得到 CellContent
        /// </summary>
        /// <param name="command"></param>
        public void Handle(GetInfoCellByUriCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // The join matches a cell to its Info row by InfoId = Id and filters on the Info's
                // URI. When several Info rows share a URI, LIMIT 1 keeps one row, with no ORDER BY
                // deciding which.
                var sql = string.Format("SELECT c.* FROM [{0}] c INNER JOIN [{1}] i ON c.{2}=i.{3} WHERE i.{4}=@uri LIMIT 1",
                    "InfoCell", "Info",
                    "InfoId", "Id",
                    "InfoUri");
                var sqLiteCmd = new SQLiteCommand(sql, conn);
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@uri", command.InfoUri));
                // With ?., a null result from GetSigle leaves ReturnCellContent null instead of
                // throwing.
                command.ReturnCellContent = DbUtils2.GetSigle(sqLiteCmd, m => MappingInfoCell(m))?.Content;
            }

        }

        public void Handle(GetInfoCellCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Direct lookup by InfoId, without involving the Info table.
                var sql = string.Format("SELECT * FROM [{0}] WHERE [{1}]=@id LIMIT 1",
                    "InfoCell", "InfoId");
                var sqLiteCmd = new SQLiteCommand(sql, conn);

                sqLiteCmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                command.ReturnCellContent = DbUtils2.GetSigle(sqLiteCmd, m => MappingInfoCell(m))?.Content;
            }
        }

        /// <summary>
        /// 查询所有的info
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryAllInfosCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Returns every Info row of the file, with no filter or ordering.
                string sql = string.Format(
                    "SELECT * FROM [{0}]",
                    "Info"
                   );
                var sqLiteCmd = new SQLiteCommand(sql, conn);
                command.ReturnInfos = DbUtils2.GetList(sqLiteCmd, m => MappingInfo(m));
            }
        }

        public void Handle(UpdateInfoCellCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Replaces the payload of the cell with the given InfoId. If no row matches,
                // nothing changes and no error is raised, because the affected-row count is
                // ignored.
                string sql = string.Format(
                    "UPDATE [{0}] SET [{1}]=@con WHERE [{2}]=@id",
                    "InfoCell",
                    "Content",
                    "InfoId"
                   );
                var sqLiteCmd = new SQLiteCommand(sql, conn);

                sqLiteCmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                sqLiteCmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateInfoFbfxIdCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Links the Info row to an Fbfx record by setting FbfxId. An Id that matches no
                // row updates zero rows without any error.
                string sql = string.Format(
                    "UPDATE [{0}] SET [{1}]=@fbfxid WHERE [{2}]=@id",
                    "Info",
                    "FbfxId",
                    "Id"
                   );
                var sqLiteCmd = new SQLiteCommand(sql, conn);
                // The parameters are named, so adding @id before @fbfxid does not matter, despite
                // their order in the SQL.
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                sqLiteCmd.ExecuteNonQuery();
            }
        }

        public void Handle(GetInfoByUriCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // LIMIT 1 returns a single Info when URIs repeat, and without ORDER BY which one
                // is not fixed.
                string cmdText = string.Format("SELECT * FROM {0} where {1}=@uri LIMIT 1", "Info",
                 "InfoUri");
                var sqLiteCmd = new SQLiteCommand(cmdText, conn);
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@uri", command.InfoUri));
                command.ReturnInfo = DbUtils2.GetSigle(sqLiteCmd, m => MappingInfo(m));
            }
        }

        public void Handle(QueryInfoByParentCommand command)
        {
            using (var conn = CreateConn(command.DbFileName))
            {
                // Only plain equality on ParentId is tested, with no IS NULL branch as in the Fbfx
                // parent query. Since an equality test with NULL is never true in SQL, a null
                // ParentId returns no top-level rows.
                string cmdText = string.Format("SELECT * FROM {0} where {1}=@id", "Info",
                    "ParentId");
                var sqLiteCmd = new SQLiteCommand(cmdText, conn);
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@id", command.ParentId));
                command.ReturnList = DbUtils2.GetList(sqLiteCmd, m => MappingInfo(m));
            }
        }
        #endregion
    }

}
