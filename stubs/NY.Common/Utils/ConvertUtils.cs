// Stand-in for NY.Common.Utils.ConvertUtils (in-house framework): written from its callers.
using System;

namespace NY.Common.Utils
{
    /// <summary>
    /// 转换失败时返回默认值，不抛异常
    /// </summary>
    public static class ConvertUtils
    {
        public static int IntParse(string value, int defaultValue = 0)
        {
            return int.TryParse(value, out var result) ? result : defaultValue;
        }

        public static DateTime DateTimeParse(string value, DateTime defaultValue)
        {
            return DateTime.TryParse(value, out var result) ? result : defaultValue;
        }

        public static double? NullableDoubleParse(string value)
        {
            return double.TryParse(value, out var result) ? result : (double?)null;
        }
    }
}
