/*
 * Generates random test values on a decimal grid and splits or joins capacity texts. Both
 * CreateRandomNumber overloads size the grid step from the most decimal places among the fitting
 * bounds and minUseDigits. Passing values are drawn inside the fitting range. Failing values are
 * drawn just outside the fitting range but are held within minValue and maxValue. The list
 * overload makes count - passCount failing values first, then returns the list through
 * CollectionUtils.Intermingle. AnayleCapacityAmountAndUnit splits capacity text into prefix,
 * amount and unit per piece; ComposeCapacityAmountAndUnit writes such a dictionary back as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NY.Common.Extensions;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Cell;

namespace WELMEREL.Cell.Utils
{
    /// <summary>
    /// 通用工具
    /// </summary>
    public class CommonUtils
    {
        /// <summary>
        /// 创建随机数
        /// </summary>
        /// <param name="pass">是否全过</param>
        /// <param name="minUseDigits">用最少小数位数</param>
        /// <param name="fittingMinValue">随机拟合最小值</param>
        /// <param name="fittingMaxValue">随机拟合最大值</param>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        /// <returns></returns>
        public static double CreateRandomNumber(bool pass, int minUseDigits, double fittingMinValue, double fittingMaxValue, double minValue, double maxValue)
        {
            // The grid step is 1 / 10^digLen. For example, fitting bounds 1.5 and 2.25 with
            // minUseDigits 1 give digLen 2, unit 100 and a step of 0.01.
            var digLen = Math.Max(Math.Max(GetDigLength(fittingMinValue), GetDigLength(fittingMaxValue)), minUseDigits);
            double value;
            var unit = Math.Pow(10, digLen);
            if (!pass)
            {
                bool isMax;//true-大于最大值，false-小于最小值
                // Failing values go above the fitting range when there is no room below it
                // (minValue at or above fittingMinValue), and below when there is no room above.
                // Otherwise a coin flip chooses, since Next(0, 2) returns 0 or 1.
                if (minValue >= fittingMinValue)
                {
                    isMax = true;
                }
                else if (maxValue <= fittingMaxValue)
                {
                    isMax = false;
                }
                else
                {
                    isMax = RandomUtils.CreateRandom().Next(0, 2) == 0;
                }
                double minFloor, maxFloor;
                if (isMax)
                {
                    // The failing range starts one grid step past the fitting bound, so it never
                    // touches a passing value.
                    minFloor = fittingMaxValue + 1 / unit;
                    maxFloor = maxValue;
                }
                else
                {
                    minFloor = minValue;
                    maxFloor = fittingMinValue - 1 / unit;
                }
                // Next's upper bound is exclusive, hence the + 1. With fitting range 10 to 20,
                // unit 1 and maxValue 25, the high side is Next(21, 26), which gives 21 to 25.
                value = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Floor(minFloor * unit)), Convert.ToInt32(Math.Floor(maxFloor * unit)) + 1) / unit;
                // The clamps keep the drawn value within minValue and maxValue.
                if (value >= maxValue)
                {
                    value = maxValue;
                }
                if (value < minValue)
                {
                    value = minValue;
                }
            }
            else
            {
                // Passing values come from the grid points between the fitting bounds inclusive:
                // bounds 1.5 and 2.25 with unit 100 give Next(150, 226), that is 1.50 to 2.25.
                value = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Round(fittingMinValue * unit)), Convert.ToInt32(Math.Floor(fittingMaxValue * unit)) + 1) / unit;
            }
            return value;
        }
        /// <summary>
        /// 创建随机数
        /// </summary>
        /// <param name="count">生成次数</param>
        /// <param name="passCount">过关次数</param>
        /// <param name="minUseDigits">用最少小数位数</param>
        /// <param name="fittingMinValue">随机拟合最小值</param>
        /// <param name="fittingMaxValue">随机拟合最大值</param>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        /// <returns></returns>
        public static List<double> CreateRandomNumber(int count, int passCount, int minUseDigits, double fittingMinValue, double fittingMaxValue, double minValue, double maxValue)
        {
            var digLen = Math.Max(Math.Max(GetDigLength(fittingMinValue), GetDigLength(fittingMaxValue)), minUseDigits);
            // The first count - passCount iterations produce failing values and the rest passing
            // ones; count 5 and passCount 3 make indexes 0 and 1 fail. When passCount is at least
            // count, every value passes.
            var falseCount = count - passCount;
            List<double> values = new List<double>();
            for (int i = 0; i < count; i++)
            {
                double value;
                var unit = Math.Pow(10, digLen);
                if (i < falseCount)
                {
                    bool isMax;//true-大于最大值，false-小于最小值
                    if (minValue >= fittingMinValue)
                    {
                        isMax = true;
                    }
                    else if (maxValue <= fittingMaxValue)
                    {
                        isMax = false;
                    }
                    else
                    {
                        isMax = RandomUtils.CreateRandom().Next(0, 2) == 0;
                    }
                    double minFloor, maxFloor;
                    if (isMax)
                    {
                        minFloor = fittingMaxValue + 1 / unit;
                        maxFloor = maxValue;
                    }
                    else
                    {
                        minFloor = minValue;
                        maxFloor = fittingMinValue - 1 / unit;
                    }
                    value = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Floor(minFloor * unit)), Convert.ToInt32(Math.Floor(maxFloor * unit)) + 1) / unit;
                    if (value >= maxValue)
                    {
                        value = maxValue;
                    }
                    if (value < minValue)
                    {
                        value = minValue;
                    }
                }
                else
                {
                    value = RandomUtils.CreateRandom().Next(Convert.ToInt32(Math.Round(fittingMinValue * unit)), Convert.ToInt32(Math.Floor(fittingMaxValue * unit)) + 1) / unit;
                }
                values.Add(value);
            }
            return CollectionUtils.Intermingle(values);
        }
        /// <summary>
        /// 获取小数长度
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static int GetDigLength(double value)
        {
            // Counts the characters after '.' in the default text form: 2.25 gives 2 and 3 gives
            // 0.
            string str = value.ToString();
            if (str.IndexOf('.') != -1)
            {
                return str.Split('.')[1].Length;
            }
            return 0;
        }
        /// <summary>
        /// 分析容量的容量和单位
        /// </summary>
        /// <param name="capacityText">容量文本</param>
        /// <returns>
        /// 容量，单位
        /// </returns>
        public static Dictionary<string, XTuple<double, string>> AnayleCapacityAmountAndUnit(string capacityText)
        {
            Dictionary<string, XTuple<double, string>> dic = new Dictionary<string, XTuple<double, string>>();
            // Pieces are split on spaces and on the characters of Environment.NewLine; null or
            // blank text returns an empty dictionary.
            string[] capacitys = capacityText?.Split((" " + Environment.NewLine).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (capacitys != null && capacitys.Length != 0)
            {
                List<char> numChars = new List<char>("0123456789.".ToCharArray());
                foreach (var capacity in capacitys)
                {
                    StringBuilder sbPrefix = new StringBuilder();
                    StringBuilder sbInt = new StringBuilder();
                    StringBuilder sbSuffix = new StringBuilder();
                    bool hasNumber = false;
                    // Every digit or '.' joins the amount wherever it appears. Other characters
                    // form the prefix before the first digit and the unit after it, so "P200pcs"
                    // gives prefix "P", amount 200 and unit "pcs".
                    foreach (char c in capacity)
                    {
                        if (!numChars.Contains(c))
                        {
                            if (hasNumber)
                            {
                                sbSuffix.Append(c);
                            }
                            else
                            {
                                sbPrefix.Append(c);
                            }
                        }
                        else
                        {
                            sbInt.Append(c);
                            hasNumber = true;
                        }
                    }
                    if (sbInt.Length > 0)
                    {
                        double c;
                        // Dots at either end are trimmed before parsing, so "12." parses as 12; a
                        // piece without digits or with an unparseable amount is skipped.
                        string cStr = sbInt.ToString()?.Trim('.');
                        if (double.TryParse(cStr, out c))
                        {
                            string unit = sbSuffix.ToString();
                            string prefix;
                            if (sbPrefix.Length == 0)
                            {
                                prefix = string.Empty;
                            }
                            else
                            {
                                prefix = sbPrefix.ToString();
                            }
                            // Pieces starting with a digit use the empty prefix. Only the first
                            // piece for each prefix is kept, so "100pcs 200pcs" stores 100 under
                            // "".
                            if (!dic.ContainsKey(prefix))
                            {
                                dic.Add(prefix, new XTuple<double, string>(c, unit));
                            }
                        }
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// 组成容量的容量和单位的文本
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ComposeCapacityAmountAndUnit(Dictionary<string, XTuple<double, string>> data)
        {
            // Null or empty input returns null rather than an empty string.
            if (data == null || data.Count == 0)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            int index = 0;
            foreach (var deal in data)
            {
                if (index > 0)
                {
                    sb.Append(" ");
                }
                // Within a piece, prefix, amount and unit are written with no separator, and
                // pieces are joined by single spaces; {"P": (200, "pcs")} gives "P200pcs".
                sb.Append(deal.Key?.Trim());
                sb.Append(deal.Value.Item1);
                sb.Append(deal.Value.Item2?.Trim());
                index++;
            }
            return sb.ToString();
        }
    }
}
