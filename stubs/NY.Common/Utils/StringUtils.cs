// Stand-in for NY.Common.Utils.StringUtils (in-house framework): written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NY.Common.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// null 返回 null
        /// </summary>
        public static string Trim(string text)
        {
            return text?.Trim();
        }

        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        public static bool CommonCompare(this string text, string other, StringComparison comparison)
        {
            return string.Equals(text, other, comparison);
        }

        /// <summary>
        /// 忽略大小写比较
        /// </summary>
        public static bool CommonCompare(this string text, string other)
        {
            return string.Equals(text, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 取 start 到 end（含）之间的文字；超出范围或 end &lt; start 返回 null
        /// </summary>
        public static string CutByIndex(string text, int start, int end)
        {
            if (text == null || start < 0 || end >= text.Length || end < start)
                return null;
            return text.Substring(start, end - start + 1);
        }

        public static string IfNullOrEmptyThenBecome(this string text, string become)
        {
            return string.IsNullOrEmpty(text) ? become : text;
        }

        /// <summary>
        /// 1 → 一，10 → 十，21 → 二十一，105 → 一百零五（0–9999，其它原样返回数字）
        /// </summary>
        public static string GetChineseNumber(int number)
        {
            const string digits = "零一二三四五六七八九";
            string[] units = { "", "十", "百", "千" };
            if (number < 0 || number > 9999)
                return number.ToString();
            if (number == 0)
                return "零";
            var text = number.ToString();
            var result = "";
            var zero = false;
            for (var i = 0; i < text.Length; i++)
            {
                var d = text[i] - '0';
                if (d == 0)
                {
                    zero = true;
                    continue;
                }
                if (zero)
                    result += "零";
                zero = false;
                result += digits[d] + units[text.Length - 1 - i];
            }
            return result.StartsWith("一十") ? result.Substring(1) : result;
        }

        /// <summary>
        /// 把文字中的数字相加，返回和的文字；没有数字返回空串
        /// </summary>
        public static string StringNumberSum(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            var matches = Regex.Matches(text, @"-?\d+(\.\d+)?");
            if (matches.Count == 0)
                return string.Empty;
            decimal sum = 0;
            foreach (Match match in matches)
                sum += decimal.Parse(match.Value, CultureInfo.InvariantCulture);
            return sum.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 按字符宽度（非 ASCII 算 2）取左边部分，截断时可加省略号
        /// </summary>
        public static string GetLeftByCharLenth(this string text, int length, bool ellipsis)
        {
            if (text == null)
                return null;
            var width = 0;
            for (var i = 0; i < text.Length; i++)
            {
                width += text[i] > 127 ? 2 : 1;
                if (width > length)
                    return text.Substring(0, i) + (ellipsis ? "..." : "");
            }
            return text;
        }

        /// <summary>
        /// 去掉所有空白（含全角空格、换行）
        /// </summary>
        public static string ClearSpaceAndMore(string text)
        {
            return text == null ? null : Regex.Replace(text, @"\s+", "");
        }

        public static string Left(string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        public static string Join<T>(string separator, IEnumerable<T> values)
        {
            return string.Join(separator, values);
        }

        /// <summary>
        /// 去掉结尾的指定文字（一次）
        /// </summary>
        public static string TrimEnd(string text, string end)
        {
            return text != null && !string.IsNullOrEmpty(end) && text.EndsWith(end) ? text.Substring(0, text.Length - end.Length) : text;
        }

        /// <summary>
        /// 超出长度的部分不取，不抛异常
        /// </summary>
        public static string Substring(string text, int start, int length)
        {
            if (text == null || start >= text.Length)
                return string.Empty;
            return text.Substring(start, Math.Min(length, text.Length - start));
        }
    }
}
