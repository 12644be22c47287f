/*
 * Opens SQLite connections to existing database files and maps query results to objects through a
 * reader function that the caller supplies. GetList adds one mapped object per row, while GetSigle
 * maps only the first row. Both dispose the reader before returning.
 */
using NY.Common.Delegates;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace DalveMex.DBCommandHandlesr.Utils
{
    static class DbUtils2
    {
        public static SQLiteConnection OpenConn(string dbPath, string dbPassword = null)
        {
            // Throws rather than letting SQLite create a new empty database at a missing path.
            if (!File.Exists(dbPath))
            {
                throw new FileNotFoundException(string.Format("file not found '{0}'", dbPath));
            }
            var connString = string.Format("Data Source={0}", dbPath);
            // A null or empty password leaves the password out of the connection string.
            if (!string.IsNullOrEmpty(dbPassword))
            {
                connString += string.Format(";Password={0}", dbPassword);
            }

            var conn = new SQLiteConnection(connString);
            // The connection is returned already open, and the caller owns it and must dispose it.
            return conn.OpenAndReturn();
        }

        public static List<T> GetList<T>(this SQLiteCommand cmd, XFunc<T, System.Data.IDataReader> readerMapping)
        {
            using (var dr = cmd.ExecuteReader())
            {
                var list = new List<T>();
                while (dr.Read())
                {
                    var model = readerMapping(dr);
                    list.Add(model);
                }
                return list;
            }
        }

        /// <summary>
        /// Gives default(T) when the query returns no rows; any rows after the first are not
        /// mapped.
        /// </summary>
        public static T GetSigle<T>(this SQLiteCommand cmd, XFunc<T, System.Data.IDataReader> readerMapping)
        {
            using (var dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    var model = readerMapping(dr);
                    return model;
                }
            }
            return default(T);
        }
    }
}
