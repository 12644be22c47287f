/*
 * Fills a rectangular cell range with random numbers, a chosen share of which falls inside an
 * allowed [min, max] band, then marks failing values and writes pass statistics into cells found
 * by variable name. Execute widens the band into a failing band, using NoPassMultiple unless a
 * side is limited, and gets a pass percent. It then collects the target positions, generates
 * values through CommonUtils.CreateRandomNumber, and calls UpdateRandomCellStyle and then
 * UpdateStatInfo. UpdateRandomCellStyle sets image index 0 on failing cells, and
 * UpdateAveratePassRate later counts a numeric cell as passing whenever that index is not 0.
 * Analyze and SerializeFormula convert the eleven settings to and from text.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace WELMEREL.Cell.Formula
{
    /// <summary>
    /// 单组判定，根据设置的区域，每个单元格的图标会根据参数自动显示
    /// </summary>
    public class SinglePingDingModel : FormulaModelBase
    {
        /// <summary>
        /// The variable names embed the sheet and the four range coordinates, so each range has its
        /// own statistic cells; sheet 1 with range 2,3 to 4,5 gives "1&amp;合格率[2,3,4,5]".
        /// </summary>
        private static string GetPassRateVarName(int sheet, int startCol, int startRow, int endCol, int endRow)
        {
            return $"{sheet}&合格率[{startCol},{startRow},{endCol},{endRow}]";
        }

        private static string GetPassNumberVarName(int sheet, int startCol, int startRow, int endCol, int endRow)
        {
            return $"{sheet}&合格率数量[{startCol},{startRow},{endCol},{endRow}]";
        }

        private static string GetCheckNumberVarName(int sheet, int startCol, int startRow, int endCol, int endRow)
        {
            return $"{sheet}&应测点数[{startCol},{startRow},{endCol},{endRow}]";
        }

        /// <summary>
        /// These public overloads take a CellArea and build the same names, so callers outside this
        /// class can find the cells that UpdateStatInfo writes.
        /// </summary>
        public static string GetPassRateVarName(CellArea randomArea)
        {
            return GetPassRateVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
        }

        public static string GetPassNumberVarName(CellArea randomArea)
        {
            return GetPassNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
        }

        public static string GetCheckNumberVarName(CellArea randomArea)
        {
            return GetCheckNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
        }

        /// <summary>
        /// Counts as tested every cell in the area whose text is non-empty and parses as a double,
        /// and counts as passed those inside allowMinValue..allowMaxValue inclusive; blank or
        /// non-numeric cells are ignored. The three results go only to cells that
        /// GetCellPositionByCellVar finds for this area's names, and each such cell is cleared when
        /// nothing was tested.
        /// </summary>
        public static void UpdateStatInfo(AxCell cell, CellArea randomArea, double allowMinValue, double allowMaxValue, int passRateDecimalDigits)
        {
            var testCount = 0;
            var passCount = 0;
            var list = CellUtils.GetCellPositions(cell, randomArea);
            foreach (var item in list)
            {
                var realText = CellUtils.GetCellString(cell, item);
                if (!string.IsNullOrEmpty(realText) && double.TryParse(realText, out var temp1))
                {
                    testCount++;
                    // The bounds are compared as given, so callers must pass min and max already
                    // in order, as Analyze stores them.
                    if (temp1 >= allowMinValue && temp1 <= allowMaxValue)
                    {
                        passCount++;
                    }
                }
            }
            // The guard avoids dividing by zero. For example, 7 passes out of 9 tests gives
            // 77.777...
            var passRate = testCount > 0 ? passCount * 100.0 / testCount : 0;
            // Zero digits truncate, so 77.777... becomes 77 even though the fraction is above .5.
            // Positive digits round with Math.Round's default to-even midpoint rule, so 1 digit
            // gives 77.8. A negative value leaves the rate unrounded.
            if (passRateDecimalDigits == 0)
            {
                passRate = Math.Floor(passRate);
            }
            else if (passRateDecimalDigits > 0)
            {
                passRate = Math.Round(passRate, passRateDecimalDigits);
            }
            {
                var name = GetCheckNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
                // Each of the three statistics is written only if the sheet defines its variable,
                // so a sheet may show any subset of them.
                var pos = CellUtils.GetCellPositionByCellVar(cell, name);
                if (pos != null)
                {
                    if (testCount > 0)
                    {
                        CellUtils.SetCellString(cell, pos, testCount.ToString());
                    }
                    else
                    {
                        CellUtils.SetCellString(cell, pos, string.Empty);
                    }
                }
            }
            {
                var name = GetPassNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
                var pos = CellUtils.GetCellPositionByCellVar(cell, name);
                if (pos != null)
                {
                    if (testCount > 0)
                    {
                        CellUtils.SetCellString(cell, pos, passCount.ToString());
                    }
                    else
                    {
                        CellUtils.SetCellString(cell, pos, string.Empty);
                    }
                }
            }
            {
                var name = GetPassRateVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
                var pos = CellUtils.GetCellPositionByCellVar(cell, name);
                if (pos != null)
                {
                    if (testCount > 0)
                    {
                        // The rate is written with a percent sign, such as "77.8%", and the number
                        // uses current-culture formatting.
                        CellUtils.SetCellString(cell, pos, $"{passRate}%");
                    }
                    else
                    {
                        CellUtils.SetCellString(cell, pos, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the failing band from the model's settings, then sets the failure image and
        /// text colour for each cell in the area. When unPassRandomNumberShowTag is false, every
        /// cell loses its image and gets black text regardless of its value.
        /// </summary>
        public static void UpdateRandomCellStyle(AxCell cell, SinglePingDingModel model, bool unPassRandomNumberShowTag)
        {
            var randomArea = new CellArea()
            {
                Sheet = model.Sheet,
                StartCol = model.StartCol,
                StartRow = model.StartRow,
                EndCol = model.EndCol,
                EndRow = model.EndRow,
            };
            // These bounds must match the ones Execute derives, or cells generated there would be
            // styled inconsistently. Both use NoPassMultiple for the widening.
            var maxValue = Math.Max(model.AllowMaxValue, model.AllowMinValue);
            var minValue = Math.Min(model.AllowMaxValue, model.AllowMinValue);
            var noPassMaxValue = 0.0;
            if (model.LimitedMaxValue)
            {
                noPassMaxValue = maxValue;
            }
            else
            {
                if (maxValue >= 0)
                {
                    noPassMaxValue = maxValue * NoPassMultiple;
                }
                else
                {
                    noPassMaxValue = maxValue;
                }
            }
            var noPassMinValue = 0.0;
            if (model.LimitedMinValue)
            {
                noPassMinValue = minValue;
            }
            else
            {
                if (minValue < 0)
                {
                    noPassMinValue = minValue * NoPassMultiple;
                }
                else
                {
                    noPassMinValue = minValue;
                }
            }
            // The red band pushes the failing band further out by OverweightMultiples, but only on
            // a side whose bound lies away from zero; a non-negative minimum and a negative
            // maximum stay unchanged. Example: allowed 10..20 with no limits and
            // OverweightMultiples 2 gives a failing band of 10..30 and a red band of 10..60.
            var redMaxValue = 0.0;
            var redMinValue = 0.0;
            if (noPassMinValue >= 0)
            {
                redMinValue = noPassMinValue;
            }
            else
            {
                redMinValue = noPassMinValue * model.OverweightMultiples;
            }
            if (noPassMaxValue < 0)
            {
                redMaxValue = noPassMaxValue;
            }
            else
            {
                redMaxValue = noPassMaxValue * model.OverweightMultiples;
            }
            var list = CellUtils.GetCellPositions(cell, randomArea);
            for (var i = 0; i < list.Count; i++)
            {
                var item = list[i];
                var clearFailImage = new XAction(() =>
                {
                    cell.SetCellImage(item.Col, item.Row, item.Sheet, -1, 2, 2, 2);
                });
                var setFailImage = new XAction(() =>
                {
                    cell.SetCellImage(item.Col, item.Row, item.Sheet, 0, 2, 2, 2);
                });
                var setRedText = new XAction(() =>
                {
                    CellUtils.SetTextColor(cell, item.Sheet, item.Col, item.Row, Color.Red);
                });
                var setBlackText = new XAction(() =>
                {
                    CellUtils.SetTextColor(cell, item.Sheet, item.Col, item.Row, Color.Black);
                });
                if (unPassRandomNumberShowTag)
                {
                    var realText = CellUtils.GetCellString(cell, item);
                    var passed = true;
                    var overweight = false;

                    // Text that does not parse keeps passed true and overweight false, so it gets
                    // no image and black text. With the example bands, 25 gets the failure image
                    // with black text, 70 gets the image with red text, and 5, being below 10,
                    // gets both.
                    if (double.TryParse(realText, out var value))
                    {
                        // Both checks are strict, so a value exactly on a bound passes and is not
                        // red.
                        if (value > maxValue || value < minValue)
                        {
                            passed = false;
                        }
                        if (value > redMaxValue || value < redMinValue)
                        {
                            overweight = true;
                        }
                    }
                    if (passed)
                    {
                        clearFailImage.Invoke();
                    }
                    else
                    {
                        setFailImage.Invoke();
                    }
                    if (overweight)
                    {
                        setRedText.Invoke();
                    }
                    else
                    {
                        setBlackText.Invoke();
                    }
                }
                else
                {
                    clearFailImage.Invoke();
                    setBlackText.Invoke();
                }
            }
        }

        /// <summary>
        /// 原来的方式，要依赖于每行的合格率，新的方式（UpdateAveratePassRate）直接从原始示例数中统计
        /// </summary>
        [Obsolete("原来的方式，要依赖于每行的合格率，新的方式（UpdateAveratePassRate）直接从原始示例数中统计")]
        public static void UpdateAveratePassRate2(AxCell cell, int passRateDecimalDigits)
        {
            // Averages the percent values held in every Cell-type variable whose name contains
            // "&合格率["; the pass-count names have more characters after 合格率, so they do not match.
            // Each range's rate carries equal weight, whatever number of points it tested.
            var statPos = CellUtils.GetCellPositionByCellVar(cell, "平均合格率[]");
            if (statPos != null)
            {
                int totalCount = 0;
                double totalValue = 0;
                var varInfos = CellUtils.GetVarInfos(cell);
                foreach (var varInfo in varInfos)
                {
                    if (varInfo.Type != VarType.Cell)
                    {
                        continue;
                    }
                    if (varInfo.Name.IndexOf("&合格率[") == -1)
                    {
                        continue;
                    }
                    var cellPosition = CellUtils.GetCellPositionByCellVar(cell, varInfo.Name);
                    var text1 = CellUtils.GetCellString(cell, cellPosition);
                    var temp = text1?.Replace("%", string.Empty)?.Trim();
                    if (double.TryParse(temp, out var num))
                    {
                        totalCount++;
                        totalValue += num;
                    }
                }
                string text;
                if (totalCount > 0)
                {
                    // Here zero and negative digits both truncate, whereas UpdateAveratePassRate
                    // leaves the rate unrounded for a negative value.
                    if (passRateDecimalDigits <= 0)
                    {
                        text = $"{Math.Floor(totalValue / totalCount)}%";
                    }
                    else
                    {
                        text = $"{Math.Round(totalValue / totalCount, passRateDecimalDigits)}%";
                    }
                }
                else
                {
                    text = string.Empty;
                }

                CellUtils.SetCellString(cell, statPos, text);
            }
        }

        /// <summary>
        /// Pools every numeric cell of every SinglePingDing or MultiplePingDing range referenced by
        /// linked-data formulas, and computes one pass rate over all of them instead of averaging
        /// per-range rates. Nothing is done unless some cell carries the 平均合格率[] variable.
        /// </summary>
        public static void UpdateAveratePassRate(AxCell cell, int passRateDecimalDigits)
        {
            var statPos = CellUtils.GetCellPositionByCellVar(cell, "平均合格率[]");
            if (statPos != null)
            {
                var allList = new List<CellPosition>();
                var linkVarInfos = Link.LinkUtils.GetCellLinkVarInfos(cell);
                //遍历所有关联数据
                foreach (var linkVarInfo in linkVarInfos)
                {
                    //遍历所有关联数据中的公式
                    var linkModel = Link.LinkUtils.GetCellLinkModel(cell, linkVarInfo.Col, linkVarInfo.Row, linkVarInfo.Sheet);
                    // A linked cell with no model, or with an empty formula list, adds no
                    // positions.
                    if (linkModel == null || !CollectionUtils.HasLength(linkModel.Formula))
                    {
                        continue;
                    }
                    foreach (var item in linkModel.Formula)
                    {
                        CellArea foundArea = null;
                        // Formulas that Analyzer does not turn into one of the two PingDing models
                        // are skipped, and only the range settings of a match are used.
                        var formulaModel = Analyzer.AnalyzeModel(item);
                        if (formulaModel != null)
                        {
                            if (formulaModel is SinglePingDingModel model1)
                            {
                                foundArea = new CellArea()
                                {
                                    Sheet = model1.Sheet,
                                    StartRow = model1.StartRow,
                                    StartCol = model1.StartCol,
                                    EndRow = model1.EndRow,
                                    EndCol = model1.EndCol,
                                };
                            }
                            else if (formulaModel is MultiplePingDingModel model2)
                            {
                                foundArea = new CellArea()
                                {
                                    Sheet = model2.Sheet,
                                    StartRow = model2.StartRow,
                                    StartCol = model2.StartCol,
                                    EndRow = model2.EndRow,
                                    EndCol = model2.EndCol,
                                };
                            }
                        }
                        if (foundArea != null)
                        {
                            var list = CellUtils.GetCellPositions(cell, foundArea);
                            if (list?.Count > 0)
                            {
                                allList.AddRange(list);
                            }
                        }
                    }
                }
                var total = 0;
                var pass = 0;
                foreach (var item in allList)
                {
                    var realText = CellUtils.GetCellString(cell, item);
                    if (!string.IsNullOrEmpty(realText) && double.TryParse(realText, out var temp1))
                    {
                        total++;
                        // A cell counts as passing unless its image index is 0, the index
                        // UpdateRandomCellStyle sets on failing values. If that ran with the tag
                        // option off, every image was cleared, so every numeric cell counts as
                        // passing.
                        if (cell.GetCellImageIndex(item.Col, item.Row, item.Sheet) != 0)
                        {
                            pass++;
                        }
                    }
                }
                double passRate;
                if (total > 0)
                {
                    passRate = pass * 100.0 / total;
                }
                else
                {
                    passRate = 0;
                }
                // Uses the same rounding rule as UpdateStatInfo: 0 truncates, positive digits
                // round, and a negative value leaves the rate as computed.
                if (passRateDecimalDigits == 0)
                {
                    passRate = Math.Floor(passRate);
                }
                else if (passRateDecimalDigits > 0)
                {
                    passRate = Math.Round(passRate, passRateDecimalDigits);
                }
                string text;
                // With no numeric cells the result cell is emptied rather than set to "0%".
                if (total > 0)
                {
                    text = $"{passRate}%";
                }
                else
                {
                    text = string.Empty;
                }

                CellUtils.SetCellString(cell, statPos, text);
            }
        }

        /// <summary>
        /// Uses the same eleven-parameter order and null-on-failure parsing as
        /// MultiplePingDingModel.Analyze, but the type must be SinglePingDing, matched in any case.
        /// </summary>
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            if (!StringComparer.OrdinalIgnoreCase.Equals("SinglePingDing", type))
            {
                return null;
            }
            if (parameters == null || parameters.Length != 11)
            {
                return null;
            }
            SinglePingDingModel result = new SinglePingDingModel();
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
            // Stores the bounds in ascending order, which UpdateStatInfo relies on when Execute
            // passes AllowMinValue and AllowMaxValue to it unchanged.
            var tmpAllowMaxValue = Math.Max(result.AllowMaxValue, result.AllowMinValue);
            var tmpAllowMinValue = Math.Min(result.AllowMaxValue, result.AllowMinValue);
            result.AllowMaxValue = tmpAllowMaxValue;
            result.AllowMinValue = tmpAllowMinValue;
            return result;
        }

        public override string SerializeFormula()
        {
            // Emits the settings in the order Analyze reads them, including PassRatePercent, so a
            // saved formula keeps eleven parameters and parses back.
            return string.Format("SinglePingDing{{{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}}}",
                this.StartCol,
                this.StartRow,
                this.EndCol,
                this.EndRow,
                this.Sheet,
                this.AllowMinValue,
                this.AllowMaxValue,
                this.PassRatePercent,
                this.OverweightMultiples,
                this.LimitedMinValue,
                this.LimitedMaxValue);
        }

        public override void Execute(ExecuteParameter parameters1)
        {
            // The cast throws InvalidCastException for any other ExecuteParameter type.
            var parameters = (RandomExecuteParameter)parameters1;
            // Min and max are ordered here as well, so a model built directly rather than through
            // Analyze still gets a valid band.
            var maxValue = Math.Max(this.AllowMaxValue, this.AllowMinValue);
            var minValue = Math.Min(this.AllowMaxValue, this.AllowMinValue);
            // A bound is widened by NoPassMultiple (1.5) only when its side is unlimited and the
            // bound lies away from zero; a limited side keeps the allowed bound. Example: allowed
            // 10..20 gives 10..30, and allowed -4..20 gives -6..30. A negative maximum is kept as
            // it is because multiplying it by 1.5 would lower it.
            var noPassMaxValue = 0.0;
            if (this.LimitedMaxValue)
            {
                noPassMaxValue = maxValue;
            }
            else
            {
                if (maxValue >= 0)
                {
                    noPassMaxValue = maxValue * NoPassMultiple;
                }
                else
                {
                    noPassMaxValue = maxValue;
                }
            }
            var noPassMinValue = 0.0;
            if (this.LimitedMinValue)
            {
                noPassMinValue = minValue;
            }
            else
            {
                if (minValue < 0)
                {
                    noPassMinValue = minValue * NoPassMultiple;
                }
                else
                {
                    noPassMinValue = minValue;
                }
            }

            int passPercent;
            // If neither side widened, the failing band equals the allowed band, so the pass
            // percent is fixed at 100 and GetPassPercentFunc is not called.
            if (noPassMinValue < minValue || noPassMaxValue > maxValue)
            {
                passPercent = parameters.GetPassPercentFunc();
            }
            else
            {
                passPercent = 100;
            }
            // The selection is read once before the loop and is used only by the SelectedCells
            // option.
            var selectedArea = CellUtils.GetSelectedArea(parameters.Cell);
            var realPositions = new List<CellPosition>();
            // The walk goes row by row, left to right, which fixes the order in which generated
            // values are assigned to cells.
            for (int i = this.StartRow; i <= this.EndRow; i++)
            {
                for (int j = this.StartCol; j <= this.EndCol; j++)
                {
                    var sheet = this.Sheet;
                    bool allow = false;
                    // HasValueCells keeps cells whose trimmed text is non-empty, SelectedCells
                    // keeps cells inside the current selection, and any other enum value keeps
                    // nothing.
                    switch (parameters.RandomFillingRange)
                    {
                        case RandomFillingRangeType.All:
                            allow = true;
                            break;
                        case RandomFillingRangeType.HasValueCells:
                            if (!string.IsNullOrEmpty(StringUtils.Trim(parameters.Cell.GetCellString(j, i, sheet))))
                            {
                                allow = true;
                            }
                            break;
                        case RandomFillingRangeType.SelectedCells:
                            if (CellUtils.CheckAreaIncludePostion(selectedArea, new CellPosition() { Sheet = sheet, Col = j, Row = i, }))
                            {
                                allow = true;
                            }
                            break;
                    }
                    if (allow)
                    {
                        realPositions.Add(new CellPosition() { Sheet = sheet, Col = j, Row = i, });
                    }
                    // This step runs whether or not the cell was kept. j jumps to the column that
                    // GetMergeRangeEndPosition reports before the loop increments it, so columns
                    // up to that one are not visited separately.
                    var endPos = CellUtils.GetMergeRangeEndPosition(parameters.Cell, sheet, j, i);
                    j = endPos.Col;
                }
            }
            // An empty position list leaves the cells, styles and statistics untouched.
            if (realPositions.Count == 0)
            {
                return;
            }

            // This is the number of values meant to pass, rounded up: 10 positions at 85% gives
            // ceil(8.5) = 9, and 7 positions at 90% gives ceil(6.3) = 7.
            var count = Convert.ToInt32(Math.Ceiling(1.0 * realPositions.Count * passPercent / 100));
            // RandomLess2Precision applies only when the allowed band is exactly 0 to 2; any other
            // band uses RandomPrecision.
            var realPrecision = minValue == 0 && maxValue == 2 ? parameters.RandomLess2Precision : parameters.RandomPrecision;

            // The returned list is indexed by position below, so it must hold at least
            // realPositions.Count values.
            var list = Utils.CommonUtils.CreateRandomNumber(realPositions.Count, count, realPrecision, minValue, maxValue, noPassMinValue, noPassMaxValue);
            for (int i = 0; i < realPositions.Count; i++)
            {
                var position = realPositions[i];
                parameters.Cell.SetCellDouble(position.Col, position.Row, position.Sheet, list[i]);
            }

            // Styling runs after all values are written because it reads the cells back.
            // UpdateStatInfo likewise recounts the written cells rather than using count.
            UpdateRandomCellStyle(parameters.Cell, this, parameters.UnPassRandomNumberShowTag);
            UpdateStatInfo(parameters.Cell, new CellArea()
            {
                Sheet = this.Sheet,
                StartCol = this.StartCol,
                StartRow = this.StartRow,
                EndCol = this.EndCol,
                EndRow = this.EndRow,
            }, this.AllowMinValue, this.AllowMaxValue, parameters.PassRateDecimalDigits);
        }

        public int StartCol { set; get; }
        public int StartRow { set; get; }
        public int EndCol { set; get; }
        public int EndRow { set; get; }
        public int Sheet { set; get; }
        public double AllowMinValue { set; get; }
        public double AllowMaxValue { set; get; }
        [Obsolete]
        public double PassRatePercent { set; get; }
        public double OverweightMultiples { set; get; }
        public bool LimitedMinValue { set; get; }
        public bool LimitedMaxValue { set; get; }

        /// <summary>
        /// This is the widening factor for unlimited bounds, shared by Execute and
        /// UpdateRandomCellStyle.
        /// </summary>
        private const double NoPassMultiple = 1.5;
    }
}
