/*
 * Reads template data from a SQLite file whose path is given on each call: the list of templates,
 * a version summary assembled from name/value rows, and one standard looked up by id and variable
 * name. Each method opens and disposes its own connection with the static password set through
 * SetDatabasePassword. That password is shared by all instances and must be set before any query
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using NY.Common.Utils;
using FENSATRA.Contract.Entites.Template;
using FENSATRA.Contract.Query;
using FENSATRA.ContractImpl.Utils;


namespace FENSATRA.ContractImpl.Query
{
    public class TemplateQueries:ITemplateQueries
    {
        private static class Tables
        {
            public static string Templet = "[Templet]";
            public static string BaseInfo = "[BaseInfo]";
            public static string Standard = "[Standard]";

        }

        private static string _databasePassword;
        SQLiteConnection OpenConn(string dbFilePath)
        {
            return DbUtils.OpenConn(dbFilePath,_databasePassword);
        }


        public static void SetDatabasePassword(string databasePassword)
        {
            _databasePassword = databasePassword;
        }


        public IEnumerable<TemplateInfo> FindAllTemplateInfo(string dbPath)
        {
            using (SQLiteConnection conn = OpenConn(dbPath))
            {
                string sql = string.Format("select * from {0}", Tables.Templet);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                return cmd.GetList(m => m.TemplateInfoMapping());
            }
        }

        /// <summary>
        /// BaseInfo holds name/value pairs. Each property takes the Value of the row whose Name
        /// matches case-insensitively, so a row named "baoyan" fills BaoYan. A missing name leaves
        /// its property null, and when names repeat, Find returns the first matching row.
        /// </summary>
        public TemplateVersionInfo GetTemplateVersionInfo(string dbPath)
        {
            using (SQLiteConnection conn = OpenConn(dbPath))
            {
                string sql = string.Format("select * from {0}", Tables.BaseInfo);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);

                var lst = new List<TemplateBaseInfo>(cmd.GetList(m => m.TemplateBaseInfoMapping()));


                var tempVerInfo = new TemplateVersionInfo();
                tempVerInfo.BaoYan = lst.Find(m => m.Name.Equals("BaoYan", StringComparison.OrdinalIgnoreCase))?.Value;
                tempVerInfo.FenXiang = lst.Find(m => m.Name.Equals("FenXiang", StringComparison.OrdinalIgnoreCase))?.Value;
                tempVerInfo.Name = lst.Find(m => m.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))?.Value;
                tempVerInfo.SoftVer = lst.Find(m => m.Name.Equals("SoftVer", StringComparison.OrdinalIgnoreCase))?.Value;
                tempVerInfo.Code = lst.Find(m => m.Name.Equals("Code", StringComparison.OrdinalIgnoreCase))?.Value;
                // DateTime.Now is passed as the fallback, so a missing or unparseable UpdateTime
                // yields the time of the call.
                tempVerInfo.UpdateTime = ConvertUtils.DateTimeParse(lst.Find(m => m.Name.Equals("UpdateTime", StringComparison.OrdinalIgnoreCase))?.Value, DateTime.Now);
                return tempVerInfo;
            }
        }

        public Standard GetStandard(string dbPath, string id, string varName)
        {
            using (SQLiteConnection conn = OpenConn(dbPath))
            {
                // A row must match both Id and VarName, so the same id can carry several standards
                // that differ by variable name.
                string sql = $"select * from {Tables.Standard} where Id=@id and VarName=@varName";
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                cmd.Parameters.Add(new SQLiteParameter("@id", id));
                cmd.Parameters.Add(new SQLiteParameter("@varName", varName));
                // Returns null when no row matches.
                return cmd.GetSigle(m => m.StandardMapping());
            }
        }
    }
}
