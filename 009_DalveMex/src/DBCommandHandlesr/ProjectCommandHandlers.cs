/*
 * Serves command-bus requests against per-project SQLite files and writes each result back onto
 * the command object. Nearly every handler opens a fresh connection for the command's DbPath
 * through CreateConn, or through CreateOldConn during version checks and the upgrade. It then runs
 * parameterized SQL on the info, infoCellContent, infoRelation, subInfo, subInfoCellContent and
 * tagValue tables. The two passwords stored by SetParameter are static and shared by all
 * instances. The per-path forbid map filled by the ApplyProjectFileForbidCommand handler belongs
 * to the instance and makes both connection helpers throw until the entry expires. SetParameter
 * has to run before any handler opens a file, because the helpers pass the stored password
 * straight to DbUtils2.OpenConn. The version-0 upgrade reads the legacy path and baseInfoItem
 * tables, turns the path tree into Info and SubInfo rows through the nested Upgrades helper, and
 * then re-keys the file with the current password.
 */
using NY.Common.Bus;
using WELMEREL.Contract.Commands.Projects;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.Relations;
using WELMEREL.Contract.Commands.Projects.SubInfos;
using WELMEREL.Contract.Commands.Projects.TagValues;
using WELMEREL.Contract.Entities.Projects;
using WELMEREL.Contract.Commands.Projects.Specials;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DalveMex.DBCommandHandlesr.Utils;
using NY.Common.DB;
using NY.Common.Utils;
using System.IO;
using NY.Common.Determines;
using NY.Common.Exceptions;
using System.Text;

namespace DalveMex.DBCommandHandlesr
{
    /// <summary>
    /// One instance answers every listed command type. No handler keeps a connection between calls,
    /// so the only state carried from one Handle call to the next is the forbid map and the static
    /// passwords.
    /// </summary>
    public class ProjectCommandHandlers : ICommandHandler<DbUpgrade1Command>, ICommandHandler<GetDbVersionCommand>, ICommandHandler<GetInfoCellContentCommand>, ICommandHandler<GetInfoCellContentsCommand>, ICommandHandler<GetSubInfoCommand>, ICommandHandler<GetSubInfoCellContentCommand>, ICommandHandler<GetTagValueCommand>, ICommandHandler<QueryInfoRelationsCommand>, ICommandHandler<QueryInfoRelationsByBeRelationInfoCommand>, ICommandHandler<QueryInfosCommand>, ICommandHandler<QueryInfosByParentCommand>, ICommandHandler<QuerySubInfosByInfoCommand>, ICommandHandler<QuerySubInfosCommand>, ICommandHandler<QueryTagValuesCommand>, ICommandHandler<QueryDeletedInfosCommand>, ICommandHandler<QueryDeletedSubInfosCommand>, ICommandHandler<GetProvinceProfessionCommand>, ICommandHandler<SetProvinceProfessionCommand>, ICommandHandler<AddInfoCommand>, ICommandHandler<DeleteInfoCommand>, ICommandHandler<UpdateInfoCellContentCommand>, ICommandHandler<UpdateInfoParentCommand>, ICommandHandler<UpdateInfoPropertyCommand>, ICommandHandler<UpdateInfoSortNoCommand>, ICommandHandler<UpdateInfosSortNoCommand>, ICommandHandler<UpdateInfoDeleteStatusCommand>, ICommandHandler<UpdateNameCommand>, ICommandHandler<AddRelationCommand>, ICommandHandler<AddSubInfoCommand>, ICommandHandler<DeleteSubInfoCommand>, ICommandHandler<UpdateSubInfoCellContentCommand>, ICommandHandler<UpdateSubInfoNameCommand>, ICommandHandler<UpdateSubInfoSortNoCommand>, ICommandHandler<UpdateSubInfoDeleteStatusCommand>, ICommandHandler<SetTagValueCommand>, ICommandHandler<SetTagValuesCommand>, ICommandHandler<BatchUpdateInfoAndAddSubInfoCommand>, ICommandHandler<ApplyProjectFileForbidCommand>
    {

        #region fields
        // Password for files already at the current layout. It is static, so a SetParameter call
        // through any instance changes it for all of them. CreateConn and the final ChangePassword
        // of the upgrade both read it.
        private static string _dbPassword;
        // Password for files still at version 0. It is read only by CreateOldConn, which the
        // upgrade and the GetDbVersion fallback use.
        private static string _oldDbPassword;

        // Maps a lower-cased file path to the moment until which opening that file is refused.
        // Both the writer and the readers lower-case the path first, so "D:\P.db" and "d:\p.db"
        // share one entry. An entry whose time has passed is never removed; it simply stops
        // blocking. The map is per instance, so a forbid applied through one instance does not
        // affect another.
        private Dictionary<string, System.DateTime> _dbFileForbidAndExpirations = new Dictionary<string, DateTime>();//< 文件路径.小写，过期时间>

        // Field names under which DbBaseInfoUtils stores the province and profession ids as text.
        // GetProvinceProfession parses them back to int and SetProvinceProfession writes them from
        // int?.
        private const string PROVINCE_ID = "ProvinceId";
        private const string PROFESSION_ID = "ProfessionId";
        #endregion



        #region ctor.
        #endregion

        #region properties.
        // Stores both passwords for every later connection. A later call overwrites the earlier
        // values. It must run before any handler, otherwise OpenConn receives whatever the static
        // fields hold.
        public static void SetParameter(string dbPassword, string oldDbPassword)
        {
            _dbPassword = dbPassword;
            _oldDbPassword = oldDbPassword;
        }
        #endregion

        #region methods.
        // Checks the forbid map and then opens the file with the current password. Example: with
        // an expiry of 10:00, a call at 09:59 or exactly 10:00 throws a plain Exception, and a
        // call at 10:01 opens normally.
        private SQLiteConnection CreateConn(string dbPath)
        {
            // Lower-casing matches the key form stored by the ApplyProjectFileForbidCommand
            // handler, so the lookup ignores case. The unaltered dbPath, not this copy, is what
            // OpenConn receives.
            var _dbFilePath = dbPath.ToLower();
            if (_dbFileForbidAndExpirations.ContainsKey(_dbFilePath))
            {
                // The comparison is <=, so the expiry instant itself still counts as forbidden.
                if (DateTime.Now <= _dbFileForbidAndExpirations[_dbFilePath])
                {
                    // This is a plain Exception, not a SQLiteException, so the GetDbVersion
                    // fallback does not catch it and callers see it directly.
                    throw new Exception($"file'{_dbFilePath}'is in forbid time");
                }
            }

            return DbUtils2.OpenConn(dbPath, _dbPassword);
        }

        // Applies the same forbid check as CreateConn but opens with the old password. Only the
        // version-0 upgrade and the GetDbVersion retry path call it.
        private SQLiteConnection CreateOldConn(string dbPath)
        {
            var _dbFilePath = dbPath.ToLower();
            if (_dbFileForbidAndExpirations.ContainsKey(_dbFilePath))
            {
                if (DateTime.Now <= _dbFileForbidAndExpirations[_dbFilePath])
                {
                    throw new Exception($"file'{_dbFilePath}'is in forbid time");
                }
            }

            return DbUtils2.OpenConn(dbPath, _oldDbPassword);
        }

