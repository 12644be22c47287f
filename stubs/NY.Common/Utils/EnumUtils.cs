// Stand-in for NY.Common.Utils.EnumUtils (in-house framework): written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NY.Common.Utils
{
    public static class EnumUtils
    {
        public static T Parse<T>(this int value) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        public static T Parse<T>(this string value, bool ignoreCase = false) where T : struct, Enum
        {
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }

        public static List<T> GetEnumList<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// [Description] 的文字，没有时为成员名（同值的别名中取带 [Description] 的那个）
        /// </summary>
        public static string GetDisplay<T>(this T value) where T : struct, Enum
        {
            var field = typeof(T).GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static)
                .Where(m => value.Equals(m.GetValue(null))).OrderBy(m => Attribute.IsDefined(m, typeof(DescriptionAttribute)) ? 0 : 1).FirstOrDefault();
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
