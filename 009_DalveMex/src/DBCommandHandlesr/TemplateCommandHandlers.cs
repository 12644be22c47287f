/*
 * Serves bus commands against one SQLite database that holds template sets, a tree of Info rows
 * for each set, the Li rows hung under those Infos, and a content blob stored under the same Id as
 * each Info or Li. Every handler opens its own connection through CreateConn, runs parameterised
 * SQL and writes its result back onto the command object instead of returning it. Importing or
 * removing a whole set runs inside one transaction, and a finished import publishes
 * ImportDataCompletedEvent. The nested ImportPaths class turns the flat rows of a separate source
 * database into that tree before it is inserted. Every connection uses passwords held in static
 * fields, so SetParameter sets them for all instances at once and should run before the first
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using NY.Common.Bus;
using NY.Common.DB;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.Contract.Commands.Templates;
using WELMEREL.Contract.Commands.Templates.Queries;
using WELMEREL.Contract.Commands.Templates.SpecialQueries;
using WELMEREL.Contract.Events.Templates;
using WELMEREL.Contract.Entities.Templates;
using DalveMex.DBCommandHandlesr.Utils;

namespace DalveMex.DBCommandHandlesr
{
    //数据
    public class TemplateCommandHandlers : ICommandHandler<QueryInfoByParentCommand>,
        ICommandHandler<GetInfoByUriCommand>,
        ICommandHandler<QueryInfosBySetCommand>,
        ICommandHandler<QuerySetsCommand>,
        ICommandHandler<QueryLiesByInfoCommand>,
        ICommandHandler<QueryLiesBySetCommand>,
        ICommandHandler<GetInfoCellContentCommand>,
        ICommandHandler<GetInfoCellContentByUriCommand>,
        ICommandHandler<GetLiCellContentCommand>,
        ICommandHandler<GetLiCommand>,
        ICommandHandler<UpdateInfoCellContentCommand>,
        ICommandHandler<UpdateLiCellContentCommand>,
        ICommandHandler<UpdateInfoFbfxIdCommand>,
        ICommandHandler<ImportSetCommand>,
        ICommandHandler<ImportSetAndInfoCommand>,
        ICommandHandler<RemoveSetCommand>,
        ICommandHandler<UpdateSetSortNoCommand>,
        ICommandHandler<QueryInfosAndLiesCommand>
        {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// Created once per instance from the factory. In this class only the Info insert of
        /// ImportSetAndInfoCommand writes to it.
        /// </summary>
        private ILog _log;
        /// <summary>
        /// Path of the target database that every handler opens. ImportSetCommand also reads a
        /// second, source database whose path arrives on the command itself.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Static, so the value stored by SetParameter is shared by every instance. CreateConn and
        /// the SystemXiangUriQuery built during an import both open the target database with it.
        /// </summary>
        private static string _dbPassword;
        /// <summary>
        /// Used only to open the source database named by ImportSetCommand.DbPath, which can have a
        /// different password from the target.
        /// </summary>
        private static string _oldDbPassword;

        public TemplateCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher,
            ILogFactory logFactory,
            string dbPath)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<TemplateCommandHandlers>();
            _dbPath = dbPath;
        }

        /// <summary>
        /// Replaces both passwords for every instance at once. Until this runs, both static fields
        /// are null, and that null is what CreateConn and the import pass to OpenConn.
        /// </summary>
        public static void SetParameter(string dbPassword, string oldDbPassword)
        {
            _dbPassword = dbPassword;
            _oldDbPassword = oldDbPassword;
        }

        /// <summary>
        /// 创建连接
        /// </summary>
        /// <returns></returns>
        private SQLiteConnection CreateConn()
        {
            // Each call opens a new connection. Callers wrap it in using, so it is closed when
            // their handler ends and no connection is shared between handlers.
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        /// <summary>
        /// The Id here is the same value as the owning Li's Id, since every insert of this table
        /// reuses the Li's Id. That makes the row one-to-one with its Li.
        /// </summary>
        private LiCellContent MappingLiCellContent(IDataReader reader)
        {
            return new LiCellContent()
            {
                Id = reader.GetReaderString("Id"),
                CellContent = reader.GetReaderBytes("CellContent")
            };
        }
        private InfoCellContent MappingInfoCellContent(IDataReader reader)
        {
            return new InfoCellContent()
            {
                Id = reader.GetReaderString("Id"),
                CellContent = reader.GetReaderBytes("CellContent")
            };
        }

        /// <summary>
        /// InfoType is stored as an integer and parsed back to the enum here. The import inserts
        /// write it with Convert.ToInt32, so both sides depend on the enum's numeric values staying
        /// the same.
        /// </summary>
        private Info MappingInfo(IDataReader reader)
        {
            return new Info()
            {
                Id = reader.GetReaderString("Id"),
                ParentId = reader.GetReaderString("ParentId"),
                OriginalId = reader.GetReaderString("OriginalId"),
                Name = reader.GetReaderString("Name"),
                FbfxId = reader.GetReaderString("FbfxId"),
                InfoType = EnumUtils.Parse<InfoType>(reader.GetReaderInt2("InfoType")),
                SetCode = reader.GetReaderString("SetCode"),
                InfoUri = reader.GetReaderString("InfoUri"),
                XiangInfoUri = reader.GetReaderString("XiangInfoUri"),
                SortNo = reader.GetReaderInt2("SortNo"),
            };
        }

        /// <summary>
        /// Path and FolderName record the folder a Li was found under during import. Both are null
        /// for a Li that sat directly under its Info.
        /// </summary>
        private Li MappingLi(IDataReader reader)
        {
            return new Li()
            {
                Id = reader.GetReaderString("Id"),
                InfoId = reader.GetReaderString("InfoId"),
                Path = reader.GetString("Path"),
                Name = reader.GetReaderString("Name"),
                FolderName = reader.GetString("FolderName"),
                SortNo = reader.GetReaderInt2("SortNo"),
            };
        }

        /// <summary>
        /// ProfessionId and ProvinceId map to nullable ints, so a NULL in the table stays null. The
        /// other numeric columns are read as plain ints.
        /// </summary>
        private Set MappingMbSet(IDataReader reader)
        {
            return new Set()
            {
                Code = reader.GetReaderString("Code"),
                Name = reader.GetReaderString("Name"),
                Version = reader.GetReaderInt2("Version"),
                GetDateTime = reader.GetReaderDateTime("GetDateTime"),
                ProfessionId = reader.GetReaderIntNullable2("ProfessionId"),
                ProvinceId = reader.GetReaderIntNullable2("ProvinceId"),
                SortNo = reader.GetReaderInt2("SortNo"),
            };
        }

        #region 查询

        /// <summary>
        /// Returns every Set row. The SQL applies no filter and no ordering, so any ordering by
        /// SortNo is left to the caller.
        /// </summary>
        public void Handle(QuerySetsCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM [Set]";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = cmd.GetList(m => MappingMbSet(m));
            }
        }

        /// <summary>
        /// Looks up the blob by the Info's own Id. When GetSigle gives null, the ?. leaves
        /// ReturnCellContent null instead of throwing.
        /// </summary>
        public void Handle(GetInfoCellContentCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM InfoCellContent where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnCellContent = cmd.GetSigle(m => MappingInfoCellContent(m))?.CellContent;
            }
        }

        public void Handle(GetInfoCellContentByUriCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                // The inner join needs both rows. An Info with this uri but no InfoCellContent
                // row, such as a folder imported by ImportSetCommand, yields no row and a null
                // result.
                var sql = "SELECT b.* FROM [Info] a INNER JOIN [InfoCellContent] b ON a.[Id]=b.[Id] where a.[InfoUri]=@uri";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@uri", command.Uri));
                command.ReturnCellContent = cmd.GetSigle(m => MappingInfoCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// Returns only the direct children of one Info. Roots created by ImportSetCommand are
        /// stored with an empty ParentId, so passing string.Empty lists those roots across all
        /// sets.
        /// </summary>
        public void Handle(QueryInfoByParentCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM Info where ParentId=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.ParentId));
                command.ReturnList = cmd.GetList(m => MappingInfo(m));
            }
        }

        public void Handle(GetInfoByUriCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                // InfoUri is built from the set code and the chain of names, so it normally
                // identifies one Info. Two siblings with the same name get the same uri, and LIMIT
                // 1 then returns only the first match.
                var sql = "SELECT * FROM Info where InfoUri=@uri LIMIT 1";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@uri", command.InfoUri));
                command.ReturnInfo = cmd.GetSigle(m => MappingInfo(m));
            }
        }

        /// <summary>
        /// Returns the set's Infos at every depth as one flat list. A caller rebuilds the tree from
        /// ParentId.
        /// </summary>
        public void Handle(QueryInfosBySetCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM Info where SetCode=@setCode";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@setCode", command.SetCode));
                command.ReturnList = cmd.GetList(m => MappingInfo(m));
            }
        }

        /// <summary>
        /// Includes Lies that the import found inside a folder below this Info, because the import
        /// attaches such Lies to the folder's parent Info.
        /// </summary>
        public void Handle(QueryLiesByInfoCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM Li WHERE InfoId=@infoid";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@infoid", command.InfoId));
                command.ReturnList = cmd.GetList(m => MappingLi(m));
            }
        }

        public void Handle(QueryLiesBySetCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                // Infos with no Li produce a row of nulls for Li; those rows map to a Li without
                // an Id and are dropped.
                var sql =
                    "SELECT b.* FROM [Info] a LEFT JOIN [Li] b ON a.[Id]=b.[InfoId] WHERE a.[SetCode] =@setcode ;";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@setcode", command.SetCode));
                command.ReturnList = cmd.GetList(m => MappingLi(m)).FindAll(m => m.Id != null);
            }
        }

        /// <summary>
        /// Same pattern as GetInfoCellContentCommand, but keyed by the Li's Id against the
        /// LiCellContent table.
        /// </summary>
        public void Handle(GetLiCellContentCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM LiCellContent where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnCellContent = cmd.GetSigle(m => MappingLiCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// Loads the Li row alone, without its blob. GetLiCellContentCommand fetches the blob
        /// separately using the same Id.
        /// </summary>
        public void Handle(GetLiCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "SELECT * FROM Li where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnData = cmd.GetSigle(m => MappingLi(m));
            }
        }

        #endregion

        #region 修改

        /// <summary>
        /// Only rewrites a content row that already exists. When no row has this Id, the UPDATE
        /// matches nothing and returns without error, so this cannot create content for an Info
        /// that has none.
        /// </summary>
        public void Handle(UpdateInfoCellContentCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "UPDATE [InfoCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateInfoFbfxIdCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "UPDATE [Info] SET [FbfxId]=@fbfxid WHERE [Id]=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Works like the Info version. Zero rows change for an unknown Id, and the affected-row
        /// count is ignored.
        /// </summary>
        public void Handle(UpdateLiCellContentCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql = "UPDATE [LiCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region 导入导出

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="command"></param>
        public void Handle(ImportSetCommand command)
        {
            // Refuses the import when a Set with this Code already exists, so the old set must be
            // removed first. The check uses its own connection, which is closed before the source
            // database is read.
            using (SQLiteConnection conn = CreateConn())
            {
                var countCmd = new SQLiteCommand("SELECT COUNT(*) FROM [Set] WHERE [Code]=@code", conn);
                countCmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                if (countCmd.ExecuteScalarAs<int>() > 0)
                {
                    throw new BizException($"{command.Name}导入失败，请先卸载旧模板");
                }
            }

            List<ImportPaths.temp> temps;
            // Reads every row of the source [Templet] table in one go, using the old password,
            // before anything is written. The source connection is closed again before the
            // conversion starts.
            using (var conn2 = DbUtils2.OpenConn(command.DbPath, _oldDbPassword))
            {
                temps = new SQLiteCommand("SELECT * FROM [Templet]", conn2).GetList(m => ImportPaths.MappingTemp(m));
            }

            List<Info> infos;
            List<InfoCellContent> infoCellContents;
            List<Li> lies;
            List<LiCellContent> liCellContents;
            // Converts the flat source rows into new Infos, Lies and their content entirely in
            // memory. The lookup object it receives opens the target database, with the current
            // password, for each uncached Jian link.
            ImportPaths.TurnData(command.Code, temps,
                new ImportPaths.SystemXiangUriQuery(_dbPath, _dbPassword), out infos,
                out infoCellContents,
                out lies, out liCellContents);
            // All inserts share one transaction. If any insert throws, the using block disposes
            // the transaction uncommitted and none of the set's rows remain, including the Set
            // row.
            using (SQLiteConnection conn = CreateConn())
            {
                using (var trans = conn.BeginTransaction())
                {
                    //插入myset
                    var sqlInsert = new SQLiteCommand(
                        "INSERT INTO [Set] ([Code],[Name],[Version],[GetDateTime],[ProvinceId],[ProfessionId],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);",
                        conn, trans);
                    // The Set row's values come from the command's own fields, not from the source
                    // database.
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p1", command.Code));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p3", command.Version));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p4", command.GetDateTime));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p5", command.ProvinceId));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p6", command.ProfessionId));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p7", command.SortNo));
                    sqlInsert.ExecuteNonQuery();
                    //插入myinfo
                    if (infos != null)
                    {
                        // Each row gets its own command object, bound to the same connection and
                        // transaction as the Set insert.
                        foreach (var info in infos)
                        {
                            var sqlInsertMyInfo = new SQLiteCommand(
                                "INSERT INTO [Info] ([Id],[ParentId],[OriginalId],[SetCode],[InfoUri],[Name],[InfoType],[FbfxId],[SortNo],[XiangInfoUri]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10);",
                                conn, trans);
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p1", info.Id));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p2", info.ParentId));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p3", info.OriginalId));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p4", info.SetCode));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p5", info.InfoUri));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p6", info.Name));
                            // The enum is stored as its integer value, which MappingInfo later
                            // parses back.
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p7", Convert.ToInt32(info.InfoType)));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p8", info.FbfxId));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p9", info.SortNo));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p10", info.XiangInfoUri));
                            sqlInsertMyInfo.ExecuteNonQuery();
                        }
                    }

                    //插入myinfo_ct
                    if (infoCellContents != null)
                    {
                        // Folders have no entry in this list, because TurnData only creates
                        // content for Infos that are not folders.
                        foreach (var content in infoCellContents)
                        {
                            var sqlInsertInfoCt = new SQLiteCommand(
                                "INSERT INTO [InfoCellContent] ([Id],[CellContent]) VALUES(@p1,@p2);",
                                conn, trans);
                            sqlInsertInfoCt.Parameters.Add(new SQLiteParameter("@p1", content.Id));
                            sqlInsertInfoCt.Parameters.Add(new SQLiteParameter("@p2", content.CellContent));
                            sqlInsertInfoCt.ExecuteNonQuery();
                        }
                    }

                    //插入myli
                    if (lies != null)
                    {
                        // Each Li points by InfoId at an Info inserted earlier in this same
                        // transaction.
                        foreach (var li in lies)
                        {
                            var sqlInsertLi = new SQLiteCommand(
                                "INSERT INTO [Li] ([Id],[InfoId],[Path],[FolderName],[Name],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);",
                                conn, trans);
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p1", li.Id));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p2", li.InfoId));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p3", li.Path));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p4", li.FolderName));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p5", li.Name));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p6", li.SortNo));
                            sqlInsertLi.ExecuteNonQuery();
                        }
                    }

                    //插入myli_ct
                    if (liCellContents != null)
                    {
                        foreach (var content in liCellContents)
                        {
                            var sqlInsertLiCt = new SQLiteCommand(
                                "INSERT INTO [LiCellContent] ([Id],[CellContent]) VALUES(@p1,@p2);",
                                conn, trans);
                            sqlInsertLiCt.Parameters.Add(new SQLiteParameter("@p1", content.Id));
                            sqlInsertLiCt.Parameters.Add(new SQLiteParameter("@p2", content.CellContent));
                            sqlInsertLiCt.ExecuteNonQuery();
                        }
                    }

                    // The event is published only after Commit returns, so listeners see the new
                    // set. A failure before this point publishes nothing.
                    trans.Commit();
                    _eventPublisher.Publish(new ImportDataCompletedEvent());
                }
            }
        }

        /// <summary>
        /// Unlike ImportSetCommand, the Infos and Lies arrive ready-made on the command, each
        /// carrying its own content, so no source database or conversion is involved. It inserts
        /// the same tables in one transaction and publishes the same event after commit.
        /// </summary>
        public void Handle(ImportSetAndInfoCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var countCmd = new SQLiteCommand("SELECT COUNT(*) FROM [Set] WHERE [Code]=@code", conn);
                countCmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                // Same duplicate check as ImportSetCommand, but run on the connection that then
                // opens the transaction.
                if (countCmd.ExecuteScalarAs<int>() > 0)
                {
                    throw new BizException($"{command.Name}导入失败，请先卸载旧模板");
                }

                using (var trans = conn.BeginTransaction())
                {
                    //插入myset
                    var sqlInsert = new SQLiteCommand(
                        "INSERT INTO [Set] ([Code],[Name],[Version],[GetDateTime],[ProvinceId],[ProfessionId],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);",
                        conn, trans);
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p1", command.Code));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p3", command.Version));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p4", command.GetDateTime));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p5", command.ProvinceId));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p6", command.ProfessionId));
                    sqlInsert.Parameters.Add(new SQLiteParameter("@p7", command.SortNo));
                    sqlInsert.ExecuteNonQuery();
                    //插入myinfo
                    if (command.Infos != null)
                    {
                        foreach (var info in command.Infos)
                        {
                            var sqlInsertMyInfo = new SQLiteCommand(
                                "INSERT INTO [Info] ([Id],[ParentId],[OriginalId],[SetCode],[InfoUri],[Name],[InfoType],[FbfxId],[SortNo],[XiangInfoUri]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10);",
                                conn, trans);
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p1", info.Id));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p2", info.ParentId));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p3", info.OriginalId));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p4", info.SetCode));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p5", info.InfoUri));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p6", info.Name));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p7", Convert.ToInt32(info.InfoType)));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p8", info.FbfxId));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p9", info.SortNo));
                            sqlInsertMyInfo.Parameters.Add(new SQLiteParameter("@p10", info.XiangInfoUri));
                            // A failing Info insert is logged with that Info's Id and rethrown.
                            // The transaction is then rolled back and the caller still receives
                            // the exception.
                            try
                            {
                                sqlInsertMyInfo.ExecuteNonQuery();
                            }
                            catch (System.Exception ex)
                            {
                                _log.Error($"id:{info.Id}",ex);
                                throw;
                            }
                            //CellContent
                            var sqlInsertInfoCt = new SQLiteCommand(
                                "INSERT INTO [InfoCellContent] ([Id],[CellContent]) VALUES(@p1,@p2);",
                                conn, trans);
                            // Every Info gets a content row here, folders included, even when its
                            // CellContent is null.
                            sqlInsertInfoCt.Parameters.Add(new SQLiteParameter("@p1", info.Id));
                            sqlInsertInfoCt.Parameters.Add(new SQLiteParameter("@p2", info.CellContent));
                            sqlInsertInfoCt.ExecuteNonQuery();
                        }
                    }

                    //插入myli
                    if (command.Lies != null)
                    {
                        foreach (var li in command.Lies)
                        {
                            var sqlInsertLi = new SQLiteCommand(
                                "INSERT INTO [Li] ([Id],[InfoId],[Path],[FolderName],[Name],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);",
                                conn, trans);
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p1", li.Id));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p2", li.InfoId));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p3", li.Path));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p4", li.FolderName));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p5", li.Name));
                            sqlInsertLi.Parameters.Add(new SQLiteParameter("@p6", li.SortNo));
                            sqlInsertLi.ExecuteNonQuery();
                            //插入myli_ct
                            var sqlInsertLiCt = new SQLiteCommand(
                                "INSERT INTO [LiCellContent] ([Id],[CellContent]) VALUES(@p1,@p2);",
                                conn, trans);
                            // The content row reuses the Li's Id, which is the key
                            // GetLiCellContentCommand looks up.
                            sqlInsertLiCt.Parameters.Add(new SQLiteParameter("@p1", li.Id));
                            sqlInsertLiCt.Parameters.Add(new SQLiteParameter("@p2", li.CellContent));
                            sqlInsertLiCt.ExecuteNonQuery();
                        }
                    }

                    trans.Commit();
                    _eventPublisher.Publish(new ImportDataCompletedEvent());
                }
            }
        }

        #endregion

        /// <summary>
        /// Deletes a set together with its Infos, its Lies and the matching rows of both content
        /// tables. A Code that matches no Set returns without doing anything.
        /// </summary>
        public void Handle(RemoveSetCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var countCmd = new SQLiteCommand("SELECT COUNT(*) FROM [Set] WHERE [Code]=@code", conn);
                countCmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                if (countCmd.ExecuteScalarAs<int>() == 0)
                {
                    return;
                }

                // Infos are selected by SetCode alone, so nested Infos at every depth are
                // collected.
                var infoCmd = new SQLiteCommand("SELECT * FROM [Info] WHERE [SetCode]=@code", conn);
                infoCmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                List<Info> infos = infoCmd.GetList(m => MappingInfo(m));
                // A set that has no Info rows still goes through the transaction, so its Set row
                // is deleted.
                // Lies are collected before the transaction, while their Info rows still exist to
                // join through. Deleting the Infos first would make this query find nothing.
                var liCmd = new SQLiteCommand(
                        "SELECT a.* FROM [Li] a LEFT JOIN [Info] b ON a.[InfoId]=b.[Id] WHERE b.[SetCode]=@code",
                        conn);
                liCmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                // Because the WHERE tests b.[SetCode], rows where the join found no Info are
                // filtered out. Only Lies whose InfoId points at an Info of this set are deleted.
                List<Li> lies = liCmd.GetList(m => MappingLi(m));
                #region 事务

                // Inside the transaction, each Info's content is deleted before the Info, then
                // each Li's content before the Li, and the Set row last. A failure at any step
                // rolls all of it back.
                using (var trans = conn.BeginTransaction())
                {
                    foreach (var info in infos)
                    {
                        SQLiteCommand cmd2 = new SQLiteCommand(
                            "DELETE FROM [InfoCellContent] WHERE [Id]=@id", conn,
                            trans);
                        cmd2.Parameters.Add(new SQLiteParameter("@id", info.Id));
                        cmd2.ExecuteNonQuery();

                        cmd2 = new SQLiteCommand("DELETE FROM [Info] WHERE [Id]=@id", conn,
                            trans);
                        cmd2.Parameters.Add(new SQLiteParameter("@id", info.Id));
                        cmd2.ExecuteNonQuery();
                    }

                    foreach (var li in lies)
                    {
                        SQLiteCommand cmd2 = new SQLiteCommand(
                            "DELETE FROM [LiCellContent] WHERE [Id]=@id", conn,
                            trans);
                        cmd2.Parameters.Add(new SQLiteParameter("@id", li.Id));
                        cmd2.ExecuteNonQuery();

                        cmd2 = new SQLiteCommand("DELETE FROM [Li] WHERE [Id]=@id", conn,
                            trans);
                        cmd2.Parameters.Add(new SQLiteParameter("@id", li.Id));
                        cmd2.ExecuteNonQuery();
                    }

                    var deleteSetCmd = new SQLiteCommand("DELETE FROM [Set] WHERE [Code]=@code",
                        conn, trans);
                    deleteSetCmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                    deleteSetCmd.ExecuteNonQuery();

                    trans.Commit();
                }

                #endregion
            }
        }

        /// <summary>
        /// Changes only the SortNo of one Set. An unknown Code updates nothing and raises no error.
        /// </summary>
        public void Handle(UpdateSetSortNoCommand command)
        {
            using (SQLiteConnection conn = CreateConn())
            {
                var sql =
                    "UPDATE [Set] SET [SortNo]=@sortNo WHERE [Code]=@code";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@code", command.Code));
                cmd.Parameters.Add(new SQLiteParameter("@sortNo", command.SortNo));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 查询Info及其InfoCellContent 和 Li及其LiCellContent
        /// 因为这种查询方式比较特殊，所以放到数据表对应的CommandHandler的SpecialQueries目录
        /// </summary>
        /// <param name="command"></param>
        public void Handle(QueryInfosAndLiesCommand command)
        {
            // Rejects a null or empty SetCodes with ArgumentException before any connection is
            // opened.
            if (command.SetCodes == null || command.SetCodes.Length == 0)
                throw new ArgumentException($"{nameof(command.SetCodes)} is null or empty");
            using (SQLiteConnection conn = CreateConn())
            {
                // Builds one named placeholder per code, so the codes are bound as parameters
                // rather than written into the SQL text. For SetCodes {"A","B"}, setStr becomes
                // "@set0,@set1".
                var setNames = new string[command.SetCodes.Length];
                for (var i = 0; i < setNames.Length; i++)
                    setNames[i] = $"@set{i}";
                var setStr = string.Join(",", setNames);
                //Info
                {
                    // The content table's Id and CellContent are read under aliases so they cannot
                    // clash with the Info columns from a.*, which MappingInfo reads by name.
                    var idColumn = "_BId";
                    var contentColumn = "_BContent";
                    var sql =
                        $"SELECT a.*,b.[Id] AS {idColumn},b.[CellContent] AS {contentColumn} FROM [Info] a left join [InfoCellContent] b ON a.[Id]=b.[Id] where [SetCode] in ( {setStr})";
                    var cmd = new SQLiteCommand(sql, conn);
                    // The placeholders are bound in the same order as the codes. The Li query
                    // below rebinds the same names on its own command.
                    for (var i = 0; i < setNames.Length; i++)
                        cmd.Parameters.Add(new SQLiteParameter(setNames[i], command.SetCodes[i]));
                    var infos = new List<Info>();
                    var infoContents = new List<InfoCellContent>();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            infos.Add(MappingInfo(reader));
                            // The left join keeps Infos that have no content row. For those, the
                            // aliased Id is DBNull, so no content entry is made.
                            if (reader[idColumn] != DBNull.Value)
                            {
                                infoContents.Add(new InfoCellContent()
                                {
                                    Id = reader.GetString(idColumn),
                                    CellContent = reader.GetBytes(contentColumn)
                                });
                            }
                        }
                    }
                    // Pairs each Info with its blob through a linear Find by Id. An Info without
                    // content gets a null Item2.
                    command.ReturnInfos =
                        infos.Mapping(info => new NY.Common.Models.Tuple<Info, byte[]>()
                        {
                            Item1 = info,
                            Item2 = infoContents.Find(content => content.Id == info.Id)?.CellContent
                        });
                }
                //Li
                {
                    var idColumn = "_BId";
                    var contentColumn = "_BContent";
                    // Starts from Info so the set filter can apply. The b.[Id] IS NOT NULL
                    // condition drops Infos that have no Li, which the left join would otherwise
                    // return with all-null Li columns.
                    var sql = $"SELECT b.*,c.[Id] AS {idColumn},c.[CellContent] AS {contentColumn} FROM  [Info] a LEFT JOIN [Li] b ON a.[Id]=b.[InfoId] LEFT JOIN [LiCellContent] c ON b.[Id]=c.[Id] WHERE a.[SetCode] in ( {setStr}) and b.[Id] IS NOT NULL";
                    var cmd = new SQLiteCommand(sql, conn);
                    for (var i = 0; i < setNames.Length; i++)
                        cmd.Parameters.Add(new SQLiteParameter(setNames[i], command.SetCodes[i]));
                    var lies = new List<Li>();
                    var liContents = new List<LiCellContent>();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lies.Add(MappingLi(reader));
                            // A Li without a LiCellContent row has a DBNull aliased Id and gets no
                            // content entry, so its Item2 ends up null below.
                            if (reader[idColumn] != DBNull.Value)
                            {
                                liContents.Add(new LiCellContent()
                                {
                                    Id = reader.GetString(idColumn),
                                    CellContent = reader.GetBytes(contentColumn)
                                });
                            }
                        }
                    }
                    command.ReturnLies =
                        lies.Mapping(li => new NY.Common.Models.Tuple<Li, byte[]>()
                        {
                            Item1 = li,
                            Item2 = liContents.Find(content => content.Id == li.Id)?.CellContent
                        });
                }
            }
        }

        #region

        /// <summary>
        /// Converts rows of the source [Templet] table into the target's Info and Li rows. It
        /// normalises each type, gives every row a new Guid in place of its source id, and builds
        /// each InfoUri from the chain of names.
        /// </summary>
        private class ImportPaths
        {
            /// <summary>
            /// Text fields are trimmed, and a null stays null. FenXiangId is read with
            /// GetStringIfExists, so a source table without that column still maps.
            /// </summary>
            public static temp MappingTemp(IDataReader reader)
            {
                return new temp()
                {
                    id = reader.GetString("id"),
                    content = reader.GetBytes("content"),
                    name = reader.GetString("name")?.Trim(),
                    type = reader.GetString("type")?.Trim(),
                    no = reader.GetString("no")?.Trim(),
                    parentid = reader.GetString("parentid")?.Trim(),
                    jianBu = reader.GetString("jianBu")?.Trim(),
                    jianNo = reader.GetString("jianNo")?.Trim(),
                    FenXiangId = reader.GetStringIfExists("FenXiangId")?.Trim()
                };
            }

            /// <summary>
            /// Accepts either a type name in any letter case or its number as text. "other"/"7",
            /// anything unrecognised, and null all become Shi. There is no "3" case because
            /// ReTurnData handles "li"/"3" before calling this, but a root row typed "li" still
            /// reaches here and becomes Shi.
            /// </summary>
            private static InfoType TurnInfoType(string str)
            {
                switch (str?.ToLower())
                {
                    case "folder":
                    case "0":
                        return InfoType.Folder;
                    case "jian":
                    case "1":
                        return InfoType.Jian;
                    case "shi":
                    case "2":
                        return InfoType.Shi;
                    case "bu":
                    case "4":
                        return InfoType.Bu;
                    case "zi":
                    case "5":
                        return InfoType.Zi;
                    case "xiang":
                    case "6":
                        return InfoType.Xiang;
                    case "other":
                    case "7":
                        return InfoType.Shi;

                    case "zlkz":
                    case "8":
                        return InfoType.Zlkz;
                    case "aqgn":
                    case "9":
                        return InfoType.Aqgn;
                    case "ggys":
                    case "10":
                        return InfoType.Ggys;
                }
                return InfoType.Shi;
            }

            private static void ReTurnData(
                string parentId, string parentNewId, string parentUri, string parentName, InfoType parentInfoType,
                string parentParentNewId, InfoType? parentParentInfoType,
                string setCode,
                List<temp> temps, SystemXiangUriQuery systemXiangUriQuery,
                ref List<Info> infos, ref List<InfoCellContent> infoCellContents,
                ref List<Li> lies, ref List<LiCellContent> liCellContents)
            {
                // Children are matched by source parentid against source id, not by the new Guids.
                // Each level rescans the whole list.
                var currentTemps = temps.FindAll(m => m.parentid == parentId);
                foreach (var temp in currentTemps)
                {
                    // Every node gets a fresh Guid. Infos keep the source id in OriginalId, which
                    // is what GetXiangUri later matches on for the system set.
                    var newId = Guid.NewGuid().ToString();
                    // A missing or non-numeric no becomes sort number 0.
                    var sortNo = ConvertUtils.IntParse(temp.no, 0);
                    switch (temp.type?.ToLower())
                    {
                        case "li":
                        case "3":
                        {
                            string infoId;
                            string folderName;
                            string pathName;
                            // A Li never becomes an Info. It attaches to its parent when that
                            // parent is not a folder. Under a folder it attaches to the folder's
                            // parent and records the folder's name. For example, Li "x" under
                            // folder "F" under Shi S gets InfoId S, FolderName "F" and Path "F/x".
                            if (parentInfoType != InfoType.Folder)
                            {
                                infoId = parentNewId;
                                folderName = null;
                                pathName = temp.name;
                            }
                            else
                            {
                                if (parentParentInfoType.HasValue && parentParentInfoType.Value != InfoType.Folder)
                                {
                                    infoId = parentParentNewId;
                                    folderName = parentName;
                                    pathName = $"{parentName}/{temp.name}";
                                }
                                else
                                {
                                    // A Li whose folder is a root, or whose folder sits inside
                                    // another folder, has no Info to attach to. It is skipped
                                    // together with its content.
                                    infoId = null;
                                    folderName = null;
                                    pathName = null;
                                }
                            }
                            if (!String.IsNullOrEmpty(infoId))
                            {
                                lies.Add(new Li()
                                {
                                    Id = newId,
                                    InfoId = infoId,
                                    Path = pathName,
                                    FolderName = folderName,
                                    Name = temp.name,
                                    SortNo = sortNo
                                });
                                // The content row takes the Li's new Id, which matches what the
                                // insert loops and GetLiCellContentCommand expect.
                                liCellContents.Add(new LiCellContent()
                                {
                                    Id = newId,
                                    CellContent = temp.content
                                });
                            }
                            else
                            {
                                //无父节
                            }
                        }
                            // This branch does not recurse, so any rows listed under a Li are
                            // never visited.
                            break;
                        default:
                        {
                            // Every row that is not a Li becomes an Info, folders included. Its
                            // uri appends its name to the parent's uri, so root "setA:R" with
                            // child "C" gives "setA:R/C".
                            var infoType = TurnInfoType(temp.type);
                            var newUri = $"{parentUri}/{temp.name}";
                            // XiangInfoUri is looked up only for a Jian that has a FenXiangId.
                            // Otherwise it is an empty string, and a lookup that finds nothing
                            // also yields an empty string.
                            infos.Add(new Info()
                            {
                                Id = newId,
                                FbfxId = temp.jianNo,
                                Name = temp.name,
                                ParentId = parentNewId,
                                OriginalId = temp.id,
                                SortNo = sortNo,
                                SetCode = setCode,
                                XiangInfoUri = infoType == InfoType.Jian && !String.IsNullOrEmpty(temp.FenXiangId)
                                    ? systemXiangUriQuery.GetXiangUri(temp.FenXiangId)
                                    : String.Empty,
                                InfoUri = newUri,
                                InfoType = infoType
                            });
                            // Folders get no content row. Every other Info gets one, even when the
                            // source content is null.
                            if (infoType != InfoType.Folder)
                            {
                                infoCellContents.Add(new InfoCellContent()
                                {
                                    Id = newId,
                                    CellContent = temp.content
                                });
                            }
                            // Recurses depth-first with this node as the parent and the current
                            // parent as the grandparent. That is what lets a Li inside a folder
                            // reach the Info above the folder.
                            ReTurnData(temp.id,
                                newId, newUri, temp.name, infoType, parentNewId, parentInfoType, setCode, temps, systemXiangUriQuery,
                                ref infos, ref infoCellContents, ref lies, ref liCellContents);
                        }
                            break;
                    }
                }
            }

            /// <summary>
            /// Roots are source rows whose parentid is null or empty. Each becomes an Info with an
            /// empty ParentId and a uri of the form "code:name", and ReTurnData then builds its
            /// subtree into the same four lists.
            /// </summary>
            public static void TurnData(string setCode, List<temp> temps, SystemXiangUriQuery systemXiangUriQuery,
                out List<Info> infos, out List<InfoCellContent> infoCellContents,
                out List<Li> lies, out List<LiCellContent> liCellContents)
            {
                infos = new List<Info>();
                infoCellContents = new List<InfoCellContent>();
                lies = new List<Li>();
                liCellContents = new List<LiCellContent>();
                var roots = temps.FindAll(m => String.IsNullOrEmpty(m.parentid));
                foreach (var temp in roots)
                {
                    var newId = Guid.NewGuid().ToString();
                    var sortNo = ConvertUtils.IntParse(temp.no, 0);
                    var infoType = TurnInfoType(temp.type);
                    var newUri = $"{setCode}:{temp.name}";
                    infos.Add(new Info()
                    {
                        Id = newId,
                        ParentId = string.Empty,
                        OriginalId = temp.id,
                        FbfxId = temp.jianNo,
                        Name = temp.name,
                        SortNo = sortNo,
                        SetCode = setCode,
                        InfoType = infoType,
                        InfoUri = newUri,
                        XiangInfoUri = infoType == InfoType.Jian && !String.IsNullOrEmpty(temp.FenXiangId)
                            ? systemXiangUriQuery.GetXiangUri(temp.FenXiangId)
                            : string.Empty
                    });
                    if (infoType != InfoType.Folder)
                    {
                        infoCellContents.Add(new InfoCellContent()
                        {
                            Id = newId,
                            CellContent = temp.content
                        });
                    }
                    // The grandparent arguments are null, so a Li inside a root folder has nowhere
                    // to attach and is dropped.
                    ReTurnData(temp.id,
                        newId, newUri, temp.name, infoType, null, null, setCode, temps, systemXiangUriQuery,
                        ref infos, ref infoCellContents, ref lies, ref liCellContents);
                }
                //清楚空目录
                var infoFolders = infos.FindAll(m => m.InfoType == InfoType.Folder);
                // Removes folder Infos that no Info names as ParentId. Lies never point at
                // folders, so they do not count. This is a single pass in insertion order: if
                // folder A holds only an empty folder B, A is checked first while B still exists,
                // so A stays and then B is removed.
                foreach (var folderInfo in infoFolders)
                {
                    if (!infos.Exists(m => m.ParentId == folderInfo.Id))
                    {
                        infos.Remove(folderInfo);
                    }
                }
            }

            /// <summary>
            /// One raw source row. Every field is text except content, the blob copied into the
            /// cell-content tables.
            /// </summary>
            public class temp
            {
                public string id { get; set; }

                public byte[] content { get; set; }
                public string name { get; set; }
                public string type { get; set; }
                public string no { get; set; }
                public string parentid { get; set; }
                public string jianBu { get; set; }
                public string jianNo { get; set; }
                public string FenXiangId { get; set; }
            }

            /// <summary>
            /// Resolves a source id to the InfoUri of the matching Info in the target's
            /// SYSTEM_TEMPLATE set, caching results per instance. ImportSetCommand creates a new
            /// instance for each import, so the cache lasts for that import only.
            /// </summary>
            public class SystemXiangUriQuery
            {
                private string _dbPath;
                private string _dbPassword;
                private Dictionary<string, string> _cache;

                public SystemXiangUriQuery(string dbPath, string dbPassword)
                {
                    _dbPath = dbPath;
                    _dbPassword = dbPassword;
                    _cache = new Dictionary<string, string>();
                }

                /// <summary>
                /// 获取系统享模板的Uri
                /// </summary>
                /// <param name="xiangId"></param>
                /// <returns></returns>
                public string GetXiangUri(string xiangId)
                {
                    if (String.IsNullOrEmpty(xiangId))
                    {
                        return null;
                    }
                    // Hits and misses are both cached. A miss is stored as an empty string, so an
                    // id with no match is queried only once.
                    if (_cache.ContainsKey(xiangId))
                        return _cache[xiangId];

                    // Each uncached lookup opens its own connection to the target database.
                    // TurnData finishes before the import transaction is opened, so these reads do
                    // not overlap the inserts.
                    using (var conn = DbUtils2.OpenConn(_dbPath, _dbPassword))
                    {
                        //获取享的TempletUri
                        var sql =
                            "SELECT [InfoUri] FROM Info where [SetCode]='SYSTEM_TEMPLATE' AND [OriginalId]=@id LIMIT 0,1";
                        var cmd = new SQLiteCommand(sql, conn);
                        cmd.Parameters.Add(new SQLiteParameter("@id", xiangId));
                        // A null result becomes an empty string before it is cached and returned.
                        var val = cmd.ExecuteScalarAs<string>() ?? string.Empty;
                        _cache.Add(xiangId, val);
                        return val;
                    }
                }
            }
        }

        #endregion
    }
}
