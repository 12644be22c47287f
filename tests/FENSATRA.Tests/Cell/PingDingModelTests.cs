using System;
using System.Linq;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.Link;
using Xunit;

namespace FENSATRA.Tests.Cell
{
    /// <summary>
    /// 单组判定：按合格率在区域内填随机数、标出不合格的数、统计点数和合格率，以及全表的平均合格率
    /// </summary>
    public class PingDingModelTests
    {
        /// <summary>
        /// The formula cell is (7,3) on sheet 0. One decimal place is why values are checked with
        /// Math.Round(value, 1). With 0 rate digits the rate reads "60%", and the show tag makes
        /// failures carry image index 0.
        /// </summary>
        private static RandomExecuteParameter CreateParameter(AxCell cell, int passPercent, RandomFillingRangeType range = RandomFillingRangeType.All)
        {
            return new RandomExecuteParameter
            {
                Cell = cell, Col = 7, Row = 3, Sheet = 0,
                GetPassPercentFunc = () => passPercent, RandomPrecision = 1, RandomLess2Precision = 0,
                RandomFillingRange = range, PassRateDecimalDigits = 0, UnPassRandomNumberShowTag = true,
            };
        }

        // 区域 (1,row)-(endCol,row) 的统计格：应测点数、合格点数、合格率
        private static void DefineStatVars(AxCell cell, int row, int endCol)
        {
            // For row 3 and endCol 5 this gives "[1,3,5,3]", the same area the formula fills.
            var area = $"[1,{row},{endCol},{row}]";
            // The stat cells sit in columns 8, 9 and 10 of the same row, where the asserts read
            // them.
            cell.DefineCellVar("0&应测点数" + area, 8, row, 0);
            cell.DefineCellVar("0&合格率数量" + area, 9, row, 0);
            cell.DefineCellVar("0&合格率" + area, 10, row, 0);
        }

        [Fact]
        public void SinglePingDing_fills_the_area_by_pass_percent_and_marks_failures()
        {
            using (var cell = CellUtils.CreateCell())
            {
                DefineStatVars(cell, 3, 5);
                // 允许 0–10，下限封闭、上限放宽到 15；60% 合格 → 5 格中 ceil(3) 个合格
                Analyzer.AnalyzeModel("SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}").Execute(CreateParameter(cell, 60));

                // With one decimal place any value above 10 is at least 10.1, so value <= 10
                // splits passes from failures.
                var pass = 0;
                for (int col = 1; col <= 5; col++)
                {
                    var value = double.Parse(cell.GetCellString(col, 3, 0));
                    Assert.Equal(Math.Round(value, 1), value);
                    if (value <= 10)
                    {
                        pass++;
                        Assert.InRange(value, 0, 10);
                        // Passing cells keep image index -1, and only failures get 0.
                        Assert.Equal(-1, cell.GetCellImageIndex(col, 3, 0));
                    }
                    else
                    {
                        // Failures land above the upper limit but no higher than the widened bound
                        // of 15.
                        Assert.InRange(value, 10.1, 15);
                        Assert.Equal(0, cell.GetCellImageIndex(col, 3, 0));
                    }
                }
                // 60% of 5 cells is 3.
                Assert.Equal(3, pass);
                Assert.Equal("5", cell.GetCellString(8, 3, 0));
                Assert.Equal("3", cell.GetCellString(9, 3, 0));
                Assert.Equal("60%", cell.GetCellString(10, 3, 0));
            }
        }

        [Fact]
        public void SinglePingDing_fill_rules_for_closed_limits_and_filled_cells_only()
        {
            using (var cell = CellUtils.CreateCell())
            {
                DefineStatVars(cell, 3, 5);
                // Only columns 1 and 3 hold content, so HasValueCells fills just those two and
                // column 2 stays empty.
                cell.SetCellString(1, 3, 0, "x");
                cell.SetCellString(3, 3, 0, "y");
                // 上下限都封闭时不取合格率，全部合格；只填原来有内容的格
                Analyzer.AnalyzeModel("SinglePingDing{1;3;5;3;0;-2;2;90;2;True;True}").Execute(CreateParameter(cell, 10, RandomFillingRangeType.HasValueCells));

                Assert.InRange(double.Parse(cell.GetCellString(1, 3, 0)), -2, 2);
                Assert.InRange(double.Parse(cell.GetCellString(3, 3, 0)), -2, 2);
                Assert.Equal("", cell.GetCellString(2, 3, 0));
                Assert.Equal("2", cell.GetCellString(8, 3, 0));
                // The pass percent of 10 is ignored when both limits are closed, so the rate is
                // 100%.
                Assert.Equal("100%", cell.GetCellString(10, 3, 0));
            }
        }

