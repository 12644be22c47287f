/*
 * Applies project edit commands to a project's SQLite file. Each Handle call opens its own
 * connection to command.ProjectFilePath using the password held in a static field, runs
 * parameterized SQL, and disposes the connection when it returns. The tree-node handlers update,
 * insert or delete rows of the [path] table by id, while the setting handlers write note/content
 * rows into [baseInfoItem]. SetDatabasePassword is static and shared by every instance, so it has
 * to be called before any handler runs. Only BatchAppendSettingCommand wraps its writes in a
 * transaction; the other handlers run each statement in SQLite's default autocommit mode.
 */
using System.Data.SQLite;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Utils;
using FENSATRA.Contract.Commands.Project;
using FENSATRA.Contract.Entites.Project;
using System;
using FENSATRA.ContractImpl.Utils;


namespace FENSATRA.ContractImpl.CommandHandlers
{
    public class ProjectCommandHandlers :
        ICommandHandler<UpdateInfoNameCommand>,
        ICommandHandler<UpdateInfoContentCommand>,
        ICommandHandler<UpdateInfoCommand>,
        ICommandHandler<UpdateInfoSortCommand>,
        ICommandHandler<UpdateInfoParentCommand>,
        ICommandHandler<DeleteInfoCommand>,
        ICommandHandler<AddInfoCommand>,
        ICommandHandler<SetSettingCommand>,
        ICommandHandler<BatchAppendSettingCommand>
    {
        /// <summary>
        /// Table names are bracketed so SQLite reads them as quoted identifiers. They are spliced
        /// into the SQL text, while every value in this class goes in as a parameter.
        /// </summary>
        private static class Tables
        {
            public static string path = "[path]";
            public static string Setting = "[baseInfoItem]";
        }

        /// <summary>
        /// Static, so one value set through SetDatabasePassword applies to all instances and to
        /// every file this class opens.
        /// </summary>
        private static string _databasePassword;
        SQLiteConnection OpenConn(string projectFilePath)
        {
            return DbUtils.OpenConn(projectFilePath, _databasePassword);
        }



        /// <summary>
        /// Removes every setting row with the given note, whatever its PType. A note with no rows
        /// deletes nothing and raises no error.
        /// </summary>
        private void DeleteSettingByNote(SQLiteConnection conn, string note)
        {
            string sql = $"DELETE FROM {Tables.Setting} WHERE PNote=@PNote";
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.Add(new SQLiteParameter("@PNote", note));

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Each call inserts a fresh row with a new GUID as Id, so calling it twice with the same
        /// note and content yields two rows rather than an update. The type is stored as the enum
        /// member's name.
        /// </summary>
        private void AddSetting(SQLiteConnection conn, ProjectSettingType type, string note, string content)
        {
            string sql =
                $"INSERT INTO {Tables.Setting} (Id,PType,PNote,PContent) VALUES(@Id,@PType,@PNote,@PContent)";

            var v =  new
            {
                Id = Guid.NewGuid().ToString(),
                PNote = note,
                PType = type.ToString(),
                PContent = content,
            };

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.Add(new SQLiteParameter("@Id", v.Id));
            cmd.Parameters.Add(new SQLiteParameter("@PNote", v.PNote));
            cmd.Parameters.Add(new SQLiteParameter("@PType", v.PType));
            cmd.Parameters.Add(new SQLiteParameter("@PContent", v.PContent));

            cmd.ExecuteNonQuery();
        }

        public static void SetDatabasePassword(string databasePassword)
        {
            _databasePassword = databasePassword;
        }



        /// <summary>
        /// Renames one node by id. The affected-row count from ExecuteNonQuery is ignored here and
        /// in the other update handlers, so an unknown id silently changes nothing.
        /// </summary>
        public void Handle(UpdateInfoNameCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {

                string sql = $"update {Tables.path} set {ProjectInfo.FieldNames.Name}=@name where {ProjectInfo.FieldNames.Id}=@id";

                var v = new
                {
                    id = command.InfoId,
                    name = command.NewName,

                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", v.id));
                cmd.Parameters.Add(new SQLiteParameter("@name", v.name));


                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Replaces only the Content column of the row with this id; every other column keeps its
        /// value.
        /// </summary>
        public void Handle(UpdateInfoContentCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {

                string sql = $"update {Tables.path} set {ProjectInfo.FieldNames.Content}=@content where {ProjectInfo.FieldNames.Id}=@id";

                var v = new
                {
                    id = command.InfoId,
                    content = command.Content,

                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", v.id));
                cmd.Parameters.Add(new SQLiteParameter("@content", v.content));


                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites Name, Type, JianBu and JianNo together and leaves Content, No and ParentId
        /// untouched. Type is stored as its enum name, which is the same form AddInfoCommand
        /// writes.
        /// </summary>
        public void Handle(UpdateInfoCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {

                string sql =
                    $"update {Tables.path} set {ProjectInfo.FieldNames.Name}=@name, {ProjectInfo.FieldNames.Type}=@type, {ProjectInfo.FieldNames.JianBu}=@jianBu, {ProjectInfo.FieldNames.JianNo}=@jianNo where {ProjectInfo.FieldNames.Id}=@id";

                var v = new
                {
                    id = command.InfoId,
                    name = command.Name,
                    type = command.Type.ToString(),
                    jianBu = command.JianBu,
                    jianNo = command.JianNo,
                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", v.id));
                cmd.Parameters.Add(new SQLiteParameter("@name", v.name));
                cmd.Parameters.Add(new SQLiteParameter("@type", v.type));
                cmd.Parameters.Add(new SQLiteParameter("@jianBu", v.jianBu));
                cmd.Parameters.Add(new SQLiteParameter("@jianNo", v.jianNo));



                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only this row's No changes. Sibling rows are not renumbered, so keeping sort numbers
        /// distinct within a parent is up to the caller.
        /// </summary>
        public void Handle(UpdateInfoSortCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {

                string sql = $"update {Tables.path} set {ProjectInfo.FieldNames.No}=@no where {ProjectInfo.FieldNames.Id}=@id";

                var v = new
                {
                    id = command.InfoId,
                    no = command.SortNo,

                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", v.id));
                cmd.Parameters.Add(new SQLiteParameter("@no", v.no));


                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets the new parent and the node's position under it in one statement, so the row never
        /// holds the new parent with the old sort number. Unlike AddInfoCommand, this handler does
        /// not check that the parent id exists.
        /// </summary>
        public void Handle(UpdateInfoParentCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {

                string sql =
                    $"update {Tables.path} set {ProjectInfo.FieldNames.ParentId}=@parentId, {ProjectInfo.FieldNames.No}=@no where {ProjectInfo.FieldNames.Id}=@id";

                var v = new
                {
                    id = command.InfoId,
                    parentId = command.ParentId,
                    no = command.SortNo,
                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", v.id));
                cmd.Parameters.Add(new SQLiteParameter("@parentId", v.parentId));
                cmd.Parameters.Add(new SQLiteParameter("@no", v.no));



                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes only the row with this id. Rows whose ParentId points at it are not touched by
        /// this statement.
        /// </summary>
        public void Handle(DeleteInfoCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {
                string sql = $"delete from {Tables.path} where id=@id";

                var v = new
                {
                    id = command.InfoId,


                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", v.id));

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one node and hands it back through command.ReturnInfo, so callers read the
        /// result from the command object after dispatch.
        /// </summary>
        public void Handle(AddInfoCommand command)
        {
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {
                // A null or empty ParentId means a root node and skips the check. Otherwise the
                // parent row must already exist in the same file, or a BizException is thrown
                // before anything is written.
                if (!string.IsNullOrEmpty(command.ParentId))
                {
                    string sqlParent = $"select * from {Tables.path} where {ProjectInfo.FieldNames.Id}=@id";
                    SQLiteCommand cmdParent = new SQLiteCommand(sqlParent, conn);
                    cmdParent.Parameters.Add(new SQLiteParameter("@id", command.ParentId));

                    var parentResult = cmdParent.GetSigle(m => m.ProjectInfo2Mapping());
                    if (parentResult == null)
                    {
                        throw new BizException("该父级不存在");
                    }
                }

                var sortNo = command.SortNo;
             


                // No is stored as text, so a SortNo of 3 is written as "3".
                var v = new ProjectInfo2()
                {
                    ParentId = command.ParentId,
                    Content = command.Content,
                    FilePath = command.FilePath,
                    Name = command.Name,
                    Type = command.InfoType,
                    JianBu = command.Name,
                    No = sortNo.ToString(),
                    JianNo = command.JianNo


                };

                // A caller-supplied InfoId is kept as is, which lets the caller know the id before
                // the insert. An empty one gets a new GUID.
                if (string.IsNullOrEmpty(command.InfoId))
                {
                    v.Id = Guid.NewGuid().ToString();
                }
                else
                {
                    v.Id = command.InfoId;
                }
                // The column list and the parameter names are both built from
                // ProjectInfo.FieldNames, so each @name lines up with the column it fills. The Add
                // calls below must use the same names.
                string sql =
                    $"INSERT INTO {Tables.path} ({ProjectInfo.FieldNames.Id},{ProjectInfo.FieldNames.Content},{ProjectInfo.FieldNames.Name},{ProjectInfo.FieldNames.Type},{ProjectInfo.FieldNames.No},{ProjectInfo.FieldNames.ParentId},{ProjectInfo.FieldNames.JianBu},{ProjectInfo.FieldNames.JianNo},{ProjectInfo.FieldNames.FilePath}) VALUES(@{ProjectInfo.FieldNames.Id},@{ProjectInfo.FieldNames.Content},@{ProjectInfo.FieldNames.Name},@{ProjectInfo.FieldNames.Type},@{ProjectInfo.FieldNames.No},@{ProjectInfo.FieldNames.ParentId},@{ProjectInfo.FieldNames.JianBu},@{ProjectInfo.FieldNames.JianNo},@{ProjectInfo.FieldNames.FilePath})";

                var data = new
                {
                    v.ParentId,
                    v.Content,
                    v.FilePath,
                    v.Name,
                    Type = v.Type.ToString(),
                    JianBu = v.Name,
                    v.No,
                    v.JianNo,

                    v.Id
                };
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.ParentId, data.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.Content, data.Content));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.FilePath, data.FilePath));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.Name, data.Name));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.Type, data.Type));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.JianBu, data.JianBu));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.No, data.No));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.JianNo, data.JianNo));
                cmd.Parameters.Add(new SQLiteParameter("@" + ProjectInfo.FieldNames.Id, data.Id));

                cmd.ExecuteNonQuery();

                // ReturnInfo is set only after ExecuteNonQuery returns, so if the insert throws it
                // keeps its previous value.
                command.ReturnInfo = v.ToProjectInfo();
            }
        }

        /// <summary>
        /// Replaces the whole set of contents for one note. All existing rows with that note are
        /// deleted, then one row is inserted per content. For Note "A" and Contents ["x","y"], the
        /// old A rows are removed and two new BaseInfo rows appear. A null Contents therefore just
        /// clears the note.
        /// </summary>
        public void Handle(SetSettingCommand command)
        {
            // Checked before the connection is opened, so an empty note never touches the file.
            if (string.IsNullOrEmpty(command.Note))
            {
                throw new BizException("代码不能为空");
            }
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {
                DeleteSettingByNote(conn, command.Note);
                if (command.Contents != null)
                {
                    foreach (string content in command.Contents)
                    {
                        AddSetting(conn, ProjectSettingType.BaseInfo, command.Note, content);
                    }
                }
            }
        }

        /// <summary>
        /// Appends rows without deleting existing ones, so sending the same batch twice stores its
        /// rows twice.
        /// </summary>
        public void Handle(BatchAppendSettingCommand command)
        {
            // Null or empty input returns before any connection is opened.
            if (command.NoteAndContents == null || command.NoteAndContents.Count == 0)
            {
                return;
            }
            using (SQLiteConnection conn = OpenConn(command.ProjectFilePath))
            {
                // All inserts share one transaction. Either the whole batch is stored, or, if any
                // insert throws, the uncommitted transaction is disposed and all of it rolls back.
                using (var trans = conn.BeginTransaction())
                {
                    foreach (var kv in command.NoteAndContents)
                    {
                        var note = kv.Key;
                        // An entry with an empty note or a null list is skipped rather than
                        // rejected. If every entry is skipped, the transaction still commits with
                        // nothing written.
                        if (string.IsNullOrEmpty(note))
                        {
                            continue;
                        }
                        var vs = kv.Value;
                        if (vs == null)
                        {
                            continue;
                        }
                        foreach (var content in vs)
                        {
                            var data = new
                            {
                                Id = Guid.NewGuid().ToString(),
                                PType = ProjectSettingType.BaseInfo.ToString(),
                                PNote = note,
                                PContent = content

                            };

                            var sql = $"INSERT INTO {Tables.Setting} (Id,PType,PNote,PContent) VALUES(@Id,@PType,@PNote,@PContent)";
                            // Passing trans enlists each insert in the batch transaction.
                            SQLiteCommand cmd = new SQLiteCommand(sql, conn, trans);
                            cmd.Parameters.Add(new SQLiteParameter("@Id", data.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@PType", data.PType));
                            cmd.Parameters.Add(new SQLiteParameter("@PNote", data.PNote));
                            cmd.Parameters.Add(new SQLiteParameter("@PContent", data.PContent));

                            cmd.ExecuteNonQuery();
                        }
                    }
                    trans.Commit();
                }
            }

        }
    }
}
