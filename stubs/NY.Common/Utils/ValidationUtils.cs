// Stand-in for NY.Common.Utils.ValidationUtils (in-house framework): written from its callers.
using System.Text.RegularExpressions;

namespace NY.Common.Utils
{
    public static class ValidationUtils
    {
        /// <summary>
        /// 整数或小数（可带正负号）
        /// </summary>
        public static bool IsNumber(string value)
        {
            return value != null && Regex.IsMatch(value, @"^[+-]?\d+(\.\d+)?$");
        }
    }
}
