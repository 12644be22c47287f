/*
 * Pulls numbers out of free text: one method sums every run of ASCII digits and dots in a string,
 * and the other parses the single number found between two marker words. Both return null instead
 * of throwing when no usable number is found, and the second throws only for empty marker words.
 */
using System;
using NY.Common.Utils;

namespace DalveMex.CellCommandHandlesr.Utils
{
    class CommonUtils
    {
        /// <summary>
        /// 获取字符串中的总数量
        /// </summary>
        public static double? TotalNumberInString(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }
            bool gotNumber = false;
            double amount = 0;
            string tmp = "";
            for (int index = 0; index < content.Length; index++)
            {
                // Only the ten ASCII digits count, and a minus sign ends a run, so "-5" adds 5.
                int i = "0123456789".LastIndexOf(content[index]);
                if (i != -1 || content[index] == '.')
                {
                    tmp = tmp.Insert(tmp.Length, content[index].ToString());
                }
                else
                {
                    // A non-digit closes the current run, which is then parsed and added, e.g.
                    // "a12b3.5c" gives 12 + 3.5 = 15.5. A run that does not parse, such as
                    // "1.2.3", adds nothing but still counts as a number found.
                    if (tmp != "")
                    {
                        gotNumber = true;
                        double j;
                        if (double.TryParse(tmp, out j))
                        {
                            amount += j; 
                        }
                        tmp = "";
                    }
                }
            }
            //处理遍历结束后的号码。
            if (tmp != "")
            {
                // Handles a run that reaches the end of the string, because the loop only closes a
                // run when it meets a non-digit.
                gotNumber = true;
                double j;
                if (double.TryParse(tmp, out j))
                {
                    amount += j; 
                }
                tmp = "";
            }
            //返回值
            return gotNumber ? amount : (double?)null;
        }

        /// <summary>
        /// 获取指定字符串内两个字符串中的数字
        /// </summary>
        /// <param name="text">待分析字符串</param>
        /// <param name="word1">字符串1</param>
        /// <param name="word2">字符串2</param>
        /// <param name="fromEnd">是否从文本尾部获取</param>
        /// <returns></returns>
        public static double? GetNumberBetweenTwoWord(string text, string word1, string word2, bool fromEnd = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            if (string.IsNullOrEmpty(word1))
            {
                throw new ArgumentNullException("word1");
            }
            if (string.IsNullOrEmpty(word2))
            {
                throw new ArgumentNullException("word2");
            }
            //处理
            int index1;
            if (fromEnd)
            {
                // fromEnd only picks the last occurrence of word1, and word2 is still searched
                // forward from there.
                index1 = text.LastIndexOf(word1);
            }
            else
            {
                index1 = text.IndexOf(word1);
            }
            if (index1 == -1)
            {
                return null;
            }
            //获取字符串2的坐标 
            //从点1开始向后查找
            int index2 = text.IndexOf(word2, index1);
            //判断是否存在
            if (index2 == -1)
            {
                return null;
            }
            //处理
            string txt = StringUtils.Trim(StringUtils.CutByIndex(text, index1 + word1.Length, index2 - 1));
            double i;
            if (!double.TryParse(txt, out i))
            {
                return null;
            }
            return i;
        }
    }
}
