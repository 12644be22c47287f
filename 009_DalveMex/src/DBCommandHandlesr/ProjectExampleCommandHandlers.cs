/*
 * Stores and reads examples, their infos, and each info's cell content, part text and relations in
 * a SQLite file opened with a shared password. One class handles twenty command types from the
 * bus. Each Handle call opens its own connection through CreateConn, runs parameterized SQL and
 * writes any result back into Return properties on the command object. Table and column names come
 * from nameof on the entity types, so renaming an entity property renames the SQL column it
 * targets. Multi-statement writes and deletes run inside one transaction, and SetParameter has to
 * set the static password before handlers open connections.
 */
using System;
using System.Text;
using NY.Common.Delegates;
using NY.Common.Bus;
using NY.Common.DB;
using WELMEREL.Contract.Commands.ProjectExamples.Infos;
using WELMEREL.Contract.Entities.ProjectExamples;
using static WELMEREL.Contract.Commands.ProjectExamples.Relations.SaveRelationCommand;
using WELMEREL.Contract.Commands.ProjectExamples.Relations;
using System.Data.SQLite;
using System.Data.Common;
using WELMEREL.Contract.Commands.ProjectExamples.Examples;
using DalveMex.DBCommandHandlesr.Utils;
using static WELMEREL.Contract.Commands.ProjectExamples.Specials.BatchAddDataCommand;
using WELMEREL.Contract.Commands.ProjectExamples.Specials;
using WELMEREL.Contract.Commands.ProjectExamples.InfoParts;
using WELMEREL.Contract.Commands.ProjectExamples.Queries;

namespace DalveMex.DBCommandHandlesr
{
    /// <summary>
    /// Holds no per-call state; the only fields are the path delegate and the static password, so
    /// one instance can serve every command type listed here.
    /// </summary>
    public class ProjectExampleCommandHandlers : ICommandHandler<GetInfoCellContentCommand>, ICommandHandler<QueryExampleInfoRelationsCommand>, ICommandHandler<QueryExampleInfosCommand>, ICommandHandler<QueryInfosByParentCommand>, ICommandHandler<GetInfoPartCommand>, ICommandHandler<QueryExamplesCommand>, ICommandHandler<QueryExampleInfosAndCellContentsAndPartsAndRelationsCommand>, ICommandHandler<BatchAddDataCommand>, ICommandHandler<AddExampleCommand>, ICommandHandler<UpdateExampleCommand>, ICommandHandler<DeleteExampleCommand>, ICommandHandler<SaveRelationCommand>, ICommandHandler<SaveInfoPartCommand>, ICommandHandler<AddInfoCommand>, ICommandHandler<DeleteInfoCommand>, ICommandHandler<UpdateInfoCellContentCommand>, ICommandHandler<UpdateInfoParentCommand>, ICommandHandler<UpdateInfoPropertyCommand>, ICommandHandler<UpdateInfoSortNoCommand>, ICommandHandler<UpdateInfosSortNoCommand>
    {
        /// <summary>
        /// Invoked on every CreateConn, so the database path is resolved again for each command and
        /// can change between calls without rebuilding the handler.
        /// </summary>
        private NY.Common.Delegates.Func<string> _dbPathGetFunc;



        /// <summary>
        /// Static, so one SetParameter call affects every instance; it is read at each CreateConn,
        /// so a later change applies only to connections opened afterwards.
        /// </summary>
        private static string _dbPassword;

        public ProjectExampleCommandHandlers(NY.Common.Delegates.Func<string> dbPathGetFunc)
        {
            _dbPathGetFunc = dbPathGetFunc;
        }

        /// <summary>
        /// Must run before the first command is handled if the file needs a password, because
        /// CreateConn passes whatever value is stored, which is null if this was never called.
        /// </summary>
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }

        /// <summary>
        /// Every caller wraps the result in using, so a connection lives for exactly one Handle
        /// call and nothing is shared or cached between commands.
        /// </summary>
        SQLiteConnection CreateConn()
        {
            var dbPath = this._dbPathGetFunc.Invoke();
            return DbUtils2.OpenConn(dbPath, _dbPassword);
        }

