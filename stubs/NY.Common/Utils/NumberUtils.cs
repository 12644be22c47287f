// Stand-in for NY.Common.Utils.NumberUtils (in-house framework): written from its callers.
using System;

namespace NY.Common.Utils
{
    public static class NumberUtils
    {
        /// <summary>
        /// 百分比 0–100；total 不大于 0 时为 0
        /// </summary>
        public static int GetPercentage(this int value, int total)
        {
            return GetPercentage((long)value, total);
        }

        public static int GetPercentage(long value, long total)
        {
            return total > 0 ? (int)Math.Max(0, Math.Min(100, value * 100 / total)) : 0;
        }

        /// <summary>
        /// 小于 compare 时变为 become
        /// </summary>
        public static int IfLtBecome(this int value, int compare, int become)
        {
            return value < compare ? become : value;
        }

        /// <summary>
        /// 大于 compare 时变为 become
        /// </summary>
        public static int IfGtBecome(this int value, int compare, int become)
        {
            return value > compare ? become : value;
        }
    }
}
