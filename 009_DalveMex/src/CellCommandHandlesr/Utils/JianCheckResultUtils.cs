/*
 * Maps check-result text onto a format built from four placeholder tags: total, passed, failed and
 * pass rate. The tags are read from the format in order of appearance and then paired one by one
 * with the numbers found from left to right in the content. GetCheckRecordFromOldContent uses this
 * pairing to turn old content into a format by replacing each number with its tag, and
 * GetNumberFromContent uses it to read the numbers back into the four outputs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NY.Common.Extensions;
using NY.Common.Models;

namespace DalveMex.CellCommandHandlesr.Utils
{
    /// <summary>
    /// 建设局检测结果工具类
    /// </summary>
    class JianCheckResultUtils
    {
        /// <summary>
        /// {总数}
        /// </summary>
        public const string FORMAT_ZS = "{总数}";
        /// <summary>
        /// {合格数}
        /// </summary>
        public const string FORMAT_HGS = "{合格数}";
        /// <summary>
        /// {不合格数}
        /// </summary>
        public const string FORMAT_BHGS = "{不合格数}";
        /// <summary>
        /// {合格率}
        /// </summary>
        public const string FORMAT_HGL = "{合格率}";

        /// <summary>
        /// 获取下一个格式匹配
        /// </summary>
        static XTuple<int, string> GetNextFormat(string content, int startIndex)
        {
            // Looks up each tag's position at or after startIndex, drops the missing ones (-1),
            // and returns the earliest of the rest, or null when none is left.
            List<XTuple<int, string>> list = new List<XTuple<int, string>>
            {
                new XTuple<int, string>(content.IndexOf(FORMAT_ZS, startIndex), FORMAT_ZS),
                new XTuple<int, string>(content.IndexOf(FORMAT_HGS, startIndex), FORMAT_HGS),
                new XTuple<int, string>(content.IndexOf(FORMAT_BHGS, startIndex), FORMAT_BHGS),
                new XTuple<int, string>(content.IndexOf(FORMAT_HGL, startIndex), FORMAT_HGL),
            };
            return list.FindAll(m => m.Item1 >= 0).OrderByAsc(m => m.Item1).FirstOrDefault();
        }

        /// <summary>
        /// 获取格式符表格
        /// </summary>
        static private List<string> GetFormatTagList(string checkRecordFormat)
        {
            if (string.IsNullOrEmpty(checkRecordFormat))
            {
                return null;
            }
            List<string> list = new List<string>();
            int startIndex = 0;
            while (true)
            {
                XTuple<int, string> item = GetNextFormat(checkRecordFormat, startIndex);
                if (item == null)
                {
                    break;
                }
                list.Add(item.Item2);
                // Scanning resumes after the tag just found, so each repeat of a tag is listed,
                // e.g. "{总数}/{合格数}/{总数}" yields three entries.
                startIndex = item.Item1 + item.Item2.Length;
            }
            return list; 
        }

        /// <summary>
        /// 提取原内容中下一个数字（要求匹配格式需要以数字开始，其他内容都可以忽略）
        /// </summary>
        static private XTuple<int, string> FindNextNumber(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                // In .NET regex, \d also matches non-ASCII Unicode digits. The match takes an
                // optional leading minus and one fractional part, and its index lets callers split
                // the text around the number.
                Match m = Regex.Match(content, "-?\\d+(?:\\.\\d+)?");
                if (m.Success)
                {
                    return new XTuple<int, string>(m.Index, m.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// 将匹配到的数字（含全角等Unicode数字）转换为double
        /// </summary>
        static private double ParseNumber(string value)
        {
            char[] chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (char.IsDigit(chars[i]))
                {
                    // Replaces each digit with the ASCII digit of the same value, e.g. full-width
                    // "１２" becomes "12", so that double.Parse can read it.
                    chars[i] = (char)('0' + (int)char.GetNumericValue(chars[i]));
                }
            }
            return double.Parse(new string(chars));
        }

        /// <summary>
        /// 将原内容尽可能按照格式转换
        /// </summary>
        static public string GetCheckRecordFromOldContent(string checkRecordFormat, string oldContent)
        {
            List<string> list = GetFormatTagList(checkRecordFormat); 
            if (list == null || list.Count == 0)
            {
                return oldContent;
            }
            string result = oldContent;
            foreach (var element in list)
            {
                //各个元素
                //找出下一个可以匹配的数字
                XTuple<int, string> number = FindNextNumber(result);
                if (number == null)
                {
                    // When there are fewer numbers than tags, the remaining tags are not placed,
                    // and any extra numbers stay as they are.
                    break;
                }
                string left = result.Substring(0, number.Item1);
                string right = result.Substring(number.Item1 + number.Item2.Length);
                //把比例的%符去掉
                if (element == FORMAT_HGL)
                {
                    // Example: format "{总数}/{合格率}" with old text "10/95%" gives "{总数}/{合格率}",
                    // because the percent sign after the rate is dropped.
                    right = right.TrimStart("%".ToCharArray()); 
                }
                result = left + element + right; 
            }
            return result;
        }

        /// <summary>
        /// 从原始内容中获取数量
        /// </summary>
        static public void GetNumberFromContent(string checkRecordFormat, string content, out double? checkAmount, out double? passAmount, out double? noPassAmount, out int? passRatePercent)
        {
            checkAmount = null;
            passAmount = null;
            noPassAmount = null;
            passRatePercent = null;

            List<string> list = GetFormatTagList(checkRecordFormat);
            if (list == null || list.Count == 0)
            {
                return;
            }
             
            //检查格式符之前是否有固定的开头文本
            int firstDigitIndex = checkRecordFormat.IndexOf('{');
            if (firstDigitIndex != -1)
            {
                //不是从格式符开始的
                //判断是否以该格式开头
                string headOfFormat = checkRecordFormat.Substring(0, firstDigitIndex);
                if (!content.StartsWith(headOfFormat))
                {
                    return; 
                }
            }
             
            //获取结果 
            string text = content;

            foreach (var element in list)
            {
                //各个元素
                //找出下一个可以匹配的数字
                XTuple<int, string> number = FindNextNumber(text);
                // Stops at the first tag with no number left, so outputs for later tags stay null.
                // Each match cuts the text just after the number, which lets the next tag read the
                // next number.
                if (number == null)
                {
                    break;
                }
                //匹配到格式符
                switch (element)
                {
                    case FORMAT_ZS:
                        // Only the first number paired with a tag is kept. A repeated tag still
                        // uses up its number, which keeps the later tags aligned.
                        if (!checkAmount.HasValue)
                        {
                            checkAmount = ParseNumber(number.Item2); 
                        }
                        break;
                    case FORMAT_HGS:
                        if (!passAmount.HasValue)
                        {
                            passAmount = ParseNumber(number.Item2); 
                        }
                        break;
                    case FORMAT_BHGS:
                        if (!noPassAmount.HasValue)
                        {
                            noPassAmount = ParseNumber(number.Item2); 
                        }
                        break;
                    // The rate is rounded up to a whole percent, e.g. 95.2 becomes 96.
                    case FORMAT_HGL:
                        //通过率没有记录过才可以继续
                        if (!passRatePercent.HasValue)
                        {
                            //向上取整为int值
                            passRatePercent = Convert.ToInt32(Math.Ceiling(ParseNumber(number.Item2)));
                        }
                        break;
                    default:
                        // This branch is not reached from these callers, since the tag list holds
                        // only the four tag constants.
                        throw new ArgumentOutOfRangeException("formatTag");
                }
                //切文本
                text = text.Substring(number.Item1 + number.Item2.Length);
            } 
        }
    }
}