        /// <summary>
        /// Maps the current row of a SELECT * on the Info table. InfoType is read as an integer and
        /// parsed to the enum, matching the Convert.ToInt32 used wherever infos are written.
        /// </summary>
        Info MappingInfo(System.Data.IDataReader reader)
        {
            return new Info()
            {
                Id = reader.GetReaderString("Id"),
                ExampleId = reader.GetReaderString("ExampleId"),
                ParentId = reader.GetReaderString("ParentId"),
                Name = reader.GetReaderString("Name"),
                FbfxId = reader.GetReaderString("FbfxId"),
                InfoType = NY.Common.Utils.EnumUtils.Parse<WELMEREL.Contract.Entities.ProjectExamples.InfoType>(reader.GetReaderInt2("InfoType")),
                MbUri = reader.GetReaderString("MbUri"),
                SortNo = reader.GetReaderInt2("SortNo"),
                Deleted = reader.GetBoolean("Deleted"),
                DeleteDateTime = reader.GetDateTimeNullable("DeleteDateTime")
            };
        }

        /// <summary>
        /// The row key Id is the owning Info's Id, which is how the combined query's join and both
        /// delete handlers find it; CellContent comes back as raw bytes.
        /// </summary>
        InfoCellContent MappingInfoCellContent(System.Data.IDataReader reader)
        {
            return new InfoCellContent()
            {
                Id = reader.GetReaderString("Id"),
                CellContent = reader.GetReaderBytes("CellContent"),
            };
        }


        /// <summary>
        /// InfoId is the owning info and RelationInfoId the target; DateDiffer is read through the
        /// nullable accessor while SortNo is read as a plain integer.
        /// </summary>
        InfoRelation MappingInfoRelation(System.Data.IDataReader reader)
        {
            return new InfoRelation()
            {
                Id = reader.GetString("Id"),
                InfoId = reader.GetString("InfoId"),
                FolderName = reader.GetString("FolderName"),
                RelationInfoId = reader.GetString("RelationInfoId"),
                DateDiffer = reader.GetInt2Nullable("DateDiffer"),
                SortNo = reader.GetInt2("SortNo")
            };
        }



        /// <summary>
        /// Has no Id of its own: InfoId is the key, and SaveInfoPart's update-then-insert keeps one
        /// part row per info.
        /// </summary>
        InfoPart MappingInfoPart(System.Data.IDataReader reader)
        {
            return new InfoPart()
            {
                InfoId=reader.GetReaderString("InfoId"),
                Content = reader.GetReaderString("Content")
            };
        }

        /// <summary>
        /// Only Id and Name are mapped, the two columns AddExample writes.
        /// </summary>
        Example MappingExample(System.Data.IDataReader reader)
        {
            return new Example()
            {
                Id = reader.GetReaderString("Id"),
                Name = reader.GetReaderString("Name")
            };
        }

        /// <summary>
        /// Returns every info of the example as one flat list; there is no ORDER BY, so callers
        /// wanting tree or display order must use ParentId and SortNo themselves.
        /// </summary>
        public void Handle(QueryExampleInfosCommand command)
        {
            using (var conn = this.CreateConn())
            {
                var sql = $@"SELECT * FROM [{nameof(Info)}] WHERE [{nameof(Info.ExampleId)}]=@exampleid";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@exampleid", command.ExampleId));
                command.ReturnList = cmd.GetList(m => MappingInfo(m));
            }
        }

        public void Handle(GetInfoPartCommand command)
        {
            using (var conn = this.CreateConn())
            {
                var sql = $"SELECT * FROM [{nameof(InfoPart)}] where [{nameof(InfoPart.InfoId)}]=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                // The null-conditional makes ReturnPartContent null instead of throwing when
                // GetSigle returns null.
                command.ReturnPartContent = cmd.GetSigle(m => MappingInfoPart(m))?.Content;
            }
        }
        /// <summary>
        /// Returns only the direct children of ParentId, one level deep, not the whole subtree.
        /// </summary>
        public void Handle(QueryInfosByParentCommand command)
        {
            using (var conn = this.CreateConn())
            {
                var sql = $"SELECT * FROM {nameof(Info)} WHERE [{nameof(Info.ParentId)}]=@parentid";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                command.ReturnList = cmd.GetList(m => MappingInfo(m));
            }
        }

