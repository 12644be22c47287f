/*
 * Reads reference data from a system database and template records from a separate template
 * database. Both paths are fixed per instance by the constructor, while both passwords are static
 * and shared by every instance, so SetDatabasePassword must be called before queries. Every query
 * opens its own connection, runs one parameterised select, and hands the reader to a Mappings
 * function through DbUtils.GetList or GetSigle, which finish reading before the connection is
 * disposed.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using NY.Common.Delegates;
using NY.Common.Utils;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.System;
using FENSATRA.Contract.Query;
using FENSATRA.ContractImpl.Utils;

namespace FENSATRA.ContractImpl.Query
{
    public class SystemQueries : ISystemQueries
    {
        private string _databasePath;
        private static string _databasePassword;

        private string _templateDatabasePath;
        private static string _templateDatabasePassword;

        private SQLiteConnection OpenConn()
        {
            return DbUtils.OpenConn(_databasePath, _databasePassword);
        }

        private SQLiteConnection OpenTemplateConn()
        {
            return DbUtils.OpenConn(_templateDatabasePath, _templateDatabasePassword);
        }

        /// <summary>
        /// Only stores the paths; no file is checked until a query opens a connection, and a
        /// missing file then throws FileNotFoundException.
        /// </summary>
        public SystemQueries(string databasePath, string templateDatabasePath)
        {
            _databasePath = databasePath;

            _templateDatabasePath = templateDatabasePath;
        }

        public static void SetDatabasePassword(string databasePassword, string templateDatabasePassword)
        {
            _databasePassword = databasePassword;
            _templateDatabasePassword = templateDatabasePassword;
        }

        #region Fbfx

        public IList<Fbfx> FindProvinceFbfx(int? provinceId)
        {
            using (var conn = OpenConn())
            {
                var sql = string.Format("select * from {0} where 1=1", Tables.Fbfx);
                // With a province, rows for that province plus the shared ProvinceId 0 rows are
                // returned; e.g. provinceId 5 matches ProvinceId 5 and 0 but not 7. Without a
                // province only the ProvinceId 0 rows are returned.
                if (provinceId.HasValue)
                {
                    sql += string.Format(" and ( {0}=@{1} or  {2}=0 )", "ProvinceId", "ProvinceId", "ProvinceId");
                }
                else
                {
                    sql += string.Format(" and {0}=0", "ProvinceId");
                }

                var cmd = new SQLiteCommand(sql, conn);
                // In the branch without a province the parameter is added with a null value, and
                // the SQL does not reference it.
                cmd.Parameters.Add(new SQLiteParameter("@ProvinceId", provinceId));
                return DbUtils.GetList<Fbfx>(cmd, m => Mappings.FbfxMapping(m));
            }
        }

        public Fbfx GetFbfx(int id)
        {
            // An id of 0 returns null without opening the database, so no missing-file exception
            // can arise for it.
            if (id == 0)
            {
                return null;
            }

            using (var conn = OpenConn())
            {
                var sql = string.Format("select * from {0} where id=@id", Tables.Fbfx);
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", id));
                return DbUtils.GetSigle<Fbfx>(cmd, m => Mappings.FbfxMapping(m));
            }
        }

        #endregion

        #region SystemTemplateInfo

        public byte[] GetTemplateContent(string id)
        {
            using (var conn = OpenTemplateConn())
            {
                // The whole row is mapped but only Content is returned; the result is null when no
                // template has this id or when its Content is NULL.
                var sql = string.Format("select * from {0} where id=@id", TemplateTables.Templet);
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", id));
                var info = DbUtils.GetSigle<SystemTemplateInfo>(cmd, m => Mappings.SystemTemplateInfoMapping(m));

                return info == null ? null : info.Content;
            }
        }

        public IEnumerable<SystemTemplateInfo> FindSystemTemplateInfos(string parentId)
        {
            using (var conn = OpenTemplateConn())
            {
                // Returns only the direct children of parentId, not deeper descendants.
                var sql = string.Format("select * from {0} where {1}=@parentId", TemplateTables.Templet, "ParentId");
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@parentId", parentId));
                return DbUtils.GetList(cmd, m => Mappings.SystemTemplateInfoMapping(m));
            }
        }

        public SystemTemplateInfo GetSystemTemplateInfo(string id)
        {
            using (var conn = OpenTemplateConn())
            {
                var sql = string.Format("select * from {0} where {1}=@id", TemplateTables.Templet, "Id");
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", id));

                return DbUtils.GetSigle<SystemTemplateInfo>(cmd, m => Mappings.SystemTemplateInfoMapping(m));
            }
        }

        #endregion

        #region SystemSetting

        public IEnumerable<SystemSetting> FindSettings()
        {
            using (var conn = OpenConn())
            {
                // UNION (not UNION ALL) merges four tables into one result and drops rows that are
                // identical across them; the tables must have the same number of columns, and the
                // merged rows are sorted by SortID.
                var sql = @"
select * from U_BaseInfo
Union select * from U_PingYu
Union select * from U_TongYong 
Union select * from U_CellTag 
order by SortID";
                var cmd = new SQLiteCommand(sql, conn);
                return DbUtils.GetList(cmd, m => Mappings.SystemSettingMapping(m));
            }
        }
        public IEnumerable<SystemSettingContent> FindAllSettingContents()
        {
            using (var conn = OpenConn())
            {
                var sql = "SELECT pNote,PContent FROM U_DataLib ";
                var cmd = new SQLiteCommand(sql, conn);
                return DbUtils.GetList(cmd, m => Mappings.SystemSettingContentMapping(m));
            }
        }
        public IEnumerable<Alias> FindAllAlias()
        {
            using (var conn = OpenConn())
            {
                var sql = "SELECT * FROM Alias";
                var cmd = new SQLiteCommand(sql, conn);
                return DbUtils.GetList(cmd, m => Mappings.AliasMapping(m));
            }
        }

        #endregion

        #region TableDefines
        /// <summary>
        /// Bracketed names are quoted identifiers inserted with string.Format; Fbfx is read through
        /// OpenConn and Templet through OpenTemplateConn.
        /// </summary>
        private static class Tables
        {
            public static string Fbfx = "[Fbfx]";
        }
        private static class TemplateTables
        {
            public static string Templet = "[Templet]";
        }
        #endregion
    }
}
