/*
 * Serves read and import commands for FbfxInfo records in one SQLite database. The database path
 * is fixed at construction, and the password is a static value shared by every instance. Each
 * handler opens its own connection through CreateConn, runs one statement or one transaction, and
 * maps rows with MappingFbfxInfo. Results are written back onto the command object rather than
 * returned. An import replaces the whole table and the stored data version together, then
 * announces completion through the event publisher, and GetDataVersionCommand reads that version
 * back.
 */
using NY.Common.Bus;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using NY.Common.DB;
using DalveMex.DBCommandHandlesr.Utils;
using WELMEREL.Contract.Entities.Fbfxs;
using NY.Common.Delegates;
using NY.Common.Utils;
using WELMEREL.Contract.Commands.Fbfxs;
using NY.Common.Logging;
using WELMEREL.Contract.Commands.Fbfxs.Specials;
using WELMEREL.Contract.Events.Fbfxs;

namespace DalveMex.DBCommandHandlesr
{
    public class FbfxCommandHandlers : ICommandHandler<GetFbfxByIdCommand>,
        ICommandHandler<QueryFbfxByParentCommand>,
        ICommandHandler<QueryFbfxByProvinceCommand>,
        ICommandHandler<ImportDataCommand>,
        ICommandHandler<GetDataVersionCommand>,
        ICommandHandler<QueryFbfxesCommand>
    {
        #region 基础数据元素
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// Fixed per instance, unlike the Mb handlers, which take the database file from each
        /// command.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Static, so one SetParameter call configures every instance, including ones built
        /// earlier. Each connection uses whatever value this holds at the moment it opens.
        /// </summary>
        private static string _dbPassword;

        public FbfxCommandHandlers(ICommandSender commandSender,
            IEventPublisher eventPublisher,
            ILogFactory logFactory,
            string dbPath)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _dbPath = dbPath;
        }

        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }
        #endregion

        #region 对象转换相关
        private SQLiteConnection CreateConn()
        {
            // Callers wrap the result in using, so each command gets its own connection, which is
            // disposed when its handler returns and never kept between commands.
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        /// <summary>
        /// Columns are read by name, so the SELECT * queries depend on the table keeping these
        /// column names. ProvinceId and SortNo go through the integer reader helper.
        /// </summary>
        private FbfxInfo MappingFbfxInfo(IDataReader reader)
        {
            return new FbfxInfo()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                Number = DbUtils.GetReaderString(reader, "Number"),
                FenBuName = DbUtils.GetReaderString(reader, "FenBuName"),
                ProvinceId = DbUtils.GetReaderInt2(reader, "ProvinceId"),
                SortNo = DbUtils.GetReaderInt2(reader, "SortNo"),
            };
        }
        #endregion

        #region 处理命令
        public void Handle(QueryFbfxByProvinceCommand command)
        {
            using (var conn = CreateConn())
            {
                string cmdText = string.Format("SELECT * FROM {0} where",
                    "FbfxInfo");
                // The province ids are joined with commas into an IN list. For example, ids 3 and
                // 5 give "SELECT * FROM FbfxInfo where ProvinceId in(3,5)".
                cmdText += string.Format(" {0} in({1})", "ProvinceId", StringUtils.Join(",", command.ProvinceIds));
                //查询
                var sqLiteCmd = new SQLiteCommand(cmdText, conn);
                // The mapped rows go into ReturnList on the command, and the handler itself
                // returns nothing.
                command.ReturnList = DbUtils2.GetList(sqLiteCmd, m => MappingFbfxInfo(m));
            }
        }

        public void Handle(QueryFbfxByParentCommand command)
        {
            using (var conn = CreateConn())
            {
                string cmdText = string.Format("SELECT * FROM {0}", "FbfxInfo");
                // An empty or null ParentId selects the top level. It matches rows whose ParentId
                // is NULL, plus rows equal to the bound value, which picks up empty-string parents
                // when ParentId is "".
                if (string.IsNullOrEmpty(command.ParentId))
                {
                    cmdText += string.Format(" where ( {0} is null or {1}=@parentId )", "ParentId", "ParentId");
                }
                else
                {
                    cmdText += string.Format(" where {0}=@parentId",
                        "ParentId");
                }
                // A null or empty LimitedProvinceIds leaves the query unrestricted by province.
                // Otherwise the ids are appended after the parent condition, so ids 1 and 2 add "
                // AND ProvinceId in(1,2)".
                if (command.LimitedProvinceIds != null && command.LimitedProvinceIds.Length > 0)
                {
                    cmdText += string.Format(" AND {0} in({1})", "ProvinceId", StringUtils.Join(",", command.LimitedProvinceIds));
                }
                var sqLiteCmd = new SQLiteCommand(cmdText, conn);
                // Bound in both branches, because either WHERE form refers to @parentId.
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@parentId", command.ParentId));
                command.ReturnList = DbUtils2.GetList(sqLiteCmd, m => MappingFbfxInfo(m));
            }
        }

        public void Handle(GetFbfxByIdCommand command)
        {
            using (var conn = CreateConn())
            {
                // The id is bound as a parameter, and the single mapped row is stored in
                // ReturnInfo.
                string cmdText = string.Format("SELECT * FROM {0} where {1}=@id", "FbfxInfo",
                    "Id");
                var sqLiteCmd = new SQLiteCommand(cmdText, conn);
                sqLiteCmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnInfo = DbUtils2.GetSigle(sqLiteCmd, m => MappingFbfxInfo(m));
            }
        }

        public void Handle(ImportDataCommand command)
        {
            // When FbfxInfos is null, the table is still emptied and the version still stored, so
            // the import leaves zero rows.
            var list = command.FbfxInfos;
            using (var conn = CreateConn())
            {
                // The delete, the inserts and the version update share one transaction. If any
                // step throws, the transaction is disposed without Commit and rolled back, which
                // leaves the previous rows and version in place.
                using (var tran = conn.BeginTransaction())
                {
                    //原来的记录删除
                    new SQLiteCommand(string.Format("DELETE FROM [{0}];",
                        "FbfxInfo"), conn, tran).ExecuteNonQuery();
                    //本次记录保存
                    if (list != null)
                    {
                        foreach (var item in list)
                        {
                            // The statement text is rebuilt for every item. Values go in as
                            // parameters @p1 to @p7, matching the column order listed.
                            string insertSql = string.Format("INSERT INTO [{0}] ([{1}],[{2}],[{3}],[{4}],[{5}],[{6}],[{7}]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);",
                                "FbfxInfo",
                                "Id",
                                "ParentId",
                                "Name",
                                "Number",
                                "FenBuName",
                                "ProvinceId",
                                "SortNo");
                            var insertCmd = new SQLiteCommand(insertSql, conn, tran);
                            insertCmd.Parameters.Add(new SQLiteParameter("@p1", item.Id));
                            insertCmd.Parameters.Add(new SQLiteParameter("@p2", item.ParentId));
                            insertCmd.Parameters.Add(new SQLiteParameter("@p3", item.Name));
                            insertCmd.Parameters.Add(new SQLiteParameter("@p4", item.Number));
                            insertCmd.Parameters.Add(new SQLiteParameter("@p5", item.FenBuName));
                            insertCmd.Parameters.Add(new SQLiteParameter("@p6", item.ProvinceId));
                            insertCmd.Parameters.Add(new SQLiteParameter("@p7", item.SortNo));
                            //执行
                            insertCmd.ExecuteNonQuery();
                        }
                    }
                    // The version is written inside the same transaction, so the rows and the
                    // version change together.
                    DbBaseInfoUtils.SetDataVersions(conn, command.DataVersion, tran);
                    //提交
                    tran.Commit();
                    // Published only after Commit succeeds, so listeners never receive the event
                    // for an import that was rolled back.
                    _eventPublisher.Publish(new ImportDataCompletedEvent());
                }
            }
        }

        public void Handle(GetDataVersionCommand command)
        {
            using (var conn = CreateConn())
            {
                // Reads the version stored by the last committed import.
                command.ReturnValue = DbBaseInfoUtils.GetDataVersion(conn);
            }
        }

        public void Handle(QueryFbfxesCommand command)
        {
            using (var conn = CreateConn())
            {
                // No filter: every row in the table is mapped and returned.
                string cmdText = string.Format("SELECT * FROM [{0}] ;", "FbfxInfo");
                var sqLiteCmd = new SQLiteCommand(cmdText, conn);
                command.ReturnList = DbUtils2.GetList(sqLiteCmd, m => MappingFbfxInfo(m));
            }
        }
        #endregion
    }
}
