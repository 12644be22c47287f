/*
 * Adds a typed scalar read to SQLiteCommand. It converts the first column of the first row to T
 * with Convert.ChangeType, so a long 5 becomes an int 5. It returns default(T) when there is no
 * row or the value is a database NULL.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace DalveMex.DBCommandHandlesr.Utils
{
    public static class DbExtensions
    {

        public static T ExecuteScalarAs<T>(this SQLiteCommand cmd, CommandBehavior? behavior = null)
        {
            object val;
            if (behavior.HasValue)
            {
                val = cmd.ExecuteScalar(behavior.Value);
            }
            else
            {
                val = cmd.ExecuteScalar();
            }

            if (val == null)
            {
                return default(T);
            }
            if (val == DBNull.Value)
            {
                return default(T);
            }

            return (T)Convert.ChangeType(val, typeof(T));
        }
    }

}