        public void Handle(QueryExampleInfoRelationsCommand command)
        {
            using (var conn = this.CreateConn())
            {
                // The WHERE on b.ExampleId keeps only relations whose owning InfoId belongs to an
                // info of this example; relations are matched on InfoId, not RelationInfoId.
                var sql = $"SELECT a.* FROM [{nameof(InfoRelation)}] a LEFT JOIN [{nameof(Info)}] b ON a.[{nameof(InfoRelation.InfoId)}]=b.[{nameof(Info.Id)}] WHERE b.[{nameof(Info.ExampleId)}]=@exampleid";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@exampleid", command.ExampleId));
                command.ReturnRelations = cmd.GetList(m => MappingInfoRelation(m));
            }
        }
        /// <summary>
        /// Runs four reads in sequence on one connection, all filtered by the same example id, so a
        /// caller gets infos, parts, relations and cell contents in one round; the lists are
        /// separate and must be matched to infos by InfoId or Id.
        /// </summary>
        public void Handle(QueryExampleInfosAndCellContentsAndPartsAndRelationsCommand command)
        {
            using (var conn = this.CreateConn())
            {
                var sql = $"SELECT * FROM [{nameof(Info)}] WHERE [{nameof(Info.ExampleId)}]=@exampleid";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@exampleid", command.ExampleId));
                command.ReturnInfos = cmd.GetList(m => MappingInfo(m));

                // Parts are tied to infos through InfoPart.InfoId, the same key SaveInfoPart and
                // DeleteInfo use.
                var sqlstr = $"SELECT a.* FROM [{nameof(InfoPart)}] a LEFT JOIN [{nameof(Info)}] b ON a.[{nameof(InfoPart.InfoId)}]=b.[{nameof(Info.Id)}] WHERE b.[{nameof(Info.ExampleId)}]=@exampleid";
                SQLiteCommand cmd2 = new SQLiteCommand(sqlstr, conn);
                cmd2.Parameters.Add(new SQLiteParameter("@exampleid", command.ExampleId));
                command.ReturnInfoParts = cmd2.GetList(m => MappingInfoPart(m));

                var sqlstr2 = $"SELECT a.* FROM [{nameof(InfoRelation)}] a LEFT JOIN [{nameof(Info)}] b ON a.[{nameof(InfoRelation.InfoId)}]=b.[{nameof(Info.Id)}] WHERE b.[{nameof(Info.ExampleId)}]=@exampleid";
                SQLiteCommand cmd3 = new SQLiteCommand(sqlstr2, conn);
                cmd3.Parameters.Add(new SQLiteParameter("@exampleid", command.ExampleId));
                command.ReturnRelations = cmd3.GetList(m => MappingInfoRelation(m));

                // Cell contents join on their own Id column, which holds the Info's Id.
                var sqlstr3 = $"SELECT a.* FROM [{nameof(InfoCellContent)}] a LEFT JOIN [{nameof(Info)}] b ON a.[{nameof(InfoCellContent.Id)}]=b.[{nameof(Info.Id)}] WHERE b.[{nameof(Info.ExampleId)}]=@exampleid";
                SQLiteCommand cmd4 = new SQLiteCommand(sqlstr3, conn);
                cmd4.Parameters.Add(new SQLiteParameter("@exampleid", command.ExampleId));
                command.ReturnInfoCellContents = cmd4.GetList(m => MappingInfoCellContent(m));
            }
        }

        public void Handle(GetInfoCellContentCommand command)
        {
            using (var conn = this.CreateConn())
            {
                var sql = $"SELECT * FROM {nameof(InfoCellContent)} where {nameof(InfoCellContent.Id)}=@id";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                // ReturnContent is the byte array itself, or null when GetSigle returns null.
                command.ReturnContent = cmd.GetSigle(m => MappingInfoCellContent(m))?.CellContent;
            }
        }