        [Fact]
        public void MultiplePingDing_fills_only_when_its_column_holds_a_ticked_cell()
        {
            using (var cell = CellUtils.CreateCell())
            {
                DefineStatVars(cell, 3, 5);
                var model = Analyzer.AnalyzeModel("MultiplePingDing{1;3;5;3;0;0;10;90;2;True;False}");

                // 别的列有 1 不算：区域不填
                cell.SetCellString(6, 3, 0, "1");
                // Column 6 holding 1 does not count because the parameter's column is 7.
                model.Execute(CreateParameter(cell, 100));
                Assert.Equal("", cell.GetCellString(1, 3, 0));

                // 本列（第 7 列）为 1：按单组判定填满区域
                cell.SetCellString(7, 3, 0, "1");
                model.Execute(CreateParameter(cell, 100));
                for (int col = 1; col <= 5; col++)
                {
                    Assert.InRange(double.Parse(cell.GetCellString(col, 3, 0)), 0, 10);
                }
                Assert.Equal("100%", cell.GetCellString(10, 3, 0));
            }
        }

        [Fact]
        public void UpdateStatInfo_counts_numbers_in_range_and_rounds_the_rate()
        {
            using (var cell = CellUtils.CreateCell())
            {
                DefineStatVars(cell, 3, 5);
                var area = new CellArea { Sheet = 0, StartCol = 1, StartRow = 3, EndCol = 5, EndRow = 3 };
                // "5" is in range, "12" is above, "abc" and "" are not numbers and "-1" is below:
                // 3 numbers, 1 passing.
                var values = new[] { "5", "12", "abc", "", "-1" };
                for (int i = 0; i < values.Length; i++)
                {
                    cell.SetCellString(1 + i, 3, 0, values[i]);
                }

                // 3 个数中 1 个在 [0,10] 内：0 位小数截断，正数位四舍五入
                SinglePingDingModel.UpdateStatInfo(cell, area, 0, 10, 0);
                Assert.Equal("3", cell.GetCellString(8, 3, 0));
                Assert.Equal("1", cell.GetCellString(9, 3, 0));
                Assert.Equal("33%", cell.GetCellString(10, 3, 0));
                SinglePingDingModel.UpdateStatInfo(cell, area, 0, 10, 2);
                Assert.Equal("33.33%", cell.GetCellString(10, 3, 0));
                // 上下限包含在内
                SinglePingDingModel.UpdateStatInfo(cell, area, -1, 12, 0);
                // -1 and 12 sit exactly on the limits, so 3 of 3 pass.
                Assert.Equal("100%", cell.GetCellString(10, 3, 0));

                // 没有数时清空统计格
                for (int col = 1; col <= 5; col++)
                {
                    cell.SetCellString(col, 3, 0, "");
                }
                SinglePingDingModel.UpdateStatInfo(cell, area, 0, 10, 0);
                Assert.Equal("", cell.GetCellString(8, 3, 0));
                Assert.Equal("", cell.GetCellString(9, 3, 0));
                Assert.Equal("", cell.GetCellString(10, 3, 0));
            }
        }

        [Fact]
        public void UpdateAveratePassRate_counts_all_linked_areas_after_filling()
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("平均合格率[]", 9, 10, 0);
                LinkUtils.SetLinkModel(cell, new CellPosition { Col = 7, Row = 3, Sheet = 0 }, new LinkModel { Formula = { "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}" } });
                LinkUtils.SetLinkModel(cell, new CellPosition { Col = 7, Row = 5, Sheet = 0 }, new LinkModel { Formula = { "SinglePingDing{1;5;4;5;0;0;10;90;2;True;False}", "TestAverage{}" } });

                // 与程序的填数流程一样：逐个链接格执行判定公式，再算平均合格率
                foreach (var info in LinkUtils.GetCellLinkVarInfos(cell))
                {
                    // Only the first formula is the rating formula. The TestAverage on the second
                    // link is not run here.
                    var formula = LinkUtils.GetCellLinkModel(cell, info.Position).Formula.First();
                    Analyzer.AnalyzeModel(formula).Execute(CreateParameter(cell, 60));
                }
                // 5 格中 3 个合格，4 格中 ceil(2.4) = 3 个合格：6/9
                SinglePingDingModel.UpdateAveratePassRate(cell, 1);
                Assert.Equal("66.7%", cell.GetCellString(9, 10, 0));
                // 66.67% becomes "66%" with 0 digits, truncated rather than rounded to 67.
                SinglePingDingModel.UpdateAveratePassRate(cell, 0);
                Assert.Equal("66%", cell.GetCellString(9, 10, 0));
            }
        }
    }
}
