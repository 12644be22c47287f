/*
 * Parses, serializes and runs a MultiplePingDing formula, which holds the same eleven settings as
 * SinglePingDing: a cell range and sheet, an allowed minimum and maximum, a pass-rate percent, an
 * overweight multiple and two limit flags. Analyze reads the settings from text in a fixed order
 * and returns null on any mismatch, and SerializeFormula writes them back in that order. Execute
 * fills no cells itself. It scans the sheet, and for each qualifying cell in the current column it
 * copies every setting into a new SinglePingDingModel and runs that model with the same
 * parameters.
 */
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using System;
using System.Linq;

namespace WELMEREL.Cell.Formula
{
    /// <summary>
    /// 多组判定，根据设置的区域，每个单元格的图标会根据参数自动显示
    /// </summary>
    public class MultiplePingDingModel : FormulaModelBase
    {
        /// <summary>
        /// Expects exactly eleven parameters in this order: StartCol, StartRow, EndCol, EndRow,
        /// Sheet, AllowMinValue, AllowMaxValue, PassRatePercent, OverweightMultiples,
        /// LimitedMinValue, LimitedMaxValue. The first five must parse as int, the next four as
        /// double and the last two as bool. The first failure returns null, so no partly filled
        /// model is ever returned.
        /// </summary>
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            // The type name is matched ignoring case, so "multiplepingding{...}" parses as well.
            if (!StringComparer.OrdinalIgnoreCase.Equals("MultiplePingDing", type))
            {
                return null;
            }
            // A null array or any count other than eleven is rejected before indexing, so the
            // parameters[10] read below stays in range.
            if (parameters == null || parameters.Length != 11)
            {
                return null;
            }
            MultiplePingDingModel result = new MultiplePingDingModel();
            int startCol;
            if (int.TryParse(parameters[0] ?? string.Empty, out startCol))
            {
                result.StartCol = startCol;
            }
            else
            {
                return null;
            }
            int startRow;
            if (int.TryParse(parameters[1] ?? string.Empty, out startRow))
            {
                result.StartRow = startRow;
            }
            else
            {
                return null;
            }
            int endCol;
            if (int.TryParse(parameters[2] ?? string.Empty, out endCol))
            {
                result.EndCol = endCol;
            }
            else
            {
                return null;
            }
            int endRow;
            if (int.TryParse(parameters[3] ?? string.Empty, out endRow))
            {
                result.EndRow = endRow;
            }
            else
            {
                return null;
            }
            int sheet;
            if (int.TryParse(parameters[4] ?? string.Empty, out sheet))
            {
                result.Sheet = sheet;
            }
            else
            {
                return null;
            }
            double allowMinValue;
            // double.TryParse without a format provider uses the current culture, the same one
            // string.Format uses in SerializeFormula, so a round trip works when both run under
            // one culture.
            if (double.TryParse(parameters[5] ?? string.Empty, out allowMinValue))
            {
                result.AllowMinValue = allowMinValue;
            }
            else
            {
                return null;
            }
            double allowMaxValue;
            if (double.TryParse(parameters[6] ?? string.Empty, out allowMaxValue))
            {
                result.AllowMaxValue = allowMaxValue;
            }
            else
            {
                return null;
            }
            double passRatePercent;
            if (double.TryParse(parameters[7] ?? string.Empty, out passRatePercent))
            {
                result.PassRatePercent = passRatePercent;
            }
            else
            {
                return null;
            }
            double overweightMultiples;
            if (double.TryParse(parameters[8] ?? string.Empty, out overweightMultiples))
            {
                result.OverweightMultiples = overweightMultiples;
            }
            else
            {
                return null;
            }
            bool limitedMinValue;
            // bool.TryParse accepts "True" or "False" in any case, which covers the text that
            // bool.ToString produces in SerializeFormula.
            if (bool.TryParse(parameters[9] ?? string.Empty, out limitedMinValue))
            {
                result.LimitedMinValue = limitedMinValue;
            }
            else
            {
                return null;
            }
            bool limitedMaxValue;
            if (bool.TryParse(parameters[10] ?? string.Empty, out limitedMaxValue))
            {
                result.LimitedMaxValue = limitedMaxValue;
            }
            else
            {
                return null;
            }
            // Puts the bounds in ascending order if they were given reversed, so AllowMinValue <=
            // AllowMaxValue afterwards; for example, min 20 and max 10 are stored as min 10 and
            // max 20.
            var tmpAllowMaxValue = Math.Max(result.AllowMaxValue, result.AllowMinValue);
            var tmpAllowMinValue = Math.Min(result.AllowMaxValue, result.AllowMinValue);
            result.AllowMaxValue = tmpAllowMaxValue;
            result.AllowMinValue = tmpAllowMinValue;
            return result;
        }

