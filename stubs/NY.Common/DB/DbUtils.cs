// Stand-in for NY.Common.DB.DbUtils (in-house framework): written from its callers.
using System;
using System.Data;

namespace NY.Common.DB
{
    /// <summary>
    /// 按列名读取 IDataReader，数据库 NULL 读作 null 或 0
    /// </summary>
    public static class DbUtils
    {
        public static string GetReaderString(this IDataReader reader, string name)
        {
            var value = reader[name];
            return value == DBNull.Value ? null : Convert.ToString(value);
        }

        public static string GetString(this IDataReader reader, string name)
        {
            return GetReaderString(reader, name);
        }

        /// <summary>
        /// 列不存在时返回 null
        /// </summary>
        public static string GetReaderStringIfExists(this IDataReader reader, string name)
        {
            return HasColumn(reader, name) ? GetReaderString(reader, name) : null;
        }

        public static string GetStringIfExists(this IDataReader reader, string name)
        {
            return GetReaderStringIfExists(reader, name);
        }

        /// <summary>
        /// NULL 读作 0
        /// </summary>
        public static int GetReaderInt2(this IDataReader reader, string name)
        {
            var value = reader[name];
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public static int GetInt2(this IDataReader reader, string name)
        {
            return GetReaderInt2(reader, name);
        }

        public static int? GetReaderIntNullable2(this IDataReader reader, string name)
        {
            var value = reader[name];
            return value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
        }

        public static int? GetInt2Nullable(this IDataReader reader, string name)
        {
            return GetReaderIntNullable2(reader, name);
        }

        /// <summary>
        /// NULL 读作 false
        /// </summary>
        public static bool GetBoolean(this IDataReader reader, string name)
        {
            var value = reader[name];
            return value != DBNull.Value && Convert.ToBoolean(value);
        }

        /// <summary>
        /// NULL 读作 DateTime.MinValue
        /// </summary>
        public static DateTime GetReaderDateTime(this IDataReader reader, string name)
        {
            return GetDateTimeNullable(reader, name) ?? DateTime.MinValue;
        }

        public static DateTime? GetDateTimeNullable(this IDataReader reader, string name)
        {
            var value = reader[name];
            return value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value);
        }

        /// <summary>
        /// NULL 读作 null
        /// </summary>
        public static byte[] GetReaderBytes(this IDataReader reader, string name)
        {
            var value = reader[name];
            return value == DBNull.Value ? null : (byte[])value;
        }

        public static byte[] GetBytes(this IDataReader reader, string name)
        {
            return GetReaderBytes(reader, name);
        }

        private static bool HasColumn(IDataReader reader, string name)
        {
            for (var i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
