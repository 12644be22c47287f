/*
 * Serves a set of bus commands against an SQLite database that holds a list table and a
 * cell-content table keyed by the same Id. Each Handle opens its own connection from the instance
 * path and the static password, runs one parameterized SQL text, and writes any result back onto
 * the command object rather than returning it. Adding and deleting touch both tables through the
 * shared Id, while queries either read one table or left-join the content onto the list rows.
 * CheckUpgradeTable1Command creates the list table and fills it from the older Li table when the
 * table is absent; the other list handlers' SQL needs that table to exist.
 */
using NY.Common.Bus;
using NY.Common.DB;
using NY.Common.Delegates;
using NY.Common.Models;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Commands.TemplateUserLies.Specials;
using WELMEREL.Contract.Entities.TemplateUserLies;
using DalveMex.DBCommandHandlesr.Utils;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace DalveMex.DBCommandHandlesr
{
    public class TemplateUserLiesCommandHandlers :
        ICommandHandler<GetLiCellContentCommand>,
        ICommandHandler<QueryLiesByMbUriCommand>,
        ICommandHandler<QueryLiesAndContentsCommand>,
        ICommandHandler<QueryLiesCommand>,
        ICommandHandler<CheckDrateBexLiExistsCommand>,
        ICommandHandler<AddLiCommand>,
        ICommandHandler<DeleteLiCommand>,
        ICommandHandler<UpdateLiCellContentCommand>,
        ICommandHandler<UpdateLiNameCommand>,
        ICommandHandler<UpdateLiSortNoCommand>,
        ICommandHandler<CheckUpgradeTable1Command>
    {
        /// <summary>
        /// Database file path, fixed per instance by the constructor.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Static, so a single SetParameter call applies to every instance, including ones built
        /// before it; until that call the value is null.
        /// </summary>
        private static string _dbPassword;
        public TemplateUserLiesCommandHandlers(string dbPath)
        {
            _dbPath = dbPath;
        }
        public static void SetParameter(string dbPassword)
        {
            _dbPassword = dbPassword;
        }
        /// <summary>
        /// Each call opens a fresh connection, and every handler wraps it in using so it is closed
        /// when the handler returns.
        /// </summary>
        private SQLiteConnection CreateConn()
        {
            return DbUtils2.OpenConn(_dbPath, _dbPassword);
        }
        /// <summary>
        /// Reads the current row by column name, so it works both for SELECT * and for the joined
        /// query, whose extra alias column it ignores. DrateBexLiId is read as nullable because the
        /// column allows NULL and migrated rows carry none.
        /// </summary>
        private LiV2 MappingLiV2(System.Data.IDataReader reader)
        {
            return new LiV2()
            {
                Id = reader.GetString("Id"),
                DrateBexLiId = reader.GetInt2Nullable("DrateBexLiId"),
                Name = reader.GetString("Name"),
                MbUri = reader.GetString("MbUri"),
                SortNo = reader.GetInt2("SortNo"),
            };
        }
        private LiCellContent MappingLiCellContent(System.Data.IDataReader reader)
        {
            return new LiCellContent()
            {
                Id = reader.GetString("Id"),
                CellContent= reader.GetBytes("CellContent"),
            };
        }
        public void Handle(GetLiCellContentCommand command)
        {
            using (var conn = CreateConn())
            {
                string sql = $"SELECT * FROM {LiCellContent.Tablename} where Id=@id";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.Id));
                // When no row has the Id, the null-conditional leaves ReturnContent null instead
                // of throwing.
                var li = cmd.GetSigle<LiCellContent>(m => MappingLiCellContent(m));
                command.ReturnContent = li?.CellContent;
            }
        }

        public void Handle(QueryLiesByMbUriCommand command)
        {
            using (var conn = CreateConn())
            {
                // Only MbUri is bound as a parameter; the table and column names are interpolated
                // from constants.
                string sql = $"SELECT * FROM {Li2.Tablename} where [{Li.MbUri_Cn}]=@uri";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@uri", command.MbUri));
                command.ReturnList = cmd.GetList<LiV2>(m => MappingLiV2(m));
            }
        }

        public void Handle(QueryLiesAndContentsCommand command)
        {
            using (var conn = CreateConn())
            {
                // A distinct alias lets the content column be read by name without colliding with
                // any column that a.* brings in.
                string cellContentField = "_BContent";
                // LEFT JOIN keeps list rows that have no content row, and for those rows the alias
                // column is NULL.
                string sql = $"SELECT a.*,b.[CellContent] AS {cellContentField} FROM [{Li2.Tablename}] a LEFT JOIN [{LiCellContent.Tablename}] b ON a.[{Li.Id_Cn}]=b.[Id]";
                var cmd = new SQLiteCommand(sql, conn);
                var li2Lst = new List<XTuple<LiV2, byte[]>>();
                // The loop reads the rows by hand because each row yields a pair of the mapped
                // list row and its content bytes.
                using (var reader=cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var li2 = MappingLiV2(reader);
                        var bytes = reader.GetBytes(cellContentField);
                        li2Lst.Add(new XTuple<LiV2, byte[]>() { Item1=li2,Item2=bytes});
                    }
                }
                command.ReturnList = li2Lst;
            }
        }

        public void Handle(QueryLiesCommand command)
        {
            using (var conn = CreateConn())
            {
                // There is no ORDER BY, so row order is whatever SQLite returns, and a caller that
                // wants SortNo order has to sort the list.
                string sql = $"SELECT * FROM [{Li2.Tablename}]";
                var cmd = new SQLiteCommand(sql, conn);
                command.ReturnList = cmd.GetList<LiV2>(m => MappingLiV2(m));
            }
        }

        public void Handle(CheckDrateBexLiExistsCommand command)
        {
            using (var conn = CreateConn())
            {
                // Only existence matters, so limit 1 stops at the first match; ReturnStatus is
                // true when a row is found.
                string sql = $"SELECT * FROM [{Li2.Tablename}] WHERE [{Li.DrateBexLiId_Cn}]=@id limit 1";
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", command.DrateBexLiId));
                var li = cmd.GetSigle<LiV2>( m => MappingLiV2(m));
                command.ReturnStatus = li!=null;
            }
        }

        public void Handle(AddLiCommand command)
        {
            using(var conn=CreateConn())
            {
                var sql= $"INSERT INTO [{Li2.Tablename}] ({Li.Id_Cn},{Li.DrateBexLiId_Cn},{Li.MbUri_Cn},{Li.Name_Cn},{Li.Sortno_Cn}) VALUES(@p1,@p2,@p3,@p4,@p5);";
                // Both inserts run as one command text and share the new Id, which is the only
                // link between a list row and its content row.
                sql += $"INSERT INTO [{LiCellContent.Tablename}] (Id,CellContent) VALUES(@p21,@p22);";

                // The Id is generated here rather than by the database, and it comes back through
                // ReturnId so the caller can address the row later; a GUID string is 36 characters
                // and fits the 50-character column.
                var id = Guid.NewGuid().ToString();
                var cmd = new System.Data.SQLite.SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p1", id));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p2", command.DrateBexLiId));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p3", command.MbUri));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p4", command.Name));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p5", command.SortNo));

                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p21", id));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@p22", command.CellContent));
                // Runs both INSERT statements in order against the same parameter set.
                cmd.ExecuteNonQuery();
                command.ReturnId = id;
            }
        }

        public void Handle(DeleteLiCommand command)
        {
            using (var conn = CreateConn())
            {
                // Both statements reuse the one @id parameter; an unknown Id deletes nothing and
                // raises no error, since the affected-row count is ignored.
                var sql = $"DELETE FROM {Li2.Tablename} WHERE {Li.Id_Cn}=@id;";
                sql +=$"DELETE FROM {LiCellContent.Tablename} WHERE Id=@id;";
                var cmd = new System.Data.SQLite.SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateLiCellContentCommand command)
        {
            using (var conn = CreateConn())
            {
                // Only updates: if the Id has no content row, nothing is inserted and the call
                // still completes.
                var sql= $"UPDATE [{LiCellContent.Tablename}] SET CellContent=@con WHERE Id=@id";
                var cmd = new System.Data.SQLite.SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@con", command.CellContent));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateLiNameCommand command)
        {
            using (var conn = CreateConn())
            {
                // Only the name changes; zero matched rows is not reported to the caller.
                var sql = $"UPDATE [{Li2.Tablename}] SET [{Li.Name_Cn}]=@name WHERE [{Li.Id_Cn}]=@id";
                var cmd = new System.Data.SQLite.SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@name", command.Name));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(UpdateLiSortNoCommand command)
        {
            using (var conn = CreateConn())
            {
                // The value is stored as given and no other rows are renumbered, so two rows can
                // end up with the same SortNo.
                var sql = $"UPDATE [{Li2.Tablename}] SET [{Li.Sortno_Cn}]=@sortno WHERE [{Li.Id_Cn}]=@id";
                var cmd = new System.Data.SQLite.SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@sortno", command.SortNo));
                cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@id", command.Id));
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(CheckUpgradeTable1Command command)
        {
            using (var conn=CreateConn())
            {
                // The check makes the upgrade run only while the table is missing, so calls after
                // a successful run do nothing.
                if (!DbBaseInfoUtils.CheckTableExistst(conn, Li2.Tablename))
                {
                    // Create and copy share one transaction: if either throws, Commit is skipped
                    // and disposing the transaction rolls back, leaving no table, so the next call
                    // tries again.
                    using(var trans=conn.BeginTransaction())
                    {
                        // The MbUri index serves the lookup by MbUri, and the DrateBexLiId index
                        // serves the existence check.
                        var sql = @"
CREATE TABLE [liv2] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [MbUri] NVARCHAR NOT NULL COLLATE NOCASE,   
  [DrateBexLiId] INTEGER NULL, 
  [Name] NVARCHAR(100) NOT NULL COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  CONSTRAINT [] PRIMARY KEY ([Id]));

CREATE INDEX [ix_liv2_MbUri] ON [liv2] ([MbUri] COLLATE NOCASE ASC);

CREATE INDEX [IX_liv2_DrateBexLiId] ON [liv2] ([DrateBexLiId]);
";
                        new SQLiteCommand(sql, conn,trans).ExecuteNonQuery();

                        // DrateBexLiId is not copied, so every moved row has a null link to an
                        // online template, and CheckDrateBexLiExistsCommand finds none of them.
                        // Only the list rows are copied; cell content is not touched here.
                        var sql1 = $"insert into [{Li2.Tablename}] ([{Li.Id_Cn}],[{Li.MbUri_Cn}],[{Li.Name_Cn}],[{Li.Sortno_Cn}]) select [Id],[MbUri],[Name],[SortNo] from [Li];";
                        new SQLiteCommand(sql1, conn, trans).ExecuteNonQuery();

                        // Commits only after both the create and the copy have succeeded.
                        trans.Commit();
                    }
                }
            }
        }
    }
}
