/*
 * Parses the text forms used by formulas and reads numbers from a Cell control.
 * SplitTypeAndParameters breaks "Type{a;b;c}" into the type and its ';'-separated parameters.
 * SplitPosition reads a "sheet&(col,row)" parameter, and SplitMutipleAndMinValue reads
 * "multiple<min". The three parsers report malformed text by returning false. GetCellNumberList
 * collects the numeric cell texts of a rectangle across every sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NY.Common.Utils;
using NY.Cell;
using AxCELL50Lib;
using NY.Cell.Models;
using NY.Cell.Formatters;

namespace WELMEREL.Cell.Utils
{
    /// <summary>
    /// 计算公式工具
    /// </summary>
    class FormulaUtils
    {
        /// <summary>
        /// 拆分错判和屏蔽错报的类型和参数
        /// </summary>
        /// <returns></returns>
        public static bool SplitTypeAndParameters(string text, out string type, out string[] parameters)
        {
            type = null;
            parameters = null;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // The first '{' and the last '}' are used, so braces nested inside stay part of the
            // parameters; "Key{a;b}" gives type "Key" and parameters "a" and "b".
            int startIndex = text.IndexOf('{');
            if (startIndex == -1)
            {
                return false;
            }
            int endIndex = text.LastIndexOf('}');
            if (endIndex == -1)
            {
                return false;
            }
            if (startIndex >= endIndex)
            {
                return false;
            }
            type = StringUtils.CutByIndex(text, 0, startIndex - 1);
            // A null cut leaves the parameters as a single empty string.
            parameters = (StringUtils.CutByIndex(text, startIndex + 1, endIndex - 1) ?? string.Empty).Split(";".ToCharArray());
            // A text starting with '{' has an empty type and returns false even though parameters
            // were already set.
            if (string.IsNullOrEmpty(type))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 拆分位置
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sheet"></param>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static bool SplitPosition(string text, out int sheet, out int col, out int row)
        {
            sheet = 0;
            col = 0;
            row = 0;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // Each delimiter is located by its first occurrence; "2&(3,4)" gives sheet 2, column 3
            // and row 4.
            int sheetEndIndex = text.IndexOf('&');
            int colStartIndex = text.IndexOf('(');
            int rowStartIndex = text.IndexOf(',');
            int rowEndIndex = text.IndexOf(')');
            if (sheetEndIndex == -1 || colStartIndex == -1 || rowStartIndex == -1 || rowEndIndex == -1)
            {
                return false;
            }
            if (!int.TryParse(StringUtils.CutByIndex(text, 0, sheetEndIndex - 1), out sheet))
            {
                return false;
            }
            if (!int.TryParse(StringUtils.CutByIndex(text, colStartIndex + 1, rowStartIndex - 1), out col))
            {
                return false;
            }
            if (!int.TryParse(StringUtils.CutByIndex(text, rowStartIndex + 1, rowEndIndex - 1), out row))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 拆分倍数和最小值
        /// </summary>
        /// <param name="text"></param>
        /// <param name="multiple"></param>
        /// <param name="minValue"></param>
        /// <returns></returns>
        public static bool SplitMutipleAndMinValue(string text, out double multiple, out double minValue)
        {
            multiple = 0;
            minValue = 0;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // Exactly one '<' is allowed: "1.5<3" gives multiple 1.5 and minimum 3, while "1<2<3"
            // returns false.
            string[] multipleMinvalue = text.Split("<".ToCharArray());
            if (multipleMinvalue == null || multipleMinvalue.Length != 2)
            {
                return false;
            }
            if (!double.TryParse(multipleMinvalue[0], out multiple))
            {
                return false;
            }
            if (!double.TryParse(multipleMinvalue[1], out minValue))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取单元格数字列表
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="startCol"></param>
        /// <param name="startRow"></param>
        /// <param name="endCol"></param>
        /// <param name="endRow"></param>
        /// <returns></returns>
        public static double[] GetCellNumberList(AxCell cell, int startCol, int startRow, int endCol, int endRow)
        {
            // Every sheet of the control is read, not only the current one; row and column bounds
            // are inclusive, and empty or non-numeric texts are skipped.
            var totalSheets = cell.GetTotalSheets();
            var numList = new List<double>();
            for (int sheet = 0; sheet < totalSheets; sheet++)
            {
                for (int row = startRow; row <= endRow; row++)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        double num;
                        var result = cell.GetCellString(col, row, sheet);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (double.TryParse(result, out num))
                            {
                                numList.Add(num);
                            }
                        }
                        // Moves the column counter to the end of any merged range so a merged block
                        // is read once in its row.
                        var position = CellUtils.GetMergeRangeEndPosition(cell, sheet, col, row);
                        col = position.Col;
                    }
                }
            }
            return numList.ToArray();
        }
    }
}
