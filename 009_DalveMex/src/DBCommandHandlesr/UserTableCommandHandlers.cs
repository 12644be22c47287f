/*
 * Handles bus commands that read and write a SQLite store of Info nodes, Li records and their
 * binary cell content. Info rows live in [Info] and their content in [InfoCellContent] under the
 * same Id; Li rows live in [Li] and their content in [LiCellContent] in the same way. The add and
 * delete handlers for Info and Li touch both tables of their pair. Each handler opens its own
 * connection through CreateConn with the static password last stored by SetParameter and disposes
 * it before returning. Query handlers pass results back by setting Return properties on the
 * command, and DbUpgradeCommand copies [TableInfo] rows from an older database into the Info
 * tables.
 */
using WELMEREL.Contract.Commands.UserTables;
using NY.Common.Bus;
using WELMEREL.Contract.Commands.UserTables.Infos;
using WELMEREL.Contract.Commands.UserTables.Lies;
using NY.Common;
using NY.Common.DB;
using NY.Common.Utils;
using WELMEREL.Contract.Entities.UserTables;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using NY.Cell.Core.Models;
using DalveMex.DBCommandHandlesr.Utils;
using NY.Common.Delegates;
using NY.Common.Models;
using NY.Common.Exceptions;
using WELMEREL.Contract.Commands.UserTables.Specials;
using WELMEREL.Contract.Commands.UserTables.Queries;

