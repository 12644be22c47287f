/*
 * Keeps name/value settings, chiefly two integer version numbers, in one key-value table of a
 * SQLite database. Writes go through SetField, which creates the table with its first row if the
 * table is missing, and otherwise updates the row and inserts it when no row matched. Reads go
 * through GetFieldValue, which returns null when the table is missing. The version getters parse
 * the stored text and fall back to 0 when there is no table, no row or no valid integer.
 */
using System.Data.SQLite;

namespace DalveMex.DBCommandHandlesr.Utils
{
    class DbBaseInfoUtils
    {
        /// <summary>
        /// Name of the key-value table that every read and write here targets; it is formatted into
        /// the SQL text, because SQLite cannot bind a table name as a parameter.
        /// </summary>
        static string _baseInfoTableName = "baseInfo";

        public static bool CheckTableExistst(SQLiteConnection conn, string tableName)
        {
            // Counts sqlite_master entries of type table whose name matches without regard to
            // case, so "BaseInfo" also counts; a null name is compared as an empty string.
            var cmd = new SQLiteCommand("SELECT COUNT(*) FROM [sqlite_master] WHERE type='table' COLLATE NOCASE and name=@name COLLATE NOCASE;", conn);
            cmd.Parameters.AddWithValue("@name", tableName ?? string.Empty);
            // COUNT(*) comes back as a 64-bit integer, and ExecuteScalarAs converts it to int.
            var count = cmd.ExecuteScalarAs<int>();
            return count > 0;
        }

        public static void SetDataVersions(SQLiteConnection conn, int dbVersion, SQLiteTransaction transaction = null)
        {
            // The number is stored as text, so 3 becomes "3", and GetDataVersion parses it back.
            SetField(conn, "DataVersion", dbVersion.ToString(), transaction);
        }

        public static int GetDataVersion(SQLiteConnection conn)
        {
            // Gives 0 when the table or the row is missing or the text is not an integer, so "abc"
            // also yields 0.
            var value = GetFieldValue(conn, "DataVersion");
            if (!string.IsNullOrEmpty(value))
            {
                int version;
                if (int.TryParse(value, out version))
                {
                    return version;
                }
            }
            return 0;
        }

        public static void SetDbVersions(SQLiteConnection conn, int dbVersion, SQLiteTransaction transaction = null)
        {
            SetField(conn, "DbVersion", dbVersion.ToString(), transaction);
        }

        public static int GetDbVersion(SQLiteConnection conn)
        {
            var value = GetFieldValue(conn, "DbVersion");
            if (!string.IsNullOrEmpty(value))
            {
                int version;
                if (int.TryParse(value, out version))
                {
                    return version;
                }
            }
            return 0;
        }

        /// <summary>
        /// Inserts the row or replaces its value, keyed by Name; the Name column compares without
        /// case, so "dbversion" and "DbVersion" reach the same row.
        /// </summary>
        public static void SetField(SQLiteConnection conn, string fieldName, string value, SQLiteTransaction transaction = null)
        {
            var sql = string.Format("UPDATE [{0}] SET [Value]=@value WHERE [Name]=@name;", _baseInfoTableName);
            var insertSql = string.Format("INSERT INTO [{0}] ([Name],[Value]) Values(@name,@value);", _baseInfoTableName);
            if (CheckTableExistst(conn, _baseInfoTableName))
            {
                // The command joins the transaction only when one is given; otherwise it runs on
                // its own.
                var cmd = transaction != null ? new SQLiteCommand(sql, conn, transaction) : new SQLiteCommand(sql, conn);
                cmd.Parameters.AddWithValue("@name", fieldName ?? string.Empty);
                cmd.Parameters.AddWithValue("@value", value ?? string.Empty);
                // ExecuteNonQuery returns the number of rows changed, so 0 means no row had this
                // name yet and one is inserted.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    var cmd2 = transaction != null ? new SQLiteCommand(insertSql, conn, transaction) : new SQLiteCommand(insertSql, conn);
                    cmd2.Parameters.AddWithValue("@name", fieldName ?? string.Empty);
                    cmd2.Parameters.AddWithValue("@value", value ?? string.Empty);
                    cmd2.ExecuteNonQuery();
                }
            }
            else
            {
                // The CREATE TABLE and the INSERT go out as one command text, so the first row is
                // written together with the new table; Name is the primary key.
                var criat = string.Format("CREATE TABLE [{0}] ([Name] NVARCHAR COLLATE NOCASE,[Value] NVARCHAR COLLATE NOCASE, CONSTRAINT [] PRIMARY KEY ([Name]));", _baseInfoTableName) + insertSql;
                var cmd2 = transaction != null ? new SQLiteCommand(criat, conn, transaction) : new SQLiteCommand(criat, conn);
                cmd2.Parameters.AddWithValue("@name", fieldName ?? string.Empty);
                cmd2.Parameters.AddWithValue("@value", value ?? string.Empty);
                cmd2.ExecuteNonQuery();
            }

        }

        public static string GetFieldValue(SQLiteConnection conn, string fieldName)
        {
            // Runs outside any transaction, and gives null when the table is missing or no row has
            // the name, because ExecuteScalarAs returns default for a missing row.
            if (CheckTableExistst(conn, _baseInfoTableName))
            {
                var cmd = new SQLiteCommand(string.Format("SELECT [Value] FROM [{0}] WHERE [Name]=@name", _baseInfoTableName), conn);
                cmd.Parameters.AddWithValue("@name", fieldName ?? string.Empty);
                var value = cmd.ExecuteScalarAs<string>();
                return value;
            }
            return null;
        }
    }
}