        // Builds an Info from the reader's current row. InfoType is stored as an integer and
        // turned back into the enum through Parse<InfoType>, mirroring the Convert.ToInt32 used on
        // every write. DeleteDateTime is read as nullable because the column allows NULL and rows
        // inserted by AddInfo or the upgrade never set it.
        private Info MappingInfo(IDataReader reader)
        {
            return new Info()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                FbfxId = DbUtils.GetReaderString(reader, "FbfxId"),
                InfoType = DbUtils.GetReaderInt2(reader, "InfoType").Parse<InfoType>(),
                MbUri = DbUtils.GetReaderString(reader, "MbUri"),
                SortNo = DbUtils.GetReaderInt2(reader, "SortNo"),
                Deleted = reader.GetBoolean("Deleted"),
                DeleteDateTime = reader.GetDateTimeNullable("DeleteDateTime"),
            };
        }

        // Cell content lives in its own table, keyed by the same Id as its Info row, so this
        // mapping only pairs that Id with the raw blob.
        private InfoCellContent MappingInfoCellContent(IDataReader reader)
        {
            return new InfoCellContent()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                CellContent = DbUtils.GetReaderBytes(reader, "CellContent")
            };
        }

        // Unlike the other mappers, this one reads through the reader extension helpers.
        // DateDiffer is nullable to match its column, while SortNo is NOT NULL in the schema.
        private InfoRelation MappingInfoRelation(IDataReader reader)
        {
            return new InfoRelation()
            {
                Id = reader.GetString("Id"),
                InfoId = reader.GetString("InfoId"),
                RelationInfoId = reader.GetString("RelationInfoId"),
                DateDiffer = reader.GetInt2Nullable("DateDiffer"),
                SortNo = reader.GetInt2("SortNo")
            };
        }

        // Maps a SubInfo row with the same conventions as MappingInfo: the enum comes from an
        // integer column, and the nullable DeleteDateTime is NULL until a delete-status update
        // sets it. FilePath is filled during the upgrade only for multimedia entries and is an
        // empty string otherwise.
        private SubInfo MappingSubInfo(IDataReader reader)
        {
            return new SubInfo()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                FilePath = DbUtils.GetReaderString(reader, "FilePath"),
                InfoId = DbUtils.GetReaderString(reader, "InfoId"),
                SubInfoType = DbUtils.GetReaderInt2(reader, "SubInfoType").Parse<SubInfoType>(),
                Name = DbUtils.GetReaderString(reader, "Name"),
                SortNo = DbUtils.GetReaderInt2(reader, "SortNo"),
                Deleted = reader.GetBoolean("Deleted"),
                DeleteDateTime = reader.GetDateTimeNullable("DeleteDateTime"),
            };
        }

        // Same Id-plus-blob pairing as MappingInfoCellContent, but for the subInfoCellContent
        // table.
        private SubInfoCellContent MappingSubInfoCellContent(IDataReader reader)
        {
            return new SubInfoCellContent()
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                CellContent = DbUtils.GetReaderBytes(reader, "CellContent")
            };
        }

        // A tag row is just a key and a text value. The key is the TagId primary key, which has
        // NOCASE collation.
        private TagValue MappingTagValue(IDataReader reader)
        {
            return new TagValue()
            {
                TagId = DbUtils.GetReaderString(reader, "TagId"),
                Content = DbUtils.GetReaderString(reader, "Content")
            };
        }

        #endregion


        #region  ICommandHandler<DbUpgrade1Command> 成员

        // Steps, in order: reject any file whose version is not 0; make the media folder beside
        // the file; inside one transaction create the new tables, copy the converted path tree,
        // merge baseInfoItem rows into tagValue, empty path and set version 1; commit; finally
        // re-key the file with the current password. An exception before Commit disposes the
        // transaction uncommitted, so the schema and data writes roll back. The folder creation
        // and file copies are outside the transaction and stay done. ChangePassword runs only
        // after the commit succeeds.
        public void Handle(DbUpgrade1Command command)
        {
            #region 处理数据 处理全景视频文件. 将所有的视频文件重新分配到当前文件夹下.
            using (var oldConn = this.CreateOldConn(command.DbPath))
            {
                #region 判断旧版本，如果版本不为0，则抛出异常，异常内容是，当前下版本的数据不是0
                {
                    // Only a version-0 file can be upgraded. Any other version throws a
                    // BizException before anything on disk or in the database changes.
                    if (DbBaseInfoUtils.GetDbVersion(oldConn) != 0)
                    {
                        throw new BizException("当前版本号不对");
                    }
                }
                #endregion

                #region 检查是否具备全景视频文件夹，如果不存在，则创建它
                // The folder is named after the database file without its extension. Example:
                // DbPath D:\p\proj.db gives D:\p\proj. Multimedia files found during the
                // conversion are copied into it further down.
                var panoramaFolderPath = Path.Combine(Path.GetDirectoryName(command.DbPath), Path.GetFileNameWithoutExtension(command.DbPath));
                if (!Directory.Exists(panoramaFolderPath))
                {
                    Directory.CreateDirectory(panoramaFolderPath);
                }
                #endregion

                // Every DDL statement, data copy, delete and the version update below share this
                // transaction, so the file moves from version 0 to 1 in a single step.
                using (var tran = oldConn.BeginTransaction())
                {
                    #region 创建当前数据库结构，并且赋予0版数据

                    //创建基础表.Info,InfoCellContent,InfoRelation,SubInfo,SubInfoCellContent,TagValue,
                    var sql = new StringBuilder();
                    // Text id columns use COLLATE NOCASE, so equality lookups on Id, ParentId,
                    // InfoId and TagId ignore case in every later handler. The INSERTs below name
                    // tables as Info and SubInfo; SQLite table names are case-insensitive, so
                    // these resolve to the info and subInfo tables created here.
                    sql.Append(@"
CREATE TABLE [info] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [ParentId] NVARCHAR(50) COLLATE NOCASE, 
  [Name] NVARCHAR COLLATE NOCASE, 
  [InfoType] INTEGER NOT NULL, 
  [FbfxId] NVARCHAR(50) COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  [MbUri] NVARCHAR COLLATE NOCASE, 
  [Deleted] BOOLEAN NOT NULL, 
  [DeleteDateTime] DATETIME, 
  CONSTRAINT [sqlite_autoindex_info_1] PRIMARY KEY ([Id]));

CREATE INDEX [IX_info_Parent] ON [info] ([ParentId]);
");
                    sql.Append(@"
CREATE TABLE [infoCellContent] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
");
                    sql.Append(@"
CREATE TABLE [infoRelation] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [RelationInfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [DateDiffer] INTEGER, 
  [SortNo] INTEGER NOT NULL, 
  CONSTRAINT [sqlite_autoindex_infoRelation_1] PRIMARY KEY ([Id]));
");
                    sql.Append(@"
CREATE INDEX [ix_infoRelation_RelationInfoId] ON [infoRelation] ([RelationInfoId]);
");
                    sql.Append(@"
CREATE INDEX [ix_infoRelation_InfoId] ON [infoRelation] ([InfoId]);
");
                    sql.Append(@"
CREATE TABLE [subInfo] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [SubInfoType] INTEGER NOT NULL, 
  [Name] NVARCHAR COLLATE NOCASE, 
  [FilePath] NVARCHAR COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  [Deleted] BOOLEAN NOT NULL, 
  [DeleteDateTime] DATETIME, 
  CONSTRAINT [sqlite_autoindex_subInfo_1] PRIMARY KEY ([Id]));

CREATE INDEX [IX_subInfo_InfoId] ON [subInfo] ([InfoId]);
");
                    sql.Append(@"
CREATE TABLE [subInfoCellContent] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
");
                    sql.Append(@"
CREATE TABLE [tagValue] (
  [TagId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Content] NVARCHAR COLLATE NOCASE, 
  CONSTRAINT [sqlite_autoindex_tagValue_1] PRIMARY KEY ([TagId]));
");
                    sql.Append(@"
CREATE TABLE [fbfxPart] (
  [FbfxId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Content] NVARCHAR COLLATE NOCASE, 
  CONSTRAINT [] PRIMARY KEY ([FbfxId]));
");

                    // The whole script is sent as one command text containing several statements,
                    // all executed under the same transaction.
                    new SQLiteCommand(sql.ToString(), oldConn, tran).ExecuteNonQuery();
                    #endregion

                    #region 拿老数据
                    //处理path
                    var pathList = DbUtils2.GetList(new SQLiteCommand(@"SELECT * FROM path", oldConn), m => Upgrades.MappingPath(m));
                    // A null result from GetList is treated as "no legacy rows". The conversion,
                    // the four insert loops and the file copies run only when rows came back.
                    if (pathList != null)
                    {
                        List<Info> infos;
                        List<InfoCellContent> infoCellContents;
                        List<SubInfo> subInfos;
                        List<SubInfoCellContent> subInfoCellContents;
                        // TurnData walks the legacy tree from its roots and gives each converted
                        // node a new Guid id. The new rows therefore keep none of the legacy ids,
                        // and infos and subInfos are linked only through these fresh ids.
                        Upgrades.TurnData(pathList, out infos, out infoCellContents, out subInfos, out subInfoCellContents);
                        // The column list has no DeleteDateTime, so that column stays NULL for
                        // every migrated row. Deleted takes whatever the converted Info carries,
                        // and TurnData never assigns it.
                        foreach (var item in infos)
                        {
                            var sqlInfo = "INSERT INTO [Info] (Id,ParentId,Name,InfoType,FbfxId,SortNo,MbUri,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
                            var cmdInfo = new SQLiteCommand(sqlInfo, oldConn, tran);
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p1", item.Id));
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p2", item.ParentId));
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p3", item.Name));
                            // Enums are written as integers to match the INTEGER column and the
                            // Parse<InfoType> call in MappingInfo.
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(item.InfoType)));
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p5", item.FbfxId));
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p6", item.SortNo));
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p7", item.MbUri));
                            cmdInfo.Parameters.Add(new SQLiteParameter("@p8", item.Deleted));
                            cmdInfo.ExecuteNonQuery();
                        }

                        // Each content row reuses the Id of the Info it was generated with, which
                        // is what GetInfoCellContent and DeleteInfo rely on to pair them.
                        foreach (var item in infoCellContents)
                        {
                            var sqlInfoCellContent = "INSERT INTO [InfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                            var cmdInfoCellContent = new SQLiteCommand(sqlInfoCellContent, oldConn, tran);

                            cmdInfoCellContent.Parameters.Add(new SQLiteParameter("@p21", item.Id));
                            cmdInfoCellContent.Parameters.Add(new SQLiteParameter("@p22", item.CellContent));
                            cmdInfoCellContent.ExecuteNonQuery();
                        }

                        // SubInfo rows take their InfoId from the conversion. For a SubInfo nested
                        // under another file or yuan node, that InfoId is the parent SubInfo's new
                        // id, not an Info id.
                        foreach (var item in subInfos)
                        {
                            var sqlSubInfo = "INSERT INTO [SubInfo] (Id,InfoId,Name,SubInfoType,FilePath,SortNo,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7)";
                            var cmdSubInfo = new SQLiteCommand(sqlSubInfo, oldConn, tran);
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p1", item.Id));
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p2", item.InfoId));
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p3", item.Name));
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(item.SubInfoType)));
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p5", item.FilePath));
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p6", item.SortNo));
                            cmdSubInfo.Parameters.Add(new SQLiteParameter("@p7", item.Deleted));
                            cmdSubInfo.ExecuteNonQuery();
                        }
                        foreach (var item in subInfoCellContents)
                        {
                            var sqlSubInfoCellContent = "INSERT INTO [SubInfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";
                            var cmdSubInfoCellContent = new SQLiteCommand(sqlSubInfoCellContent, oldConn, tran);
                            cmdSubInfoCellContent.Parameters.Add(new SQLiteParameter("@p21", item.Id));
                            cmdSubInfoCellContent.Parameters.Add(new SQLiteParameter("@p22", item.CellContent));
                            cmdSubInfoCellContent.ExecuteNonQuery();
                        }

                        #region [TsyMoudle]处理图片问题 
                        // Only MultimediaFile entries with a non-empty path refer to files on
                        // disk. Each file is looked up relative to command.UserDataFolder and
                        // copied to the same relative path under the new folder. A missing source
                        // file is skipped silently and the SubInfo row is still kept.
                        foreach (var item in subInfos.FindAll(m => m.SubInfoType == SubInfoType.MultimediaFile && !string.IsNullOrEmpty(m.FilePath)))
                        {
                            var srcFile = Path.Combine(command.UserDataFolder, item.FilePath);
                            var desFile = Path.Combine(panoramaFolderPath, item.FilePath);

                            if (File.Exists(srcFile))
                            {
                                IOUtils.CopyFile(srcFile, desFile, true);
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region 合并基础信息项，写入TagValue
                    // Legacy baseInfoItem rows are grouped by PNote. Each group becomes one
                    // TagValue whose TagId is the PNote and whose Content joins the PContent
                    // values with CRLF in read order. Example: rows (A, "x") and (A, "y") give
                    // TagId A with Content "x\r\ny".
                    var baseInfoItemDic = new Dictionary<string, string>();

                    var baseInfoItemList = DbUtils2.GetList(new SQLiteCommand(@"SELECT * FROM baseInfoItem", oldConn), m => Upgrades.MappingBaseInfoItem(m));
                    if (baseInfoItemList != null)
                    {
                        foreach (var item in baseInfoItemList)
                        {
                            if (!baseInfoItemDic.ContainsKey(item.PNote))
                            {
                                baseInfoItemDic.Add(item.PNote, item.PContent);
                            }
                            else
                            {
                                baseInfoItemDic[item.PNote] = baseInfoItemDic[item.PNote] + "\r\n" + item.PContent;
                            }
                        }
                    }
                    // An empty dictionary writes no tag rows, so a file without baseInfoItem rows
                    // upgrades with an empty tagValue table.
                    if (baseInfoItemDic.Count > 0)
                    {
                        foreach (var item in baseInfoItemDic)
                        {
                            var sq = "INSERT INTO [TagValue] (TagId,Content) VALUES(@p1,@p2)";
                            var cm = new SQLiteCommand(sq, oldConn, tran);
                            cm.Parameters.Add(new SQLiteParameter("@p1", item.Key));
                            cm.Parameters.Add(new SQLiteParameter("@p2", item.Value));
                            cm.ExecuteNonQuery();
                        }
                    }
                    #endregion

                    #region 清空老表数据
                    // Only the rows of path are removed. The path and baseInfoItem tables
                    // themselves stay in the file. The delete runs after the copies and inside the
                    // same transaction, so a failed upgrade leaves the legacy rows in place.
                    var dropOldTableSql = new StringBuilder();
                    dropOldTableSql.Append(@"DELETE FROM [path]");
                    new SQLiteCommand(dropOldTableSql.ToString(), oldConn, tran).ExecuteNonQuery();
                    #endregion

                    //设置当前版本
                    DbBaseInfoUtils.SetDbVersions(oldConn, 1, tran);

                    // Nothing written since BeginTransaction is durable until this point. Leaving
                    // the using block without reaching it rolls everything back.
                    tran.Commit();
                }
                // After re-keying, later CreateConn calls with the current password can open the
                // file. GetDbVersion then succeeds on its first attempt instead of falling back to
                // the old password.
                oldConn.ChangePassword(_dbPassword);
            }

            #endregion
        }

        #endregion

        #region ICommandHandler<GetDbVersionCommand> 成员
        // Tries the current password first. A SQLiteException, such as a failed open of a file
        // still keyed with the old password, triggers a second attempt through CreateOldConn. If
        // that second attempt also fails, its exception propagates. The forbid exception is not a
        // SQLiteException and is never retried.
        public void Handle(GetDbVersionCommand command)
        {
            #region  获取版本号. 新密码打不开时用旧密码读取
            try
            {
                using (var conn = CreateConn(command.DbPath))
                {
                    command.ReturnValue = DbBaseInfoUtils.GetDbVersion(conn);
                    // Returning inside the using block still disposes the connection, and it skips
                    // the catch path on success.
                    return;
                }
            }
            catch (SQLiteException)
            {
                /* 当前版本不正确. 有可能是当前老的版本. */
                using (var conn = this.CreateOldConn(command.DbPath))
                {
                    command.ReturnValue = DbBaseInfoUtils.GetDbVersion(conn);
                }
            }
            #endregion
        }
        #endregion

        #region ICommandHandler<GetInfoCellContentCommand> 成员

        // Looks up one content row by Id. When GetSigle yields null, the null-conditional makes
        // ReturnContent null instead of throwing, so callers must treat null as "no content".
        public void Handle(GetInfoCellContentCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM InfoCellContent where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnContent = DbUtils2.GetSigle(cmd, m => MappingInfoCellContent(m))?.CellContent;
            }
        }

        #endregion

        #region ICommandHanler<GetInfoCellContentsCommand> 成员

        // Loads every content row into a dictionary keyed by Id. Ids are unique under the NOCASE
        // primary key, so Add does not meet duplicates. Callers must use the stored case, because
        // the dictionary's default comparer is case-sensitive.
        public void Handle(GetInfoCellContentsCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM [InfoCellContent]";
                var cmd = new SQLiteCommand(sql, conn);

                var list = DbUtils2.GetList(cmd, m => MappingInfoCellContent(m));

                var dic = new Dictionary<string, byte[]>();
                foreach (var item in list)
                {
                    dic.Add(item.Id, item.CellContent);
                }
                command.ReturnContents = dic;
            }
        }

        #endregion

        #region ICommandHandler<GetSubInfoCommand> 成员

        // Fetches one SubInfo by Id. ReturnInfo holds whatever GetSigle yields when no row
        // matches.
        public void Handle(GetSubInfoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM SubInfo where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnInfo = DbUtils2.GetSigle(cmd, m => MappingSubInfo(m));
            }
        }

        #endregion

        #region ICommandHandler<GetSubInfoCellContentCommand> 成员
        // Same pattern as GetInfoCellContent, with a null ReturnContent when GetSigle finds
        // nothing.
        public void Handle(GetSubInfoCellContentCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM SubInfoCellContent where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                command.ReturnContent = DbUtils2.GetSigle(cmd, m => MappingSubInfoCellContent(m))?.CellContent;
            }
        }

        #endregion

        #region ICommandHandler<GetTagValueCommand> 成员
        // A missing tag leaves ReturnValue null through the null-conditional. A tag stored with
        // NULL content reads the same way, so the two cases cannot be told apart here.
        public void Handle(GetTagValueCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM TagValue where TagId=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                command.ReturnValue = DbUtils2.GetSigle(cmd, m => MappingTagValue(m))?.Content;
            }
        }

        #endregion

        #region ICommandHandler<QueryInfoRelationsCommand> 成员

        // Returns every relation without any filter, in whatever order SQLite produces. Relations
        // carry a SortNo for callers to order them.
        public void Handle(QueryInfoRelationsCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM InfoRelation";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnRelations = DbUtils2.GetList(cmd, m => MappingInfoRelation(m));
            }
        }

        #endregion

        #region ICommandHandler<QueryInfoRelationsByBeRelationInfoCommand> 成员

        // Selects by RelationInfoId, the target side of a relation. These are the rows where other
        // items point at the given one, the reverse of the InfoId side written by AddRelation.
        public void Handle(QueryInfoRelationsByBeRelationInfoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM InfoRelation where RelationInfoId=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.RelationInfoId));
                command.ReturnRelations = DbUtils2.GetList(cmd, m => MappingInfoRelation(m));
            }
        }

        #endregion

        #region ICommandHandler<QueryInfosCommand> 成员

        // Returns soft-deleted rows as well. QueryDeletedInfos is the variant restricted to
        // Deleted=1.
        public void Handle(QueryInfosCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM Info";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        #endregion

        #region ICommandHandler<QueryDeletedInfosCommand> 成员

        // Matches rows whose Deleted flag was stored as 1, which is how a true boolean parameter
        // is written by the delete-status update.
        public void Handle(QueryDeletedInfosCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM Info WHERE Deleted=1";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        #endregion

        #region ICommandHandler<QueryInfosByParentCommand> 成员

        // Root items written by the upgrade have an empty-string ParentId, so passing an empty
        // string finds them. A null ParentId becomes SQL NULL, and "= NULL" never matches, so that
        // call returns no rows.
        public void Handle(QueryInfosByParentCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM Info WHERE [ParentId]=@parentid";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingInfo(m));
            }
        }

        #endregion

        #region ICommandHandler<QuerySubInfosByInfoCommand> 成员

        // Lists the SubInfos attached to one owner id, including soft-deleted ones. The owner can
        // also be a SubInfo id for items the upgrade nested under a file or yuan node.
        public void Handle(QuerySubInfosByInfoCommand command)
        {

            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM SubInfo WHERE InfoId=@infoid";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@infoid", command.InfoId));
                command.ReturnSubInfos = DbUtils2.GetList(cmd, m => MappingSubInfo(m));
            }

        }

        #endregion

        #region ICommandHandler<QuerySubInfosCommand> 成员
        // Returns all SubInfo rows, deleted or not.
        public void Handle(QuerySubInfosCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM [SubInfo]";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnSubInfos = DbUtils2.GetList(cmd, m => MappingSubInfo(m));
            }
        }

        #endregion

        #region ICommandHandler<QueryDeletedSubInfosCommand> 成员

        // Same Deleted=1 filter as QueryDeletedInfos, applied to SubInfo.
        public void Handle(QueryDeletedSubInfosCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM SubInfo WHERE Deleted=1";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnSubInfos = DbUtils2.GetList(cmd, m => MappingSubInfo(m));
            }
        }

        #endregion

        #region ICommandHandler<QueryTagValuesCommand> 成员

        // Returns every tag row. Content is read as a string, so NULL content maps to whatever
        // GetReaderString yields.
        public void Handle(QueryTagValuesCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "SELECT * FROM TagValue";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = DbUtils2.GetList(cmd, m => MappingTagValue(m));
            }
        }

        #endregion

        #region ICommandHandler<AddInfoCommand> 成员

        // Both INSERTs go in one command text with distinct parameter names, and the content row
        // reuses the Info Id. Deleted is always written as false, and DeleteDateTime is left NULL.
        // There is no explicit transaction. A duplicate Id, compared case-insensitively, violates
        // the primary key.
        public void Handle(AddInfoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sqlInfo = "INSERT INTO [Info] (Id,ParentId,Name,InfoType,FbfxId,SortNo,MbUri,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8);";
                var sqlInfoCellContent = "INSERT INTO [InfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                var cmd = new SQLiteCommand(sqlInfo + sqlInfoCellContent, conn);

                cmd.Parameters.Add(new SQLiteParameter("@p1", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@p5", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@p6", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@p7", command.MbUri));
                cmd.Parameters.Add(new SQLiteParameter("@p8", false));

                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));

                cmd.ExecuteNonQuery();
            }

        }

        #endregion

        #region ICommandHandler<DeleteInfoCommand> 成员

        // Hard delete: removes the Info row, its content row and every relation in which it
        // appears on either side. All three run in one transaction. Child Info rows with this
        // ParentId and SubInfo rows with this InfoId are not touched.
        public void Handle(DeleteInfoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                using (var tran = conn.BeginTransaction())
                {
                    var sql = "DELETE FROM [Info] WHERE [Id]=@id";
                    var cmd = new SQLiteCommand(sql, conn, tran);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    var sqlContent = "DELETE FROM [InfoCellContent] WHERE [Id]=@id";
                    var cmdContent = new SQLiteCommand(sqlContent, conn, tran);
                    cmdContent.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmdContent.ExecuteNonQuery();

                    // The single @id parameter serves both sides of the OR, removing relations
                    // where the item is the source or the target.
                    var sqlRelation = "DELETE FROM [InfoRelation] WHERE [InfoId]=@id OR [RelationInfoId]=@id";
                    var cmdRelation = new SQLiteCommand(sqlRelation, conn, tran);
                    cmdRelation.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmdRelation.ExecuteNonQuery();

                    // Without this commit, disposing the transaction rolls back all three deletes
                    // together.
                    tran.Commit();
                };
            }
        }

        #endregion

        #region ICommandHandler<UpdateInfoCellContentCommand> 成员

        // Changes the blob of an existing content row only. If no row has this Id, nothing is
        // written and no error is raised.
        public void Handle(UpdateInfoCellContentCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [InfoCellContent] SET CellContent=@con WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }


        #region ICommandHandler<UpdateInfoParentCommand> 成员

        // Re-parents an item by changing ParentId alone. SortNo keeps its old value and no
        // relation rows change.
        public void Handle(UpdateInfoParentCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [Info] SET ParentId=@parentid WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region ICommandHandler<UpdateInfoPropertyCommand> 成员

        // Rewrites Name, InfoType and FbfxId together. MbUri, SortNo and the delete fields keep
        // their values. InfoType is stored as an integer, as in AddInfo.
        public void Handle(UpdateInfoPropertyCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [Info] SET Name=@name,InfoType=@infotype,FbfxId=@fbfxid WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@infotype", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region ICommandHandler<UpdateInfoSortNoCommand> 成员

        // Sets the sort number of a single item. UpdateInfosSortNo does the same for many ids in
        // one transaction.
        public void Handle(UpdateInfoSortNoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [Info] SET SortNo=@sortno WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region ICommandHandler<UpdateInfosSortNoCommand> 成员

        // Issues one UPDATE per dictionary entry inside a single transaction, so the new order is
        // applied completely or not at all. Example: {a:1, b:2} runs two updates. Ids that match
        // no row are skipped without error.
        public void Handle(UpdateInfosSortNoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                using (var tran = conn.BeginTransaction())
                {
                    var sql = "UPDATE [Info] SET SortNo=@sortno WHERE Id=@id ;";

                    foreach (var kvp in command.IdAndSorts)
                    {
                        var cmd = new SQLiteCommand(sql, conn, tran);
                        cmd.Parameters.Add(new SQLiteParameter("@id", kvp.Key));
                        cmd.Parameters.Add(new SQLiteParameter("@sortno", kvp.Value));
                        cmd.ExecuteNonQuery();
                    }

                    tran.Commit();
                }
            }
        }

        #endregion

        #region ICommandHandler<UpdateNameCommand> 成员

        // Renames an Info. Name is the only column changed.
        public void Handle(UpdateNameCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [Info] SET Name=@name WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region ICommandHandler<UpdateInfoDeleteStatusCommand> 成员
        // Soft delete or restore: writes the flag and timestamp exactly as the command supplies
        // them. The row, its content and its relations stay in place, and QueryDeletedInfos picks
        // it up while the flag is true.
        public void Handle(UpdateInfoDeleteStatusCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [Info] SET [Deleted]=@deleteStatus,[DeleteDateTime]=@dt WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@deleteStatus", command.DeleteStatus));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@dt", command.DeleteDateTime));
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion

        #region ICommandHandler<AddRelationCommand> 成员

        // Each relation gets a new Guid as its Id. The command's InfoId becomes the source side
        // and each item's InfoId the target side. Because of the fresh Guids, re-adding the same
        // pair creates another row. All inserts share one transaction.
        public void Handle(AddRelationCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                using (var tran = conn.BeginTransaction())
                {
                    foreach (var item in command.Relations)
                    {
                        var sql = "INSERT INTO InfoRelation ([Id],[InfoId],[RelationInfoId],[DateDiffer],[SortNo]) VALUES(@p1,@p2,@p3,@p4,@p5)";
                        var cmd = new SQLiteCommand(sql, conn, tran);
                        cmd.Parameters.Add(new SQLiteParameter("@p1", Guid.NewGuid().ToString()));
                        cmd.Parameters.Add(new SQLiteParameter("@p2", command.InfoId));
                        cmd.Parameters.Add(new SQLiteParameter("@p3", item.InfoId));
                        cmd.Parameters.Add(new SQLiteParameter("@p4", item.DateDiffer));
                        cmd.Parameters.Add(new SQLiteParameter("@p5", item.SortNo));
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
        }

        #endregion

        #region ICommandHandler<AddSubInfoCommand> 成员

        // Same shape as AddInfo: SubInfo and content inserted in one command text under one Id,
        // with Deleted always false and DeleteDateTime left NULL.
        public void Handle(AddSubInfoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {

                var sqlSubInfo = "INSERT INTO [SubInfo] (Id,InfoId,Name,SubInfoType,FilePath,SortNo,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                var sqlSubInfoCellContent = "INSERT INTO [SubInfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                var cmd = new SQLiteCommand(sqlSubInfo + sqlSubInfoCellContent, conn);

                cmd.Parameters.Add(new SQLiteParameter("@p1", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(command.SubInfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@p5", command.FilePath));
                cmd.Parameters.Add(new SQLiteParameter("@p6", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@p7", false));

                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));

                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region ICommandHandler<DeleteSubInfoCommand> 成员

        // Removes the SubInfo row and its content in one transaction. Any file on disk referenced
        // by FilePath is left where it is.
        public void Handle(DeleteSubInfoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                using (var tran = conn.BeginTransaction())
                {
                    var sql = "DELETE FROM SubInfo WHERE Id=@id";
                    var cmd = new SQLiteCommand(sql, conn, tran);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    var sqlContent = "DELETE FROM SubInfoCellContent WHERE Id=@id";
                    var cmdContent = new SQLiteCommand(sqlContent, conn, tran);

                    cmdContent.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmdContent.ExecuteNonQuery();

                    tran.Commit();
                }
            }
        }

        #endregion

        #region ICommandHandler<UpdateSubInfoCellContentCommand> 成员

        // Updates only an existing content row. A missing Id changes nothing.
        public void Handle(UpdateSubInfoCellContentCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [SubInfoCellContent] SET CellContent=@con WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region ICommandHandler<UpdateSubInfoNameCommand> 成员

        // Renames a SubInfo without touching its content or position.
        public void Handle(UpdateSubInfoNameCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [SubInfo] SET Name=@name WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region ICommandHandler<UpdateSubInfoSortNoCommand> 成员
        // Changes the sort number of a single SubInfo.
        public void Handle(UpdateSubInfoSortNoCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [SubInfo] SET SortNo=@sortno WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region ICommandHandler<UpdateSubInfoDeleteStatusCommand> 成员
        // Soft delete or restore for SubInfo, with the same flag and timestamp handling as
        // UpdateInfoDeleteStatus.
        public void Handle(UpdateSubInfoDeleteStatusCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sql = "UPDATE [SubInfo] SET [Deleted]=@deleteStatus,[DeleteDateTime]=@dt WHERE Id=@id";
                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@deleteStatus", command.DeleteStatus));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@dt", command.DeleteDateTime));
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region ICommandHandler<SetTagValueCommand> 成员

        // Upsert in two steps: UPDATE first, and INSERT only if the UPDATE affected zero rows.
        // Example: for a TagId not yet stored, the update reports 0, so the insert adds the row. A
        // second call then takes the update path.
        public void Handle(SetTagValueCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                var sqlUpdate = "UPDATE [TagValue] SET Content=@con WHERE TagId=@id ;";

                var cm = new SQLiteCommand(sqlUpdate, conn);
                cm.Parameters.Add(new SQLiteParameter("@con", command.Content));
                cm.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                var effectCnt = cm.ExecuteNonQuery();
                // The affected-row count is what separates an existing tag from a new one. No
                // prior SELECT is made.
                if (effectCnt == 0)
                {
                    var sqlInsert = "INSERT INTO [TagValue] ([TagId],[Content]) VALUES(@id,@con); ";

                    var cm2 = new SQLiteCommand(sqlInsert, conn);
                    cm2.Parameters.Add(new SQLiteParameter("@con", command.Content));
                    cm2.Parameters.Add(new SQLiteParameter("@id", command.TagId));
                    cm2.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region ICommandHandler<SetTagValuesCommand> 成员

        // Applies the same update-then-insert rule to each entry, with one connection opened for
        // the whole batch. Tag ids are dictionary keys, so the batch holds no exact duplicates.
        // Keys that differ only in case land on the same NOCASE row, and the later entry's value
        // wins.
        public void Handle(SetTagValuesCommand command)
        {
            using (var conn = CreateConn(command.DbPath))
            {
                using (var tran = conn.BeginTransaction())
                {
                    foreach (var item in command.TagIdAndValues)
                    {
                        var sqlUpdate = "UPDATE [TagValue] SET Content=@con WHERE TagId=@id ;";
                        var cm = new SQLiteCommand(sqlUpdate, conn);
                        cm.Parameters.Add(new SQLiteParameter("@con", item.Value));
                        cm.Parameters.Add(new SQLiteParameter("@id", item.Key));
                        var effectCnt = cm.ExecuteNonQuery();
                        if (effectCnt == 0)
                        {
                            var sqlInsert = "INSERT INTO [TagValue] ([TagId],[Content]) VALUES(@id,@con); ";
                            var cm2 = new SQLiteCommand(sqlInsert, conn);
                            cm2.Parameters.Add(new SQLiteParameter("@con", item.Value));
                            cm2.Parameters.Add(new SQLiteParameter("@id", item.Key));
                            cm2.ExecuteNonQuery();
                        }
                    }

                    // Commits once after all entries have been processed.
                    tran.Commit();
                }
            }
        }

        #endregion

        #region ICommandHandler<GetProvinceProfessionCommand> 成员

        // Both ids are stored as text. An empty or missing value leaves the result property unset,
        // and int.Parse throws on text that is not a whole number. Example: "12" becomes 12.
        public void Handle(GetProvinceProfessionCommand command)
        {
            using (var conn = this.CreateConn(command.DbPath))
            {
                var p = DbBaseInfoUtils.GetFieldValue(conn, PROVINCE_ID);
                var r = DbBaseInfoUtils.GetFieldValue(conn, PROFESSION_ID);
                command.ReturnResult = new GetProvinceProfessionCommand.ResultModel();
                if (!string.IsNullOrEmpty(p)) command.ReturnResult.ProvinceId = int.Parse(p);
                if (!string.IsNullOrEmpty(r)) command.ReturnResult.ProfessionId = int.Parse(r);
            }
        }

        #endregion

        #region ICommandHandler<SetProvinceProfessionCommand> 成员

        public void Handle(SetProvinceProfessionCommand command)
        {
            using (var conn = this.CreateConn(command.DbPath))
            {
                // A null id becomes a null string. What SetField stores for null is decided inside
                // DbBaseInfoUtils.
                var p = command.ProvinceId?.ToString();
                var r = command.ProfessionId?.ToString();

                // Both fields are written in one transaction, so the province and profession
                // change together.
                using (var tran = conn.BeginTransaction())
                {
                    DbBaseInfoUtils.SetField(conn, PROVINCE_ID, p, tran);
                    DbBaseInfoUtils.SetField(conn, PROFESSION_ID, r, tran);

                    tran.Commit();
                }
            }
        }

        #endregion

        #region ICommandHandler<BatchUpdateInfoAndAddSubInfoCommand> 成员

        public void Handle(BatchUpdateInfoAndAddSubInfoCommand command)
        {
            // Returns early when both lists are null or empty. Otherwise a null list is skipped
            // below.
            if (!(command.AddSubInfos?.Count > 0)
                && !(command.UpdateInfos?.Count > 0)) return;

            using (var conn = CreateConn(command.DbPath))
            {
                using (var tran = conn.BeginTransaction())
                {
                    // Updates existing content rows only; an Id without a content row is silently
                    // skipped. All work in both loops shares the transaction opened above.
                    if (command.UpdateInfos != null)
                    foreach (var item in command.UpdateInfos)
                    {
                        #region  更新InfoContent
                        var sql = "UPDATE [InfoCellContent] SET [CellContent]=@con WHERE [Id]=@id";
                        var cmd = new SQLiteCommand(sql, conn, tran);

                        cmd.Parameters.Add(new SQLiteParameter("@id", item.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@con", item.CellContent));
                        cmd.ExecuteNonQuery();
                        #endregion
                    }

                    // Each new SubInfo is inserted together with its content under the same Id,
                    // with Deleted false, as in AddSubInfo but inside the batch transaction.
                    if (command.AddSubInfos != null)
                    foreach (var item in command.AddSubInfos)
                    {
                        #region  新增SubInfo

                        var sqlSubInfo = "INSERT INTO [SubInfo] (Id,InfoId,Name,SubInfoType,FilePath,SortNo,Deleted) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                        var sqlSubInfoCellContent = "INSERT INTO [SubInfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                        var cmd = new SQLiteCommand(sqlSubInfo + sqlSubInfoCellContent, conn, tran);

                        cmd.Parameters.Add(new SQLiteParameter("@p1", item.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p2", item.InfoId));
                        cmd.Parameters.Add(new SQLiteParameter("@p3", item.Name));
                        cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(item.SubInfoType)));
                        cmd.Parameters.Add(new SQLiteParameter("@p5", item.FilePath));
                        cmd.Parameters.Add(new SQLiteParameter("@p6", item.SortNo));
                        cmd.Parameters.Add(new SQLiteParameter("@p7", false));

                        cmd.Parameters.Add(new SQLiteParameter("@p21", item.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p22", item.CellContent));

                        cmd.ExecuteNonQuery();

                        #endregion
                    }
                    // A failure in either loop before this point rolls back every update and
                    // insert of the batch.
                    tran.Commit();
                }
            }
        }

        #endregion

        #region ICommandHandler<ApplyProjectFileForbidCommand> 成员

        // Registers or replaces a forbid expiry for one file. Both connection helpers refuse that
        // file until the expiry passes. Passing a time already in the past lifts the forbid
        // immediately. The key is lower-cased to match the lookups.
        public void Handle(ApplyProjectFileForbidCommand command)
        {
            var filePath = command.FileName.ToLower();
            if (_dbFileForbidAndExpirations.ContainsKey(filePath))
            {
                _dbFileForbidAndExpirations[filePath] = command.ForbidExpiration;
            }
            else
            {
                _dbFileForbidAndExpirations.Add(filePath, command.ForbidExpiration);
            }
        }

        #endregion

        // Helpers used only by the version-0 upgrade: row shapes for the legacy tables, their
        // mappers, and the recursive conversion of the legacy path tree into new Info and SubInfo
        // rows.
        private class Upgrades
        {
            /// <summary>
            /// Property names mirror the legacy path columns read by MappingPath. jianNo becomes
            /// FbfxId and no becomes SortNo during conversion.
            /// </summary>
            public class path
            {
                public string id { get; set; }
                public byte[] content { get; set; }
                public string name { get; set; }
                public string type { get; set; }
                public string no { get; set; }
                public string parentid { get; set; }
                public string jianBu { get; set; }
                public string jianNo { get; set; }
                public string filePath { get; set; }
            }
            /// <summary>
            /// Row shape of the legacy baseInfoItem table. Only PNote and PContent feed the merged
            /// TagValue rows.
            /// </summary>
            public class baseInfoItem
            {
                public string ID { get; set; }
                public string PNote { get; set; }
                public string PType { get; set; }
                public string PContent { get; set; }
            }
            /// <summary>
            /// Every column is read as stored, except name, which passes through NodeNameClear
            /// before becoming the Name of the new row.
            /// </summary>
            public static path MappingPath(IDataReader reader)
            {
                return new path()
                {
                    id = reader.GetString("id"),
                    content = reader.GetBytes("content"),
                    filePath = reader.GetString("filePath"),
                    jianBu = reader.GetString("jianBu"),
                    jianNo = reader.GetString("jianNo"),
                    name = reader.GetString("name").NodeNameClear(),
                    no = reader.GetString("no"),
                    parentid = reader.GetString("parentid"),
                    type = reader.GetString("type")
                };
            }

            public static baseInfoItem MappingBaseInfoItem(IDataReader reader)
            {
                return new baseInfoItem()
                {
                    ID = reader.GetString("ID"),
                    PNote = reader.GetString("PNote"),
                    PType = reader.GetString("PType"),
                    PContent = reader.GetString("PContent")
                };
            }

            /// <summary>
            /// Turns every descendant of a legacy node into SubInfo rows. infoId is passed
            /// unchanged down every level, so all descendants at any depth share one owner id: the
            /// new id of the file or yuan node that started the walk. SortNo is always 1 here.
            /// otherfile maps to MultimediaFile with its file path, yuan to YuanBiao, and every
            /// other type, folder types included, to BeiZhu.
            /// </summary>
            private static void ReTurnSubData(
              List<path> paths,
              string parentId,
              string infoId,
              ref List<SubInfo> subInfos,
              ref List<SubInfoCellContent> subInfoCellContents)
            {
                // parentid is compared with ==, which is ordinal and case-sensitive, unlike the
                // NOCASE columns of the new schema.
                var children = paths.FindAll(m => m.parentid == parentId);
                foreach (var item in children)
                {
                    var id = Guid.NewGuid().ToString();
                    // A null type yields null after ?. and falls to the default branch, giving
                    // BeiZhu.
                    switch (item.type?.ToLower())
                    {
                        case "otherfile":
                            {
                                subInfos.Add(new SubInfo()
                                {
                                    Id = id,
                                    InfoId = infoId,
                                    FilePath = item.filePath,
                                    Name = item.name,
                                    SortNo = 1,
                                    SubInfoType = SubInfoType.MultimediaFile
                                });
                                subInfoCellContents.Add(new SubInfoCellContent()
                                {
                                    Id = id,
                                    CellContent = item.content
                                });
                            }
                            break;
                        case "yuan":
                            {
                                subInfos.Add(new SubInfo()
                                {
                                    Id = id,
                                    InfoId = infoId,
                                    FilePath = string.Empty,
                                    Name = item.name,
                                    SortNo = 1,
                                    SubInfoType = SubInfoType.YuanBiao
                                });
                                subInfoCellContents.Add(new SubInfoCellContent()
                                {
                                    Id = id,
                                    CellContent = item.content
                                });
                            }
                            break;
                        default:
                            {
                                subInfos.Add(new SubInfo()
                                {
                                    Id = id,
                                    InfoId = infoId,
                                    FilePath = string.Empty,
                                    Name = item.name,
                                    SortNo = 1,
                                    SubInfoType = SubInfoType.BeiZhu
                                });
                                subInfoCellContents.Add(new SubInfoCellContent()
                                {
                                    Id = id,
                                    CellContent = item.content
                                });
                            }
                            break;
                    }

                    // Recurses with the legacy id to collect the next level down, keeping the same
                    // owner id.
                    ReTurnSubData(paths, item.id, infoId, ref subInfos, ref subInfoCellContents);
                }
            }

            /// <summary>
            /// Converts the children of one legacy node. otherfile and yuan children become
            /// SubInfos owned by parentNewId, and their own descendants are flattened by
            /// ReTurnSubData under the new SubInfo id. Every other type becomes an Info under
            /// parentNewId, with content and a recursive walk of its children.
            /// </summary>
            private static void ReTurnData(
                List<path> paths,
                string parentId,
                string parentNewId,
                ref List<Info> infos,
                ref List<InfoCellContent> infoCellContents,
                ref List<SubInfo> subInfos,
                ref List<SubInfoCellContent> subInfoCellContents)
            {
                var children = paths.FindAll(m => m.parentid == parentId);
                foreach (var item in children)
                {
                    var id = Guid.NewGuid().ToString();
                    var fbfxId = item.jianNo;
                    // The legacy no text is parsed through ConvertUtils.IntParse with 0 as its
                    // second argument, and the result becomes SortNo for both Info and SubInfo
                    // rows at this level.
                    var sortno = ConvertUtils.IntParse(item.no, 0);

                    switch (item.type?.ToLower())
                    {
                        case "otherfile":
                            {
                                subInfos.Add(new SubInfo()
                                {
                                    Id = id,
                                    InfoId = parentNewId,
                                    FilePath = item.filePath,
                                    Name = item.name,
                                    SortNo = sortno,
                                    SubInfoType = SubInfoType.MultimediaFile
                                });
                                subInfoCellContents.Add(new SubInfoCellContent()
                                {
                                    Id = id,
                                    CellContent = item.content
                                });
                                // Descendants of a file or yuan node hang off the new SubInfo id,
                                // not the enclosing Info.
                                ReTurnSubData(paths, item.id, id, ref subInfos, ref subInfoCellContents);
                            }
                            break;
                        case "yuan":
                            {
                                subInfos.Add(new SubInfo()
                                {
                                    Id = id,
                                    InfoId = parentNewId,
                                    FilePath = string.Empty,
                                    Name = item.name,
                                    SortNo = sortno,
                                    SubInfoType = SubInfoType.YuanBiao
                                });
                                subInfoCellContents.Add(new SubInfoCellContent()
                                {
                                    Id = id,
                                    CellContent = item.content
                                });
                                ReTurnSubData(paths, item.id, id, ref subInfos, ref subInfoCellContents);
                            }
                            break;
                        default:
                            {
                                InfoType infoType;
                                // li, other and any unlisted type all map to Shi. Only the listed
                                // names give other InfoType values.
                                switch (item.type?.ToLower())
                                {
                                    case "folder":
                                        infoType = InfoType.Folder;
                                        break;
                                    case "jian":
                                        infoType = InfoType.Jian;
                                        break;
                                    case "shi":
                                        infoType = InfoType.Shi;
                                        break;
                                    case "li":
                                        infoType = InfoType.Shi;
                                        break;
                                    case "bu":
                                        infoType = InfoType.Bu;
                                        break;
                                    case "zi":
                                        infoType = InfoType.Zi;
                                        break;
                                    case "xiang":
                                        infoType = InfoType.Xiang;
                                        break;
                                    case "other":
                                        infoType = InfoType.Shi;
                                        break;
                                    case "zlkz":
                                        infoType = InfoType.Zlkz;
                                        break;
                                    case "aqgn":
                                        infoType = InfoType.Aqgn;
                                        break;
                                    case "ggys":
                                        infoType = InfoType.Ggys;
                                        break;
                                    default:
                                        infoType = InfoType.Shi;
                                        break;
                                }

                                // Non-root Info rows point to their parent's new Guid, keeping the
                                // legacy hierarchy under fresh ids.
                                infos.Add(new Info()
                                {
                                    Id = id,
                                    ParentId = parentNewId,
                                    FbfxId = fbfxId,
                                    InfoType = infoType,
                                    MbUri = string.Empty,
                                    Name = item.name,
                                    SortNo = sortno
                                });
                                infoCellContents.Add(new InfoCellContent()
                                {
                                    Id = id,
                                    CellContent = item.content
                                });

                                // Recurses with the legacy id to find the children and with the
                                // new id as their ParentId.
                                ReTurnData(paths, item.id, id, ref infos, ref infoCellContents, ref subInfos, ref subInfoCellContents);
                            }
                            break;
                    }

                }
            }


            /// <summary>
            /// Entry point of the conversion. Rows with a null or empty parentid are the roots, and
            /// each becomes an Info with ParentId set to an empty string. The out lists are created
            /// here, so they are never null even when nothing converts. Rows whose parentid matches
            /// no row in the table are never reached and are dropped.
            /// </summary>
            public static void TurnData(List<path> paths,
                out List<Info> infos,
                out List<InfoCellContent> infoCellContents,
                out List<SubInfo> subInfos,
                out List<SubInfoCellContent> subInfoCellContents)
            {
                infos = new List<Info>();
                infoCellContents = new List<InfoCellContent>();

                subInfos = new List<SubInfo>();
                subInfoCellContents = new List<SubInfoCellContent>();
                // At root level even otherfile or yuan rows become Info rows: the switch below has
                // no SubInfo branch, so those types fall to the default Shi.
                var rootPaths = paths.FindAll(m => string.IsNullOrEmpty(m.parentid));
                foreach (var item in rootPaths)
                {
                    var id = Guid.NewGuid().ToString();
                    var fbfxId = item.jianNo;
                    var sortno = ConvertUtils.IntParse(item.no, 0);

                    InfoType infoType;
                    switch (item.type?.ToLower())
                    {
                        case "folder":
                            infoType = InfoType.Folder;
                            break;
                        case "jian":
                            infoType = InfoType.Jian;
                            break;
                        case "shi":
                            infoType = InfoType.Shi;
                            break;
                        case "li":
                            infoType = InfoType.Shi;
                            break;
                        case "bu":
                            infoType = InfoType.Bu;
                            break;
                        case "zi":
                            infoType = InfoType.Zi;
                            break;
                        case "xiang":
                            infoType = InfoType.Xiang;
                            break;
                        case "other":
                            infoType = InfoType.Shi;
                            break;
                        case "zlkz":
                            infoType = InfoType.Zlkz;
                            break;
                        case "aqgn":
                            infoType = InfoType.Aqgn;
                            break;
                        case "ggys":
                            infoType = InfoType.Ggys;
                            break;
                        default:
                            infoType = InfoType.Shi;
                            break;
                    }

                    // The empty-string ParentId is how roots are marked, which QueryInfosByParent
                    // with an empty string relies on.
                    infos.Add(new Info()
                    {
                        Id = id,
                        FbfxId = fbfxId,
                        InfoType = infoType,
                        MbUri = string.Empty,
                        Name = item.name,
                        ParentId = string.Empty,
                        SortNo = sortno
                    });
                    infoCellContents.Add(new InfoCellContent()
                    {
                        Id = id,
                        CellContent = item.content
                    });

                    // Starts the recursive walk for this root, with the legacy id used to find
                    // children and the new id as their parent.
                    ReTurnData(paths, item.id, id, ref infos, ref infoCellContents, ref subInfos, ref subInfoCellContents);
                }
            }
        }

    }
}