namespace DalveMex.DBCommandHandlesr
{
    /// <summary>
    /// 个人文件内容处理
    /// </summary>
    public class UserTableCommandHandlers :
        ICommandHandler<GetInfoCellContentCommand>,
        ICommandHandler<QueryInfosCommand>,
        ICommandHandler<GetLiCellContentCommand>,
        ICommandHandler<QueryLiesCommand>,
        ICommandHandler<QueryInfosAndLiesAndContentsCommand>,
        ICommandHandler<DbUpgradeCommand>,
        ICommandHandler<AddInfoCommand>,
        ICommandHandler<DeleteInfoCommand>,
        ICommandHandler<UpdateInfoCellContentCommand>,
        ICommandHandler<UpdateInfoParentCommand>,
        ICommandHandler<UpdateInfoPropertyCommand>,
        ICommandHandler<UpdateInfoSortNoCommand>,
        ICommandHandler<UpdateInfosSortNoCommand>,
        ICommandHandler<AddLiCommand>,
        ICommandHandler<DeleteLiCommand>,
        ICommandHandler<UpdateLiCellContentCommand>,
        ICommandHandler<UpdateLiNameCommand>,
        ICommandHandler<UpdateLiSortNoCommand>
    {
        /// <summary>
        /// Path of the current database, fixed per instance by the constructor and read by
        /// CreateConn on every handler call.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Static, so one SetParameter call sets the password for every instance; CreateConn reads
        /// it each time a connection opens.
        /// </summary>
        private static string _dbPassword;//当前密码
        /// <summary>
        /// Read only by CreateOldConn, when DbUpgradeCommand opens the older database.
        /// </summary>
        private static string _oldDbPassword;//以前的密码

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dbPath"></param>
        public UserTableCommandHandlers(string dbPath)
        {
            this._dbPath = dbPath;
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="dbPassword"></param>
        /// <param name="oldDbPassword"></param>
        public static void SetParameter(string dbPassword,string oldDbPassword)
        {
            // Both values are overwritten for all instances at once; later handler calls on any
            // instance open connections with them.
            _dbPassword = dbPassword;
            _oldDbPassword = oldDbPassword;
        }

        /// <summary>
        /// Each call opens a fresh connection; every caller wraps it in a using block, so no
        /// connection outlives a single handler call.
        /// </summary>
        private SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }

        /// <summary>
        /// Opens the database named by the upgrade command with the old password rather than the
        /// current one.
        /// </summary>
        private SQLiteConnection CreateOldConn(string oldDbPath)
        {
            return DbUtils2.OpenConn(oldDbPath,_oldDbPassword);
        }

        /// <summary>
        /// Reads columns by name, so it also works on the joined reader in
        /// QueryInfosAndLiesAndContentsCommand. InfoType is stored as an integer and turned back
        /// into the enum with EnumUtils.Parse, matching the Convert.ToInt32 used on writes.
        /// </summary>
        private Info MappingInfo(IDataReader reader)
        {
            return new Info()
            {
                Id = reader.GetReaderString("Id"),
                ParentId = reader.GetReaderString("ParentId"),
                Name = reader.GetReaderString("Name"),
                FbfxId = reader.GetReaderString("FbfxId"),
                InfoType = EnumUtils.Parse<InfoType>(reader.GetReaderInt2("InfoType")),
                SortNo = reader.GetReaderInt2("SortNo")
            };
        }

        private InfoCellContent MappingInfoCellContent(IDataReader reader)
        {
            return new InfoCellContent()
            {
                Id = reader.GetReaderString("Id"),
                CellContent = reader.GetReaderBytes("CellContent"),
            };
        }

        /// <summary>
        /// Reads columns by name, so it also serves the joined Li reader, where the extra _BContent
        /// column is ignored.
        /// </summary>
        private Li MappingLi(IDataReader reader)
        {
            return new Li()
            {
                Id = reader.GetString("Id"),
                InfoId = reader.GetString("InfoId"),
                Name = reader.GetString("Name"),
                SortNo = reader.GetInt2("SortNo")
            };
        }

        private LiCellContent MappingLiCellContent(IDataReader reader)
        {
            return new LiCellContent()
            {
                Id = reader.GetString("Id"),
                CellContent = reader.GetBytes("CellContent"),
            };
        }

        /// <summary>
        /// Reads the content row whose Id equals the Info Id; the null-conditional leaves
        /// ReturnContent null when GetSigle returns null instead of an object.
        /// </summary>
        public void Handle(GetInfoCellContentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "SELECT * FROM InfoCellContent where Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));

                command.ReturnContent = DbUtils2.GetSigle<InfoCellContent>(cmd, m => this.MappingInfoCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// Returns every Info row with no filter or ORDER BY; SortNo is only carried as a field, so
        /// row order is whatever SQLite yields.
        /// </summary>
        public void Handle(QueryInfosCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "SELECT * FROM Info";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = DbUtils2.GetList<Info>(cmd, m => this.MappingInfo(m));
            }
        }

        /// <summary>
        /// Same lookup as the Info content query, against [LiCellContent].
        /// </summary>
        public void Handle(GetLiCellContentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "SELECT * FROM [LiCellContent] where [Id]=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));

                command.ReturnContent = DbUtils2.GetSigle<LiCellContent>(cmd, m => this.MappingLiCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// Returns every Li row for all Info nodes, without filtering by InfoId or ordering.
        /// </summary>
        public void Handle(QueryLiesCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "SELECT * FROM [Li]";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = DbUtils2.GetList<Li>(cmd, m => this.MappingLi(m));
            }
        }

        /// <summary>
        /// Replaces the Info tree of the current database with the one held in [TableInfo] of the
        /// old database.
        /// </summary>
        public void Handle(DbUpgradeCommand command)
        {
            using(SQLiteConnection conn= CreateOldConn(command.OldDbPath))
            {
                // Reads every old row into a list first; MappingPath strips tabs and line breaks
                // from names and keeps the old type string for conversion below.
                List<Upgrades.TableInfo> oldPaths= DbUtils2.GetList<Upgrades.TableInfo>(
                    new SQLiteCommand("SELECT * FROM [TableInfo]", conn),
                    m => Upgrades.MappingPath(m));

                //写入到新库
                using(SQLiteConnection newConn=CreateConn())
                {
                    // One transaction covers the wipe and all inserts: if any statement throws,
                    // Commit is never reached and disposing the uncommitted transaction rolls the
                    // new database back.
                    using(SQLiteTransaction tran=newConn.BeginTransaction())
                    {
                        /*清空原来数据*/
                        new SQLiteCommand("DELETE FROM [Info];", newConn, tran).ExecuteNonQuery();
                        // Only [Info] and [InfoCellContent] are cleared; [Li] and [LiCellContent]
                        // are left as they are by the upgrade.
                        new SQLiteCommand("DELETE FROM [InfoCellContent];", newConn, tran).ExecuteNonQuery();

                        foreach (Upgrades.TableInfo oldPath in oldPaths)
                        {//写入数据
                            // Two statements in one command text, so one ExecuteNonQuery writes
                            // both the node row and its content row under the same Id.
                            string sql = "INSERT INTO [Info] (Id,ParentId,Name,InfoType,FbfxId,SortNo) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);";
                            sql += "INSERT INTO [InfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                            // Old type strings are matched case-insensitively; empty or unknown
                            // strings fall back to InfoType.Shi.
                            InfoType type = Upgrades.GetInfoTypeFromOldType(oldPath.Type);

                            SQLiteCommand cmd = new SQLiteCommand(sql, newConn,tran);
                            cmd.Parameters.Add(new SQLiteParameter("@p1", oldPath.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@p2", oldPath.ParentId));
                            cmd.Parameters.Add(new SQLiteParameter("@p3", oldPath.Name));
                            // The enum is stored as its integer value, which MappingInfo reads
                            // back through EnumUtils.Parse.
                            cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(type)));
                            // A null StandardId gives a null FbfxId; otherwise the integer is
                            // written as text, for example 42 becomes "42".
                            cmd.Parameters.Add(new SQLiteParameter("@p5", oldPath.StandardId?.ToString()));
                            // The old No column becomes SortNo.
                            cmd.Parameters.Add(new SQLiteParameter("@p6", oldPath.No));

                            cmd.Parameters.Add(new SQLiteParameter("@p21", oldPath.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@p22", oldPath.Content));
                            cmd.ExecuteNonQuery();
                        }

                        // Reached only after every row is inserted, so a partial copy is never
                        // committed.
                        tran.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the Info row and a matching InfoCellContent row under command.Id, so later
        /// content reads and updates by that Id find a row.
        /// </summary>
        public void Handle(AddInfoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "INSERT INTO [Info] (Id,ParentId,Name,InfoType,FbfxId,SortNo) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);";
                sql += "INSERT INTO [InfoCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@p1", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.Name));
                // Stored as the enum's integer value, as in the upgrade and property update.
                cmd.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@p5", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@p6", command.SortNo));

                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(DeleteInfoCommand command)
        {
            // Ids "1" and "2" are treated as top-level nodes and rejected with a BizException
            // before any connection is opened.
            if (command.Id == "2" || command.Id == "1")
            {
                throw new BizException("个人表格顶级节点不能删除");
            }
            using (SQLiteConnection conn = this.CreateConn())
            {
                // Both deletes share a transaction so the node and its content row go together;
                // only the row with this Id is removed, and rows whose ParentId points to it are
                // not touched here.
                using (SQLiteTransaction tran= conn.BeginTransaction())
                {
                    string sql = "DELETE FROM Info WHERE Id=@id";
                    SQLiteCommand cmd = new SQLiteCommand(sql,conn,tran);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    string nsql = "DELETE FROM InfoCellContent WHERE Id=@id";
                    SQLiteCommand ncmd = new SQLiteCommand(nsql,conn,tran);
                    ncmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    ncmd.ExecuteNonQuery();
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Changes only an existing content row; if no row has this Id, nothing is written and no
        /// error is raised.
        /// </summary>
        public void Handle(UpdateInfoCellContentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [InfoCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves a node under a new parent by rewriting its ParentId; its descendants follow it
        /// through their own ParentId links.
        /// </summary>
        public void Handle(UpdateInfoParentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [Info] SET ParentId=@parentid WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Name, InfoType and FbfxId are overwritten together, so a caller changing one must also
        /// send the current values of the other two.
        /// </summary>
        public void Handle(UpdateInfoPropertyCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [Info] SET Name=@name,InfoType=@infotype,FbfxId=@fbfxid WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@infotype", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateInfoSortNoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [Info] SET SortNo=@sortno WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Applies every Id-to-SortNo pair in one transaction, so a reorder lands entirely or, if
        /// any update throws, not at all; for example {"a": 1, "b": 2} issues two updates before
        /// the single commit.
        /// </summary>
        public void Handle(UpdateInfosSortNoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                using(SQLiteTransaction tran= conn.BeginTransaction())
                {
                    string sql = "UPDATE [Info] SET SortNo=@sortno WHERE Id=@id ;";
                    foreach(KeyValuePair<string,int> item in command.IdAndSorts)
                    {
                        // A fresh command per pair keeps the two parameters from piling up across
                        // iterations.
                        SQLiteCommand cmd = new SQLiteCommand(sql, conn,tran);
                        cmd.Parameters.Add(new SQLiteParameter("@id", item.Key));
                        cmd.Parameters.Add(new SQLiteParameter("@sortno", item.Value));
                        cmd.ExecuteNonQuery();
                    }

                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Loads all Info and all Li rows with their content over one connection, using LEFT JOINs
        /// so rows without a content row still appear.
        /// </summary>
        public void Handle(QueryInfosAndLiesAndContentsCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {//info 查询
                // The content column is aliased so it cannot clash with a column from a.*;
                // MappingInfo reads its own columns by name and does not see it.
                string conName = "_BContent";
                string sql = $"SELECT a.*,b.[CellContent] AS {conName} FROM [Info] a LEFT JOIN [InfoCellContent] b ON a.[Id]=b.[Id]";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                List<XTuple<Info, byte[]>> infoDatas = new List<XTuple<Info, byte[]>>();
                // Each reader is disposed before the next query runs on the same connection.
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Info info = this.MappingInfo(reader);
                        byte[] content = reader.GetBytes(conName);
                        infoDatas.Add(new XTuple<Info, byte[]>()
                        {
                            Item1 = info,
                            Item2 = content
                        });
                    }
                }
                // Set before the Li query, so this result is already on the command if the second
                // query throws.
                command.ReturnInfoDatas = infoDatas;

                //Li 查询
                string liConName = "_BContent";
                // Same join shape as the Info query, applied to Li and LiCellContent.
                string liSql = $"SELECT a.*,b.[CellContent] AS {liConName} FROM [Li] a LEFT JOIN [LiCellContent] b ON a.[Id]=b.[Id]";
                SQLiteCommand liCmd = new SQLiteCommand(liSql, conn);
                List<XTuple<Li, byte[]>> liDatas = new List<XTuple<Li, byte[]>>();
                using (SQLiteDataReader reader = liCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Li li = this.MappingLi(reader);
                        byte[] content = reader.GetBytes(liConName);
                        liDatas.Add(new XTuple<Li, byte[]>()
                        {
                            Item1 = li,
                            Item2 = content
                        });
                    }
                }

                command.ReturnLiDatas = liDatas;
            }
        }

        /// <summary>
        /// Writes the Li row and a matching LiCellContent row under command.Id in one command text,
        /// mirroring AddInfoCommand.
        /// </summary>
        public void Handle(AddLiCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "INSERT INTO [Li] (Id,InfoId,Name,SortNo) VALUES(@p1,@p2,@p3,@p4);";
                sql += "INSERT INTO [LiCellContent] (Id,CellContent) VALUES(@p21,@p22);";

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@p1", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.InfoId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@p4", command.SortNo));

                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(DeleteLiCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "DELETE FROM [Li] WHERE [Id]=@id;";
                sql += "DELETE FROM [LiCellContent] WHERE [Id]=@id;";

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Changes only an existing Li content row; an unknown Id updates nothing and raises no
        /// error.
        /// </summary>
        public void Handle(UpdateLiCellContentCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [LiCellContent] SET CellContent=@con WHERE Id=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Renames the Li row only; its content row is untouched.
        /// </summary>
        public void Handle(UpdateLiNameCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [Li] SET [Name]=@name WHERE [Id]=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets one Li's SortNo; there is no batch form for Li as there is for Info.
        /// </summary>
        public void Handle(UpdateLiSortNoCommand command)
        {
            using (SQLiteConnection conn = this.CreateConn())
            {
                string sql = "UPDATE [Li] SET [SortNo]=@sortno WHERE [Id]=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 数据库升级处理
        /// </summary>
        private class Upgrades
        {

            /// <summary>
            /// 将原有类型转换为目前类型
            /// </summary>
            /// <returns></returns>
            public static InfoType GetInfoTypeFromOldType(string type)
            {
                // Null or empty types count as Shi.
                if (string.IsNullOrEmpty(type))
                {
                    return InfoType.Shi;
                }
                // Lower-cased first, so "Folder" and "FOLDER" both match "folder".
                type = type.ToLower();
                switch (type)
                {
                    case "folder":
                        return InfoType.Folder;
                    case "jian":
                        return InfoType.Jian;
                    case "shi":
                        return InfoType.Shi;
                    case "bu":
                        return InfoType.Bu;
                    // The old strings "zi" and "xiang" map to enum members whose names differ from
                    // them.
                    case "zi":
                        return InfoType.Zzllmx;
                    case "xiang":
                        return InfoType.Xzll;
                    case "zlkz":
                        return InfoType.Zlkz;
                    case "aqgn":
                        return InfoType.Aqgn;
                    case "ggys":
                        return InfoType.Ggys;
                }

                // Any other string also becomes Shi, so an unrecognised old type does not stop the
                // upgrade.
                return InfoType.Shi;//未知类型
            }

            /// <summary>
            /// 映射路径信息
            /// </summary>
            /// <returns></returns>
            public static TableInfo MappingPath(IDataReader reader)
            {
                // Names go through NodeNameClear, so tabs, carriage returns and line feeds are
                // removed and the ends trimmed; StandardId is read as nullable and the
                // DbUpgradeCommand handler writes null to FbfxId when it is empty.
                return new TableInfo()
                {
                    Id = reader.GetString("Id"),
                    ParentId = reader.GetString("ParentId"),
                    Name = CommonUtils.NodeNameClear(reader.GetString("Name")),
                    Type = reader.GetString("Type"),
                    No = reader.GetInt2("No"),
                    Content = reader.GetBytes("Content"),
                    StandardId = reader.GetInt2Nullable("StandardId")
                };
            }
            /// <summary>
            /// 结构
            /// </summary>
            public class TableInfo
            {
                /// <summary>
                /// 结构Id
                /// </summary>
                public string Id { get; set; }

                /// <summary>
                /// 结构ParentId
                /// </summary>
                public string ParentId { get; set; }

                /// <summary>
                /// 名称
                /// </summary>
                public string Name { get; set; }

                /// <summary>
                /// 类型
                /// </summary>
                public string Type { get; set; }

                /// <summary>
                /// 序号
                /// </summary>
                public int No { get; set; }

                /// <summary>
                /// 内容
                /// </summary>
                public byte[] Content { get; set; }

                /// <summary>
                /// 标准单位Id，可空
                /// </summary>
                public int? StandardId { get; set; }
            }

        }
    }
}
