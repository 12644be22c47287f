/*
 * Reads project records and project settings from a database file whose path each call supplies,
 * opening a new connection per call. The password sits in a static field shared by every instance,
 * so SetDatabasePassword must run before any query. Rows become entities through the Mappings
 * helpers via DbUtils.GetList or GetSigle; project rows pass through ProjectInfo2 before
 * conversion to ProjectInfo.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using NY.Common.Delegates;
using NY.Common.Utils;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Query;
using FENSATRA.ContractImpl.Utils;

namespace FENSATRA.ContractImpl.Query
{
    public class ProjectQueries : IProjectQueries
    {
        private static string _databasePassword;
        private SQLiteConnection OpenConn(string dbFilePath)
        {
            return DbUtils.OpenConn(dbFilePath, _databasePassword);
        }

        public static void SetDatabasePassword(string databasePassword)
        {
            _databasePassword = databasePassword;
        }

        #region Project

        public IEnumerable<ProjectInfo> FindAllInfo(string projectFilePath)
        {
            using (var conn = OpenConn(projectFilePath))
            {
                var sql = string.Format("select * from {0}", Tables.path);
                var cmd1 = new SQLiteCommand(sql, conn);
                // GetList reads every row into a list while the connection is still open, so the
                // mapped result does not depend on the connection after the using block ends.
                var list1 = DbUtils.GetList<ProjectInfo2>(cmd1, m => Mappings.ProjectInfo2Mapping(m));
                return CollectionUtils.Mapping2<ProjectInfo2, ProjectInfo>(list1, m => m.ToProjectInfo());
            }
        }

        public ProjectInfo GetInfo(string projectFilePath, string infoId)
        {
            using (var conn = OpenConn(projectFilePath))
            {
                var sql = string.Format("select * from {0} where {1}=@{2}", Tables.path, "Id", "Id");
                var cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@Id", infoId));
                var info = DbUtils.GetSigle<ProjectInfo2>(cmd, m => Mappings.ProjectInfo2Mapping(m));
                // GetSigle gives null when no row has this id, and that null is returned instead
                // of calling ToProjectInfo.
                return info != null ? info.ToProjectInfo() : null;
            }
        }

        public IEnumerable<ProjectSetting> FindSettings(string projectFilePath, ProjectSettingType? type, string note)
        {
            using (var conn = OpenConn(projectFilePath))
            {
                // The constant 1=1 lets each optional filter be appended as " AND ..." without
                // tracking which condition comes first; with no type and an empty note every
                // setting row is returned.
                var sql = string.Format("SELECT * FROM {0} where 1=1", Tables.Setting);
                if (type.HasValue)
                {
                    sql += string.Format(" AND {0}=@{1}", "PType", "PType");
                }

                if (!string.IsNullOrEmpty(note))
                {
                    sql += string.Format(" AND {0}=@{1}", "PNote", "PNote");
                }
                var cmd = new SQLiteCommand(sql, conn);
                // Both parameters are added even when their clause was not appended; the type is
                // compared as its enum name text.
                cmd.Parameters.Add(new SQLiteParameter("@PType", type.HasValue ? type.ToString() : string.Empty));
                cmd.Parameters.Add(new SQLiteParameter("@PNote", note));
                return DbUtils.GetList<ProjectSetting>(cmd, m => Mappings.ProjectSettingMapping(m));
            }
        }
        #endregion

        #region TableDefines
        private static class Tables
        {
            public static string path = "[path]";
            public static string Setting = "[baseInfoItem]";
        }
        #endregion

    }
}
