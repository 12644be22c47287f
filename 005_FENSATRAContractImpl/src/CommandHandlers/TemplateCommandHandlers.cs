/*
 * Executes write commands for template rows and standard rows against a SQLite database file named
 * by each command. Every Handle opens its own connection through OpenConn. OpenConn pairs the
 * command's file path with the one password held in a static field, so SetDatabasePassword has to
 * run before the first command for that password to take effect. Each handler builds its SQL from
 * the table names in Tables and the column-name constants on TemplateInfo or Standard, binds the
 * command's values as parameters and runs a single statement. Adding a child info first reads the
 * parent row on the same connection, then returns the new record through the command.
 */
using System;
using System.Linq;
using NY.Common.Bus;
using FENSATRA.Contract.Commands.Template;
using System.Data.SQLite;
using FENSATRA.Contract.Entites.Template;
using NY.Common.Utils;
using NY.Common.Exceptions;
using FENSATRA.ContractImpl.Utils;
using NY.Common.Utils.Security;

namespace FENSATRA.ContractImpl.CommandHandlers
{
   /// <summary>
   /// Handlers keep no per-instance state; the only shared state is the static password, so every
   /// instance opens connections with the same value.
   /// </summary>
   public class TemplateCommandHandlers :
        ICommandHandler<UpdateInfoNameCommand>,
        ICommandHandler<UpdateInfoContentCommand>,
        ICommandHandler<UpdateInfoCommand>,
        ICommandHandler<UpdateInfoSortCommand>,
        ICommandHandler<UpdateInfoParentCommand>,
        ICommandHandler<DeleteInfoCommand>,
        ICommandHandler<AddChildInfoCommand>,
        ICommandHandler<AddStandardCommand>,
        ICommandHandler<DeleteStandardByIdCommand>,
        ICommandHandler<DeleteStandardByIdAndVarNameCommand>
    {

        /// <summary>
        /// Table names are wrapped in square brackets, which SQLite accepts as identifier quoting.
        /// They are spliced in with string.Format rather than bound, because SQLite parameters can
        /// only stand for values, not for table or column names.
        /// </summary>
        static class Tables
        {
            public static string Templet = "[templet]";
            public static string Standard = "[Standard]";
        }


        /// <summary>
        /// Static, so one call to SetDatabasePassword applies to every handler instance and every
        /// database file; it stays null until that call is made.
        /// </summary>
        private static string _databasePassword;

        /// <summary>
        /// Returns a fresh connection on each call, which the caller disposes through its using
        /// block; the password passed on is whatever was stored last.
        /// </summary>
        private SQLiteConnection OpenConn(string dbFilePath)
        {
            return DbUtils.OpenConn(dbFilePath, _databasePassword);
        }
        public static void SetDatabasePassword(string databasePassword)
        {
            _databasePassword = databasePassword;
        }
  

        /// <summary>
        /// Renames one template row. The affected-row count from ExecuteNonQuery is discarded, so
        /// an InfoId that matches nothing changes nothing and raises no error. This command reads
        /// its path from ProjectFilePath, where the other commands use DbFilePath.
        /// </summary>
        public void Handle(UpdateInfoNameCommand command)
        {
            using (var conn = OpenConn(command.ProjectFilePath))
            {
                string sql = string.Format("update {0} set {1}=@name where {2}=@id", Tables.Templet, TemplateInfo.EpNameFieldName, TemplateInfo.EpIdFieldName);
                var parms = new { id = command.InfoId, name = command.NewName, };

                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));
                cmd.Parameters.Add(new SQLiteParameter("@name", parms.name));

                cmd.ExecuteNonQuery();

            }
        }


        /// <summary>
        /// Replaces the content column of one template row; as with the rename, an unmatched id is
        /// silently a no-op.
        /// </summary>
        public void Handle(UpdateInfoContentCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("update {0} set {1}=@content where {2}=@id", Tables.Templet, TemplateInfo.EpContentFieldName, TemplateInfo.EpIdFieldName);
                var parms = new
                {
                    id = command.InfoId,
                    content = command.Content
                };
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));
                cmd.Parameters.Add(new SQLiteParameter("@content", parms.content));

                cmd.ExecuteNonQuery();

            }
        }


        /// <summary>
        /// Overwrites name, type, JianBu and JianNo together in one statement, so the caller must
        /// supply current values for all four even when only one changes.
        /// </summary>
        public void Handle(UpdateInfoCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("update {0} set {1}=@name, {2}=@type, {3}=@jianBu, {4}=@jianNo where {5}=@id", Tables.Templet, TemplateInfo.EpNameFieldName,
                    TemplateInfo.EpTypeFieldName,TemplateInfo.EpJianBuFieldName,TemplateInfo.EpJianNoFieldName, TemplateInfo.EpIdFieldName);
                // Type is bound as its ToString() text rather than as the raw value, so the column
                // holds the string form.
                var parms = new
                {
                    id = command.InfoId,
                    name = command.Name,
                    type=command.Type.ToString(),
                    jianBu=command.JianBu,
                    jianNo=command.JianNo
                };
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));
                cmd.Parameters.Add(new SQLiteParameter("@name", parms.name));
                cmd.Parameters.Add(new SQLiteParameter("@type", parms.type));
                cmd.Parameters.Add(new SQLiteParameter("@jianBu", parms.jianBu));
                cmd.Parameters.Add(new SQLiteParameter("@jianNo", parms.jianNo));

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets only the sort-number column; sibling rows keep their numbers, so any renumbering of
        /// the others is left to the caller.
        /// </summary>
        public void Handle(UpdateInfoSortCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("update {0} set {1}=@no where {2}=@id", Tables.Templet, TemplateInfo.EpNoFieldName, TemplateInfo.EpIdFieldName);
                var parms = new
                {
                    id = command.InfoId,
                    no = command.SortNo
                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));
                cmd.Parameters.Add(new SQLiteParameter("@no", parms.no));

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Moves a row under another parent and sets its sort number in the same statement, so the
        /// row is never left under the new parent with its old position. This handler does not
        /// check that the new parent exists, unlike AddChildInfo.
        /// </summary>
        public void Handle(UpdateInfoParentCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("update {0} set {1}=@parentId, {2}=@no where {3}=@id", Tables.Templet, TemplateInfo.EpParentIdFieldName, TemplateInfo.EpNoFieldName, TemplateInfo.EpIdFieldName);
                var parms = new
                {
                    id = command.InfoId,
                    parentId = command.ParentId,
                    no = command.SortNo
                };


                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));
                cmd.Parameters.Add(new SQLiteParameter("@parentId", parms.parentId));
                cmd.Parameters.Add(new SQLiteParameter("@no", parms.no));

                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Removes the template row with the given id; an id that matches nothing deletes nothing
        /// and raises no error.
        /// </summary>
        public void Handle(DeleteInfoCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("delete from {0} where id=@id", Tables.Templet);
                var parms = new
                {
                    id = command.InfoId
                };
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));

                cmd.ExecuteNonQuery();
            }
        }



        /// <summary>
        /// Validates the parent, then inserts a new child row with a generated id and hands the
        /// stored record back through command.ReturnInfo.
        /// </summary>
        public void Handle(AddChildInfoCommand command)
        {
            // A null or empty ParentId fails here, before any database file is opened.
            if (string.IsNullOrEmpty(command.ParentId))
            {
                throw new BizException("父级不能为空");
            }
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("select * from {0} where {1}=@id", Tables.Templet,TemplateInfo.EpIdFieldName);
                var parms = new
                {
                    id = command.ParentId,
                };
                SQLiteCommand cmdParent = new SQLiteCommand(sql, conn);
                cmdParent.Parameters.Add(new SQLiteParameter("@id", parms.id));


                // GetSigle maps the parent row through Mappings.TemplateInfoMapping. A null result
                // means no row has that id; it is reported as a BizException, so nothing is
                // inserted.
                var parent = DbUtils.GetSigle<TemplateInfo>(cmdParent, m => Mappings.TemplateInfoMapping(m));
                if (parent == null)
                {
                    throw new BizException("该父级不存在");
                }



                int no = command.SortNo;

                // Id is a new GUID string, so the caller never supplies it and each call creates a
                // distinct row. The sort number is stored as text: SortNo 3 becomes "3".
                var info = new TemplateInfo()
                {
                    ParentId = command.ParentId,
                    Content = command.Content,
                    FenXiangId = command.FenXiangId,
                    Name = command.Name,
                    Type = command.InfoType,
                    JianBu = command.Name,
                    No = no.ToString(),
                    JianNo = command.JianNo,
                    Id = Guid.NewGuid().ToString()
                };
                //新增
                string newsql = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) VALUES(@{10},@{11},@{12},@{13},@{14},@{15},@{16},@{17},@{18})",
                                            Tables.Templet,TemplateInfo.EpIdFieldName,TemplateInfo.EpContentFieldName,TemplateInfo.EpNameFieldName,
                                            TemplateInfo.EpTypeFieldName,TemplateInfo.EpNoFieldName,TemplateInfo.EpParentIdFieldName,TemplateInfo.EpJianBuFieldName,TemplateInfo.EpJianNoFieldName,TemplateInfo.EpFenXiangIdFieldName,
                                            TemplateInfo.EpIdFieldName,TemplateInfo.EpContentFieldName,TemplateInfo.EpNameFieldName,TemplateInfo.EpTypeFieldName,TemplateInfo.EpNoFieldName,
                                            TemplateInfo.EpParentIdFieldName,TemplateInfo.EpJianBuFieldName,TemplateInfo.EpJianNoFieldName,TemplateInfo.EpFenXiangIdFieldName);
                // The VALUES placeholders are built from the same field-name constants as the
                // column list, so each parameter name added here has to equal '@' plus the
                // matching constant. Parameters are matched by name, so the order in which they
                // are added does not matter.
                SQLiteCommand cmd = new SQLiteCommand(newsql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@ParentId", info.ParentId));
                cmd.Parameters.Add(new SQLiteParameter("@Content", info.Content));
                cmd.Parameters.Add(new SQLiteParameter("@FenXiangId", info.FenXiangId));
                cmd.Parameters.Add(new SQLiteParameter("@Name", info.Name));
                cmd.Parameters.Add(new SQLiteParameter("@Type", info.Type));
                cmd.Parameters.Add(new SQLiteParameter("@JianBu", info.JianBu));
                cmd.Parameters.Add(new SQLiteParameter("@No", info.No));
                cmd.Parameters.Add(new SQLiteParameter("@JianNo", info.JianNo));
                cmd.Parameters.Add(new SQLiteParameter("@Id", info.Id));
                cmd.ExecuteNonQuery();

                // The caller reads the stored record, including its generated Id, from the command
                // after Handle returns.
                command.ReturnInfo = info;

            }
        }

        /// <summary>
        /// Inserts one Standard row covering all thirteen columns; unlike AddChildInfo, the Id
        /// comes from the command rather than being generated here.
        /// </summary>
        public void Handle(AddStandardCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                // Placeholders {14} through {26} repeat the column constants in the same order as
                // {1} through {13}, so each VALUES entry becomes '@' plus its own column name.
                string newsql = string.Format(@"
INSERT INTO {0} (
{1},
{2},
{3},
{4},
{5},
{6},
{7},
{8},
{9},
{10},
{11},
{12},
{13}
) VALUES(
@{14},
@{15},
@{16},
@{17},
@{18},
@{19},
@{20},
@{21},
@{22},
@{23},
@{24},
@{25},
@{26}
)",Tables.Standard,Standard.EpIdFieldName,Standard.EpVarNameFieldName,Standard.EpTableNameFieldName,Standard.EpItemTypeFieldName,
Standard.EpItemNameFieldName,Standard.EpItemNoFieldName,Standard.EpItemContentFieldName,Standard.EpMinColFieldName,Standard.EpRealColFieldName,
Standard.EpSaveColFieldName,Standard.EpResultColFieldName,Standard.EpCoefficientFieldName,Standard.EpRandomNumFieldName,Standard.EpIdFieldName,
Standard.EpVarNameFieldName,Standard.EpTableNameFieldName,Standard.EpItemTypeFieldName,
Standard.EpItemNameFieldName,Standard.EpItemNoFieldName,Standard.EpItemContentFieldName,Standard.EpMinColFieldName,Standard.EpRealColFieldName,
Standard.EpSaveColFieldName,Standard.EpResultColFieldName,Standard.EpCoefficientFieldName,Standard.EpRandomNumFieldName);
                Standard standard = new Standard()
                {
                    Id=command.Id,
                    Coefficient=command.Coefficient,
                    ItemContent=command.ItemContent,
                    ItemName=command.ItemName,
                    ItemNo=command.ItemNo,
                    ItemType=command.ItemType,
                    MinCol=command.MinCol,
                    RandomNum=command.RandomNum,
                    RealCol=command.RealCol,
                    ResultCol=command.ResultCol,
                    SaveCol=command.SaveCol,
                    TableName=command.TableName,
                    VarName=command.VarName,
                };
                // These parameter names must match the placeholders built above; because they are
                // matched by name, their order differs from the column list without effect.
                SQLiteCommand cmd = new SQLiteCommand(newsql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@Id", standard.Id));
                cmd.Parameters.Add(new SQLiteParameter("@Coefficient", standard.Coefficient));
                cmd.Parameters.Add(new SQLiteParameter("@ItemContent", standard.ItemContent));
                cmd.Parameters.Add(new SQLiteParameter("@ItemName", standard.ItemName));
                cmd.Parameters.Add(new SQLiteParameter("@ItemNo", standard.ItemNo));
                cmd.Parameters.Add(new SQLiteParameter("@ItemType", standard.ItemType));
                cmd.Parameters.Add(new SQLiteParameter("@MinCol", standard.MinCol));
                cmd.Parameters.Add(new SQLiteParameter("@RandomNum", standard.RandomNum));
                cmd.Parameters.Add(new SQLiteParameter("@RealCol", standard.RealCol));
                cmd.Parameters.Add(new SQLiteParameter("@ResultCol", standard.ResultCol));
                cmd.Parameters.Add(new SQLiteParameter("@SaveCol", standard.SaveCol));
                cmd.Parameters.Add(new SQLiteParameter("@TableName", standard.TableName));
                cmd.Parameters.Add(new SQLiteParameter("@VarName", standard.VarName));
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Deletes every Standard row with this id, whatever its variable name.
        /// </summary>
        public void Handle(DeleteStandardByIdCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("delete from {0} where {1}=@id", Tables.Standard,Standard.EpIdFieldName);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Narrower than the id-only delete: both id and VarName must match, so rows with the same
        /// id but another variable name remain.
        /// </summary>
        public void Handle(DeleteStandardByIdAndVarNameCommand command)
        {
            using (var conn = OpenConn(command.DbFilePath))
            {
                string sql = string.Format("delete from {0} where {1}=@id and {2}=@varName", Tables.Standard,Standard.EpIdFieldName,Standard.EpVarNameFieldName);
                var parms = new
                {
                    id = command.Id,
                    varName=command.VarName
                };
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", parms.id));
                cmd.Parameters.Add(new SQLiteParameter("@varName", parms.varName));

                cmd.ExecuteNonQuery();
            }
        }
    }
}