        public override void Execute(ExecuteParameter parameters1)
        {
            // The cast throws InvalidCastException unless the caller passes a
            // RandomExecuteParameter, which carries the pass-percent callback and precision
            // settings that the single model reads.
            var parameters = (RandomExecuteParameter)parameters1;
            // Scans every cell of the sheet, column by column, not just StartCol..EndCol.
            int maxCol = parameters.Cell.GetCols(this.Sheet);
            int maxRow = parameters.Cell.GetRows(this.Sheet);
            for (int j = 0; j < maxCol; j++)
            {
                for (int i = 0; i < maxRow; i++)
                {
                    // A run happens only for cells of type Natural whose check status is set and
                    // that lie in column parameters.Col. Each such cell triggers one full
                    // SinglePingDingModel.Execute over the configured range.
                    if (CellUtils.GetCellType(parameters.Cell, j, i, this.Sheet) != CellType.Natural)
                    {
                        continue;
                    }
                    var isCheck = CellUtils.GetCheckStatus(parameters.Cell, j, i, this.Sheet);
                    if (!isCheck)
                    {
                        continue;
                    }
                    if (j != parameters.Col)
                    {
                        continue;
                    }
                    // The copy carries the bounds already ordered by Analyze.
                    // SinglePingDingModel.Execute writes values, styles and statistics for
                    // StartCol..EndCol and StartRow..EndRow, whatever row i the scan is on.
                    var sg = new SinglePingDingModel()
                    {
                        AllowMaxValue = this.AllowMaxValue,
                        AllowMinValue = this.AllowMinValue,
                        EndCol = this.EndCol,
                        EndRow = this.EndRow,
                        LimitedMaxValue = this.LimitedMaxValue,
                        LimitedMinValue = this.LimitedMinValue,
                        OverweightMultiples = this.OverweightMultiples,
                        PassRatePercent = this.PassRatePercent,
                        Sheet = this.Sheet,
                        StartCol = this.StartCol,
                        StartRow = this.StartRow,
                    };
                    sg.Execute(parameters);
                }
            }
        }
        public override string SerializeFormula()
        {
            // Doubled braces in the format string produce literal braces, giving for example
            // MultiplePingDing{1;2;5;10;0;10;20;90;2;False;True}, which Analyze parses back to the
            // same settings.
            return string.Format("MultiplePingDing{{{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}}}", this.StartCol, this.StartRow, this.EndCol, this.EndRow, this.Sheet, this.AllowMinValue, this.AllowMaxValue, this.PassRatePercent, this.OverweightMultiples, this.LimitedMinValue, this.LimitedMaxValue);
        }
        public int StartCol { set; get; }
        public int StartRow { set; get; }
        public int EndCol { set; get; }
        public int EndRow { set; get; }
        public int Sheet { set; get; }
        public double AllowMinValue { set; get; }
        public double AllowMaxValue { set; get; }
        public double PassRatePercent { set; get; }
        public double OverweightMultiples { set; get; }
        public bool LimitedMinValue { set; get; }
        public bool LimitedMaxValue { set; get; }
    }

    /// <summary>
    /// Execute arguments that the PingDing models cast to. Besides the base cell and position, it
    /// supplies the pass-percent callback and two random precisions; RandomLess2Precision is chosen
    /// only when the allowed band is exactly 0 to 2. It also sets which cells get filled, how the
    /// pass rate is rounded, and whether failing values are marked.
    /// </summary>
    public class RandomExecuteParameter : ExecuteParameter
    {
        /// <summary>
        /// 获取合格率的百分比（整数）
        /// </summary>
        public XFunc<int> GetPassPercentFunc { get; set; }
        /// <summary>
        /// 小于2时生成的随机数的精度
        /// </summary>
        public int RandomLess2Precision { get; set; }
        /// <summary>
        /// 生成的随机数的精度
        /// </summary>
        public int RandomPrecision { get; set; }
        /// <summary>
        /// 填充范围
        /// </summary>
        public RandomFillingRangeType RandomFillingRange { get; set; }
        /// <summary>
        /// 合格率的小数位数，为负数时不生效
        /// </summary>
        public int PassRateDecimalDigits { get; set; }

        /// <summary>
        /// 不合格随机数，是否显示三角标记
        /// </summary>
        public bool UnPassRandomNumberShowTag { get; set; }
    }
}
