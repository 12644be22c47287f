/*
 * Opens SQLite connections and turns command results into lists or single objects through a
 * caller-supplied row mapping, plus column readers that the mappings call once per field. Each
 * reader finds a column by name and replaces a database NULL with a fixed default: null for
 * strings and bytes, 0 for numbers, false for bools.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using NY.Common.Delegates;
using NY.Common.Utils;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Entites.System;
using FENSATRA.Contract.Entites.Template;

namespace FENSATRA.ContractImpl.Utils
{
    static class DbUtils
    {
        public static SQLiteConnection OpenConn(string dbPath, string dbPassword)
        {
            // Checking first means a wrong path fails here with FileNotFoundException naming the
            // path, before any connection is made.
            if (!System.IO.File.Exists(dbPath))
            {
                throw new System.IO.FileNotFoundException(string.Format("file not found '{0}'", dbPath));
            }

            var conStr = string.Format("Data Source={0};Password={1}", dbPath, dbPassword);
            return new SQLiteConnection(conStr).OpenAndReturn();
        }

        /// <summary>
        /// Calls the mapping once per row in reader order and disposes the reader before returning;
        /// an empty result gives an empty list, never null.
        /// </summary>
        public static IList<T> GetList<T>(this SQLiteCommand cmd, NY.Common.Delegates.Func<T, IDataReader> readerMapping)
        {
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                List<T> list = new List<T>();
                while (reader.Read())
                {
                    T obj = readerMapping(reader);
                    list.Add(obj);
                }

                return list;
            }
        }

        /// <summary>
        /// Maps only the first row and ignores any others; with no rows it returns default(T),
        /// which is null for the entity classes mapped here.
        /// </summary>
        public static T GetSigle<T>(this SQLiteCommand cmd, NY.Common.Delegates.Func<T, IDataReader> readerMapping)
        {
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    T obj = readerMapping(reader);
                    return obj;
                }
            }

            return default(T);
        }

        public static string GetReaderString(IDataReader reader, string name)
        {
            if (reader[name] == DBNull.Value)
            {
                return null;
            }
            int index = reader.GetOrdinal(name);
            return reader.GetString(index);
        }

        /// <summary>
        /// An ordinal of -1 is treated as an absent column and gives null, so a mapping can read a
        /// column that some tables lack.
        /// </summary>
        public static string GetReaderStringIfExists(IDataReader reader, string name)
        {
            if (reader.GetOrdinal(name) == -1)
            {
                return null;
            }

            if (reader[name] == DBNull.Value)
            {
                return null;
            }
            int index = reader.GetOrdinal(name);
            return reader.GetString(index);
        }

        public static int GetReaderInt(IDataReader reader, string name)
        {
            if (reader[name] == DBNull.Value)
            {
                return 0;
            }
            // Convert accepts whichever numeric type the provider returned; a value outside the
            // int range, such as 3000000000, makes Convert.ToInt32 throw OverflowException.
            return Convert.ToInt32(reader[name]);
        }

        public static long GetReaderLong(IDataReader reader, string name)
        {
            if (reader[name] == DBNull.Value)
            {
                return 0L;
            }
            return Convert.ToInt64(reader[name]);
        }

        public static double GetReaderDouble(IDataReader reader, string name)
        {
            if (reader[name] == DBNull.Value)
            {
                return 0D;
            }

            return Convert.ToDouble(reader[name]);
        }

        public static bool GetReaderBool(IDataReader reader, string name)
        {

            if (reader[name] == DBNull.Value)
            {
                return false;
            }

            int index = reader.GetOrdinal(name);
            return reader.GetBoolean(index);
        }

        public static byte[] GetReaderBytes(IDataReader reader, string name)
        {
            if (reader[name] == DBNull.Value)
            {
                return null;
            }
            int index = reader.GetOrdinal(name);
            var content = reader[index];
            if (content == DBNull.Value)
            {
                return null;
            }

            // The cast throws InvalidCastException when the column holds something other than a
            // byte array, such as text.
            return (byte[])content;
        }

    }
}