        /// <summary>
        /// Reads the whole Example table with no filter or ordering.
        /// </summary>
        public void Handle(QueryExamplesCommand command)
        {
            using (var conn = this.CreateConn())
            {
                var sql = $"SELECT * FROM [{nameof(Example)}];";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = cmd.GetList(m => MappingExample(m));
            }
        }
        public void Handle(AddExampleCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = $"INSERT INTO [{nameof(Example)}] ([{nameof(Example.Id)}],[{nameof(Example.Name)}]) VALUES(@p1,@p2);";
                // The Id is generated here, not taken from the command. ReturnId is set only after
                // ExecuteNonQuery succeeds, so if the insert throws it keeps its previous value.
                var id = Guid.NewGuid().ToString();
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@p1", id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.Name));
                cmd.ExecuteNonQuery();
                command.ReturnId = id;
            }
        }

        public void Handle(UpdateExampleCommand command)
        {
            using (var conn = CreateConn())
            {
                // When no row has that Id the update changes nothing and raises no error.
                var sql = $"UPDATE [{nameof(Example)}] SET [{nameof(Example.Name)}]=@name WHERE [{nameof(Example.Id)}]=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Removes the example and all its infos together with their cell contents, parts and owned
        /// relations; the using blocks roll everything back if any statement throws before Commit.
        /// </summary>
        public void Handle(DeleteExampleCommand command)
        {
            using (var conn = CreateConn())
            {
                using (var tran = conn.BeginTransaction())
                {
                    // Deleting the Example row first is harmless, because the later statements
                    // select by Info.ExampleId and never read the Example table.
                    var sql = $"DELETE FROM [{nameof(Example)}] WHERE [{nameof(Example.Id)}]=@id";
                    SQLiteCommand cmd = new SQLiteCommand(sql, conn,tran);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    // The child deletes find infos through a subquery on the Info table, so they
                    // must run before the Info rows are removed; placed after that delete, the
                    // subqueries would match nothing and the child rows would stay.
                    var sqlstr = $"DELETE FROM [{nameof(InfoCellContent)}] WHERE [{nameof(InfoCellContent.Id)}] IN (SELECT [{nameof(Info.Id)}] FROM [{nameof(Info)}] WHERE [{nameof(Info.ExampleId)}]=@exampleId)";
                    SQLiteCommand cmd2 = new SQLiteCommand(sqlstr, conn, tran);
                    cmd2.Parameters.Add(new SQLiteParameter("@exampleId", command.Id));
                    cmd2.ExecuteNonQuery();

                    var sqlstr2 = $"DELETE FROM [{nameof(InfoPart)}] WHERE [{nameof(InfoPart.InfoId)}] IN (SELECT [{nameof(Info.Id)}] FROM [{nameof(Info)}] WHERE [{nameof(Info.ExampleId)}]=@exampleId)";
                    SQLiteCommand cmd3 = new SQLiteCommand(sqlstr2, conn, tran);
                    cmd3.Parameters.Add(new SQLiteParameter("@exampleId", command.Id));
                    cmd3.ExecuteNonQuery();

                    // Removes relations owned by this example's infos, matched on InfoId.
                    var sqlstr3 = $"DELETE FROM [{nameof(InfoRelation)}] WHERE [{nameof(InfoRelation.InfoId)}] IN (SELECT [{nameof(Info.Id)}] FROM [{nameof(Info)}] WHERE [{nameof(Info.ExampleId)}]=@exampleId)";
                    SQLiteCommand cmd4 = new SQLiteCommand(sqlstr3, conn, tran);
                    cmd4.Parameters.Add(new SQLiteParameter("@exampleId", command.Id));
                    cmd4.ExecuteNonQuery();
                     
                    var sqlstr4 = $"DELETE FROM [{nameof(Info)}] WHERE [{nameof(Info.ExampleId)}]=@exampleId";
                    SQLiteCommand cmd5 = new SQLiteCommand(sqlstr4, conn, tran);
                    cmd5.Parameters.Add(new SQLiteParameter("@exampleId", command.Id));
                    cmd5.ExecuteNonQuery();

                    // Without this Commit, disposing the transaction rolls back all five deletes.
                    tran.Commit();
                }
            }
        }
        
        /// <summary>
        /// Upsert by InfoId: tries UPDATE first and INSERTs only when it changed no row. For an
        /// info "x" with no part yet the UPDATE returns 0 and the INSERT creates the row; the next
        /// save for "x" finds it and updates.
        /// </summary>
        public void Handle(SaveInfoPartCommand command)
        {
            using (var conn = CreateConn())
            {
                SQLiteCommand cmd = new SQLiteCommand($"UPDATE [{nameof(InfoPart)}] SET {nameof(InfoPart.Content)}=@con WHERE {nameof(InfoPart.InfoId)}=@id ;", conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.Content));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                // ExecuteNonQuery returns the number of rows the UPDATE changed, which is the only
                // test for whether the row exists.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    var sqlstr = $"INSERT INTO [{nameof(InfoPart)}] ([{nameof(InfoPart.InfoId)}],[{nameof(InfoPart.Content)}]) VALUES(@id,@con); ";
                    SQLiteCommand cmd2 = new SQLiteCommand(sqlstr, conn);
                    cmd2.Parameters.Add(new SQLiteParameter("@con", command.Content));
                    cmd2.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
                    cmd2.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Replaces the whole relation set owned by one info: all existing rows for InfoId are
        /// deleted, then each given relation is inserted, inside one transaction.
        /// </summary>
        public void Handle(SaveRelationCommand command)
        {
            using (var conn = CreateConn())
            {
                using (var tran = conn.BeginTransaction())
                {
                    var sql = $"DELETE FROM [{nameof(InfoRelation)}] WHERE [{nameof(InfoRelation.InfoId)}]=@infoid";
                    var cmd = new SQLiteCommand(sql, conn,tran);
                    cmd.Parameters.Add(new SQLiteParameter("@infoid", command.InfoId));
                    cmd.ExecuteNonQuery();
                    // An empty Relations list leaves the info with no relations. Relations must
                    // not be null; a throw here or in the loop skips Commit and the deletion rolls
                    // back too.
                    foreach (var relation in command.Relations)
                    {
                        var sql2 = $"INSERT INTO {nameof(InfoRelation)} " +
                            $"([{nameof(InfoRelation.Id)}]," +
                            $"[{nameof(InfoRelation.InfoId)}]," +
                            $"[{nameof(InfoRelation.RelationInfoId)}]," +
                            $"[{nameof(InfoRelation.FolderName)}]," +
                            $"[{nameof(InfoRelation.DateDiffer)}]," +
                            $"[{nameof(InfoRelation.SortNo)}]" +
                            ") VALUES(@p1,@p2,@p3,@p4,@p5,@p6)";
                        var cmd2 = new SQLiteCommand(sql2, conn,tran);
                        // A fresh Guid per row, so stored relation Ids are new after every save
                        // and cannot be kept across saves.
                        cmd2.Parameters.Add(new SQLiteParameter("@p1", Guid.NewGuid().ToString()));
                        cmd2.Parameters.Add(new SQLiteParameter("@p2", command.InfoId));
                        cmd2.Parameters.Add(new SQLiteParameter("@p3",relation.InfoId));
                        cmd2.Parameters.Add(new SQLiteParameter("@p4", relation.FolderName));
                        cmd2.Parameters.Add(new SQLiteParameter("@p5", relation.DateDiffer));
                        cmd2.Parameters.Add(new SQLiteParameter("@p6", relation.SortNo));
                        cmd2.ExecuteNonQuery();
                    }
                    // Commits the delete and all inserts together, so readers never see the info
                    // with only part of its new relation set.
                    tran.Commit();
                }
            }
        }


        /// <summary>
        /// Removes one info row with its cell content, its part and every relation that touches it,
        /// in one transaction.
        /// </summary>
        public void Handle(DeleteInfoCommand command)
        {
            using (var conn = CreateConn())
            {
                using (var tran = conn.BeginTransaction())
                {
                    var sql = $"DELETE FROM {nameof(Info)} WHERE {nameof(Info.Id)}=@id;";
                    var cmd = new SQLiteCommand(sql, conn,tran);
                    cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd.ExecuteNonQuery();

                    var sqlstr = $"DELETE FROM {nameof(InfoCellContent)} WHERE {nameof(InfoCellContent.Id)}=@id;";
                    var cmd2 = new SQLiteCommand(sqlstr, conn, tran);
                    cmd2.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd2.ExecuteNonQuery();
                     
                    var sqlstr2 = $"DELETE FROM {nameof(InfoPart)} WHERE {nameof(InfoPart.InfoId)}=@id;";
                    var cmd3 = new SQLiteCommand(sqlstr2, conn, tran);
                    cmd3.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd3.ExecuteNonQuery();
                     
                    // The OR removes relations in both directions: for info A, both A→B (A owns
                    // it) and C→A (A is the target) are deleted.
                    var sqlstr3 = $"DELETE FROM [{nameof(InfoRelation)}] WHERE [{nameof(InfoRelation.InfoId)}]=@id OR [{nameof(InfoRelation.RelationInfoId)}]=@id;";
                    var cmd4 = new SQLiteCommand(sqlstr3, conn, tran);
                    cmd4.Parameters.Add(new SQLiteParameter("@id", command.Id));
                    cmd4.ExecuteNonQuery();

                    // Any failure before this line rolls back all four deletes.
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Moves the info under another parent by changing only ParentId; SortNo is left as it was.
        /// </summary>
        public void Handle(UpdateInfoParentCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = $"UPDATE [{nameof(Info)}] SET {nameof(Info.ParentId)}=@parentid WHERE {nameof(Info.Id)}=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@parentid", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }
        public void Handle(UpdateInfoSortNoCommand command)
        {
            using (var conn = CreateConn())
            {
                // Sets one info's SortNo; UpdateInfosSortNoCommand does the same for many infos
                // atomically.
                var sql = $"UPDATE [{nameof(Info)}] SET {nameof(Info.SortNo)}=@sortno WHERE {nameof(Info.Id)}=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each pair in IdAndSorts is Key = info Id and Value = new SortNo. For example {a:1, b:2}
        /// runs two UPDATEs in one transaction, so the sibling order changes completely or not at
        /// all.
        /// </summary>
        public void Handle(UpdateInfosSortNoCommand command)
        {
            using (var conn = CreateConn())
            {
                using (var tran = conn.BeginTransaction())
                {
                    var sql = $"UPDATE [{nameof(Info)}] SET {nameof(Info.SortNo)}=@sortno WHERE {nameof(Info.Id)}=@id ;";
                    foreach (var val in command.IdAndSorts)
                    {
                        // A new command per pair reuses the same SQL text, so each pair's
                        // parameters stay separate.
                        var cmd = new SQLiteCommand(sql, conn,tran);
                        cmd.Parameters.Add(new SQLiteParameter("@id", val.Key));
                        cmd.Parameters.Add(new SQLiteParameter("@sortno", val.Value));
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Overwrites Name, InfoType and FbfxId together, so the caller must pass current values
        /// for any of the three it does not mean to change.
        /// </summary>
        public void Handle(UpdateInfoPropertyCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = $"UPDATE [{nameof(Info)}] SET {nameof(Info.Name)}=@name,{nameof(Info.InfoType)}=@infotype,{nameof(Info.FbfxId)}=@fbfxid WHERE {nameof(Info.Id)}=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
                // The enum is stored as its integer value, which MappingInfo parses back.
                cmd.Parameters.Add(new SQLiteParameter("@infotype", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@fbfxid", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateInfoCellContentCommand command)
        {
            using (var conn = CreateConn())
            {
                // Update only: when no cell content row has that Id nothing changes. AddInfo and
                // BatchAddData are the handlers that create these rows.
                var sql = $"UPDATE [{nameof(InfoCellContent)}] SET {nameof(InfoCellContent.CellContent)}=@con WHERE {nameof(InfoCellContent.Id)}=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts infos, each with its cell content and part, then relations grouped by owning
        /// info, all under a single transaction and commit.
        /// </summary>
        public void Handle(BatchAddDataCommand command)
        {
            // Returns before opening a connection when both lists are null or empty. A null list
            // is skipped below.
            if (!(command.Infos?.Count > 0) && !(command.Relations?.Count > 0))
                return;
            using (var conn = CreateConn())
            {
                using (var tran = conn.BeginTransaction())
                {
                    if (command.Infos != null)
                    foreach (var info in command.Infos)
                    {
                        // Three INSERTs share one command text and run in sequence in one
                        // ExecuteNonQuery. For 2 infos this runs 2 commands writing 6 rows; a
                        // group with 3 relations then adds 3 more commands.
                        var sql = $"INSERT INTO [{nameof(Info)}] ({nameof(Info.Id)},{nameof(Info.ExampleId)},{nameof(Info.ParentId)},{nameof(Info.Name)},{nameof(Info.InfoType)},{nameof(Info.FbfxId)},{nameof(Info.SortNo)},{nameof(Info.MbUri)},{nameof(Info.Deleted)}) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9);";
                        sql += $"INSERT INTO [{nameof(InfoCellContent)}] ({nameof(InfoCellContent.Id)},{nameof(InfoCellContent.CellContent)}) VALUES(@p21,@p22);";
                        sql += $"INSERT INTO [{nameof(InfoPart)}] ({nameof(InfoPart.InfoId)},{nameof(InfoPart.Content)}) VALUES(@p31,@p32);";
                        var cmd = new SQLiteCommand(sql, conn,tran);

                        cmd.Parameters.Add(new SQLiteParameter("@p1",info.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p2", info.ExampleId));
                        cmd.Parameters.Add(new SQLiteParameter("@p3", info.ParentId));
                        cmd.Parameters.Add(new SQLiteParameter("@p4", info.Name));
                        cmd.Parameters.Add(new SQLiteParameter("@p5", Convert.ToInt32(info.InfoType)));
                        cmd.Parameters.Add(new SQLiteParameter("@p6", info.FbfxId));
                        cmd.Parameters.Add(new SQLiteParameter("@p7", info.SortNo));
                        cmd.Parameters.Add(new SQLiteParameter("@p8", info.MbUri));
                        // New infos are always stored with Deleted false, and DeleteDateTime is
                        // not written.
                        cmd.Parameters.Add(new SQLiteParameter("@p9", false));
                        cmd.Parameters.Add(new SQLiteParameter("@p21", info.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p22", info.CellContent));
                        cmd.Parameters.Add(new SQLiteParameter("@p31", info.Id));
                        cmd.Parameters.Add(new SQLiteParameter("@p32", info.PartContent));
                        cmd.ExecuteNonQuery();
                    }
                    if (command.Relations != null)
                    foreach (var relation in command.Relations)
                    {
                        // relation.InfoId is the owner for every entry of its group, and each
                        // rel.InfoId is stored as RelationInfoId. Unlike SaveRelation, existing
                        // relations are not deleted first, and each inner Relations list must be
                        // non-null.
                        foreach (var rel in relation.Relations)
                        {
                            var sql = $"INSERT INTO {nameof(InfoRelation)} ([{nameof(InfoRelation.Id)}],[{nameof(InfoRelation.InfoId)}],[{nameof(InfoRelation.RelationInfoId)}],[{nameof(InfoRelation.FolderName)}],[{nameof(InfoRelation.DateDiffer)}],[{nameof(InfoRelation.SortNo)}]) VALUES(@p1,@p2,@p3,@p4,@p5,@p6);";
                            var cmd = new SQLiteCommand(sql, conn, tran);
                            cmd.Parameters.Add(new SQLiteParameter("@p1", Guid.NewGuid().ToString()));
                            cmd.Parameters.Add(new SQLiteParameter("@p2", relation.InfoId));
                            cmd.Parameters.Add(new SQLiteParameter("@p3", rel.InfoId));
                            cmd.Parameters.Add(new SQLiteParameter("@p4", rel.FolderName));
                            cmd.Parameters.Add(new SQLiteParameter("@p5", rel.DateDiffer));
                            cmd.Parameters.Add(new SQLiteParameter("@p6", rel.SortNo));
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Committing once means a failure at any row leaves the database without any
                    // of the batch.
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Inserts the Info row and its InfoCellContent row under the caller's Id. No InfoPart row
        /// is written; SaveInfoPart's insert branch creates it on the first save.
        /// </summary>
        public void Handle(AddInfoCommand command)
        {
            using (var conn = CreateConn())
            {
                var sql = $"INSERT INTO [{nameof(Info)}] ({nameof(Info.Id)},{nameof(Info.ExampleId)},{nameof(Info.ParentId)},{nameof(Info.Name)},{nameof(Info.InfoType)},{nameof(Info.FbfxId)},{nameof(Info.SortNo)},{nameof(Info.MbUri)},{nameof(Info.Deleted)}) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9);";
                    // Both INSERTs run in one command text without a transaction, and @p1 and @p21
                    // carry the same Id so the cell content is keyed to the new info.
                    sql += $"INSERT INTO [{nameof(InfoCellContent)}] ({nameof(InfoCellContent.Id)},{nameof(InfoCellContent.CellContent)}) VALUES(@p21,@p22);";

                var cmd = new SQLiteCommand(sql, conn);

                cmd.Parameters.Add(new SQLiteParameter("@p1",command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p2", command.ExampleId));
                cmd.Parameters.Add(new SQLiteParameter("@p3", command.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@p4", command.Name));
                cmd.Parameters.Add(new SQLiteParameter("@p5", Convert.ToInt32(command.InfoType)));
                cmd.Parameters.Add(new SQLiteParameter("@p6", command.FbfxId));
                cmd.Parameters.Add(new SQLiteParameter("@p7", command.SortNo));
                cmd.Parameters.Add(new SQLiteParameter("@p8", command.MbUri));
                cmd.Parameters.Add(new SQLiteParameter("@p9", false));

                cmd.Parameters.Add(new SQLiteParameter("@p21", command.Id));
                cmd.Parameters.Add(new SQLiteParameter("@p22", command.CellContent));
                cmd.ExecuteNonQuery();
            }
        }
    }

}
