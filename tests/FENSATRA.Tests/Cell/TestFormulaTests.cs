/*
 * Parses formula text with Analyzer.AnalyzeModel and runs the resulting models on cells built by
 * CreateTestCell. That helper puts a grade string at (2,1) under the JDDJ cell var and fills the
 * MZJDZ area (1,3)-(10,4) row by row. Run executes a model with the result fixed at (5,8) on sheet
 * 0 and returns that cell's text, so each expected value is what the formula wrote. The tests
 * cover round trips, rejected text, blank results, and the average, count, lambda and conclusion
 * formulas.
 */
using System;
using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell;
using WELMEREL.Cell;
using WELMEREL.Cell.Formula;
using Xunit;

namespace FENSATRA.Tests.Cell
{
    /// <summary>
    /// 公式文本的解析与序列化，以及强度计算公式（读强度等级变量和每组强度值区域，写结果到公式所在格）
    /// </summary>
    public class TestFormulaTests
    {
        /// <summary>
        /// Row 8 lies outside the input area's rows 3–4, so writing a result never changes the
        /// values being read.
        /// </summary>
        private const int ResultCol = 5, ResultRow = 8;

        // 强度等级在 (2,1)，每组强度值区域 (1,3)-(10,4)，数值逐行填入
        private static AxCell CreateTestCell(string grade, params string[] values)
        {
            var cell = CellUtils.CreateCell();
            cell.DefineCellVar(CellVars.CellVar.JDDJ, 2, 1, 0);
            cell.SetCellString(2, 1, 0, grade);
            cell.DefineAreaVar(CellVars.AreaVar.MZJDZ, 1, 3, 10, 4, 0);
            for (int i = 0; i < values.Length; i++)
            {
                // Value i goes to column 1 + i % 10 and row 3 + i / 10. So i=0 lands at (1,3), i=9
                // at (10,3) and i=10 at (1,4), and 20 values fill the area exactly.
                cell.SetCellString(1 + i % 10, 3 + i / 10, 0, values[i]);
            }
            return cell;
        }

        /// <summary>
        /// Cycles through the pattern: Repeat(5, "a", "b") gives a, b, a, b, a.
        /// </summary>
        private static string[] Repeat(int count, params string[] pattern)
        {
            var values = new string[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = pattern[i % pattern.Length];
            }
            return values;
        }

        // 与程序一样：解析链接格上的公式文本再执行
        private static string Run(AxCell cell, string formula)
        {
            // Execute writes into the cell at the position given in ExecuteParameter, and the
            // following line reads that same position back.
            Analyzer.AnalyzeModel(formula).Execute(new ExecuteParameter { Cell = cell, Col = ResultCol, Row = ResultRow, Sheet = 0 });
            return cell.GetCellString(ResultCol, ResultRow, 0);
        }

        [Fact]
        public void AnalyzeModel_reads_each_formula_and_serializes_it_back()
        {
            var texts = new Dictionary<string, Type>
            {
                ["TestAverage{}"] = typeof(TestAverageModel),
                ["TestCount{}"] = typeof(TestCountModel),
                ["TestCountConclusion{}"] = typeof(TestCountConclusionModel),
                ["TestFcukLambda1Sfcu{}"] = typeof(TestFcukLambda1SfcuModel),
                ["TestFcukLambda2{}"] = typeof(TestFcukLambda2Model),
                ["SinglePingDing{2;3;5;8;1;-3;5;90;2;True;False}"] = typeof(SinglePingDingModel),
                ["MultiplePingDing{2;3;5;8;1;-3;5;90;2;False;True}"] = typeof(MultiplePingDingModel),
            };
            // Each text must parse to its expected model type and serialize back to exactly the
            // same text, and a second parse of that output must be stable too.
            foreach (var pair in texts)
            {
                var model = Analyzer.AnalyzeModel(pair.Key);
                Assert.IsType(pair.Value, model);
                Assert.Equal(pair.Key, model.SerializeFormula());
                Assert.Equal(pair.Key, Analyzer.AnalyzeModel(model.SerializeFormula()).SerializeFormula());
            }

            // 类型名不分大小写；上下限写反时调换
            Assert.IsType<TestCountModel>(Analyzer.AnalyzeModel("testcount{}"));
            // The sixth and seventh fields are the allowed minimum and maximum. Given 5;-3, they
            // are swapped to min -3 and max 5, and serialization writes them in that order.
            var single = (SinglePingDingModel)Analyzer.AnalyzeModel("SinglePingDing{2;3;5;8;1;5;-3;90;2;True;False}");
            Assert.Equal(-3, single.AllowMinValue);
            Assert.Equal(5, single.AllowMaxValue);
            Assert.Equal("MultiplePingDing{2;3;5;8;1;-3;5;90;2;False;True}", Analyzer.AnalyzeModel("MultiplePingDing{2;3;5;8;1;5;-3;90;2;False;True}").SerializeFormula());
        }

        [Fact]
        public void AnalyzeModel_returns_null_for_text_it_cannot_read()
        {
            Assert.Null(Analyzer.AnalyzeModel(null));
            Assert.Null(Analyzer.AnalyzeModel(""));
            Assert.Null(Analyzer.AnalyzeModel("Unknown{}"));
            // The type name is there, but without braces the text is rejected.
            Assert.Null(Analyzer.AnalyzeModel("TestAverage"));
            // 判定公式要 11 个参数，数值和真假值都要能解析
            Assert.Null(Analyzer.AnalyzeModel("SinglePingDing{2;3;5;8;1;-3;5;90;2;True}"));
            Assert.Null(Analyzer.AnalyzeModel("SinglePingDing{2;3;5;8;1;-3;5;90;2;yes;False}"));
            Assert.Null(Analyzer.AnalyzeModel("MultiplePingDing{a;3;5;8;1;-3;5;90;2;False;True}"));
        }

        [Fact]
        public void TestAverage_writes_the_mean_of_all_sheets_to_every_sheet()
        {
            using (var cell = CreateTestCell("30", "30", "32", "abc"))
            {
                // 第 2 页同一区域的数也算在内，结果写到每一页
                cell.InsertSheet(1, 1);
                cell.SetCellString(1, 3, 1, "34");

                // The mean of 30 and 32 on sheet 0 and 34 on sheet 1 is 32. "abc" is skipped, and
                // the grade at (2,1) lies outside the area.
                Assert.Equal("32", Run(cell, "TestAverage{}"));
                Assert.Equal("32", cell.GetCellString(ResultCol, ResultRow, 1));
            }
        }

        [Fact]
        public void TestCount_writes_how_many_numbers_the_area_holds()
        {
            using (var cell = CreateTestCell("30", "30", "", "abc", "32.5", "34"))
            {
                // The values are 30, "", abc, 32.5 and 34, and only 30, 32.5 and 34 count, giving
                // 3.
                Assert.Equal("3", Run(cell, "TestCount{}"));
            }
            // 竖向合并的一格只读一次，同一行后面的格照读
            using (var cell = CreateTestCell("30", "30", "31", "32"))
            {
                cell.MergeCells(1, 3, 1, 4);
                cell.SetCellString(2, 4, 0, "33");
                // Column 1, rows 3–4, is merged and read once as 30. Adding 31, 32 and the 33 at
                // (2,4) gives 4.
                Assert.Equal("4", Run(cell, "TestCount{}"));
            }
        }

        [Fact]
        public void Average_and_count_are_blank_without_numbers()
        {
            using (var cell = CreateTestCell("30", "abc"))
            {
                // The result cell is set first so that an empty answer shows the formula cleared
                // it, rather than leaving it untouched.
                cell.SetCellString(ResultCol, ResultRow, 0, "9");
                Assert.Equal("", Run(cell, "TestCount{}"));
                cell.SetCellString(ResultCol, ResultRow, 0, "9");
                Assert.Equal("", Run(cell, "TestAverage{}"));
            }
        }

        [Fact]
        public void TestFcukLambda2_writes_grade_times_lambda2_by_sample_count()
        {
            // 10–14 组 λ2 = 0.90，15 组起 0.85，不足 10 组为空
            using (var cell = CreateTestCell("30", Repeat(12, "31")))
                Assert.Equal(27, double.Parse(Run(cell, "TestFcukLambda2{}")), 6);
            using (var cell = CreateTestCell("30", Repeat(15, "31")))
                Assert.Equal(25.5, double.Parse(Run(cell, "TestFcukLambda2{}")), 6);
            using (var cell = CreateTestCell("30", Repeat(9, "31")))
                Assert.Equal("", Run(cell, "TestFcukLambda2{}"));
            // 强度等级不是数字时为空
            using (var cell = CreateTestCell("C30", Repeat(12, "31")))
                Assert.Equal("", Run(cell, "TestFcukLambda2{}"));
        }

        [Fact]
        public void TestFcukLambda1Sfcu_writes_grade_plus_lambda1_times_stdev()
        {
            // 10 组 25/35：S = √(250/9) = 5.2705，λ1 = 1.15 → 30 + 6.0610
            using (var cell = CreateTestCell("30", Repeat(10, "25", "35")))
                Assert.Equal(30 + Math.Sqrt(250.0 / 9) * 1.15, double.Parse(Run(cell, "TestFcukLambda1Sfcu{}")), 6);
            // 20 组 30/32：S = √(20/19) 不足 2.5 按 2.5，λ1 = 0.95 → 32.375
            using (var cell = CreateTestCell("30", Repeat(20, "30", "32")))
                Assert.Equal(32.375, double.Parse(Run(cell, "TestFcukLambda1Sfcu{}")), 6);
            using (var cell = CreateTestCell("30", Repeat(9, "30")))
                Assert.Equal("", Run(cell, "TestFcukLambda1Sfcu{}"));
        }

        [Fact]
        public void TestCountConclusion_compares_mean_and_min_with_the_limits()
        {
            var nl = Environment.NewLine;
            // 不足 10 组：λ3·fcu,k = 34.5，λ4·fcu,k = 28.5
            using (var cell = CreateTestCell("30", "30", "32", "34"))
                Assert.Equal("mfcu=32<λ\uE032fcu,k=34.5" + nl + "fcu,min=30≥λ\uE033fcu,k=28.5", Run(cell, "TestCountConclusion{}"));
            // 10 组：26 和 9 个 40，均值 38.6，S = √19.6 → 30 + 1.15S = 35.09；λ2·fcu,k = 27
            using (var cell = CreateTestCell("30", Repeat(10, "26", "40", "40", "40", "40", "40", "40", "40", "40", "40")))
                Assert.Equal("mfcu=38.6≥fcu,k+λ\uE030Sfcu=35.09" + nl + "fcu,min=26<λ\uE031fcu,k=27", Run(cell, "TestCountConclusion{}"));
        }

        [Fact]
        public void TestCountConclusion_limits_rules_and_blank_without_grade()
        {
            var nl = Environment.NewLine;
            // 最小值等于下限时判为“≥”（比较用 >=）
            using (var cell = CreateTestCell("30", "28.5", "40", "40"))
                Assert.Equal("mfcu=36.17≥λ\uE032fcu,k=34.5" + nl + "fcu,min=28.5≥λ\uE033fcu,k=28.5", Run(cell, "TestCountConclusion{}"));
            // 强度等级 60 起 λ3 = 1.10
            using (var cell = CreateTestCell("60", "70", "70", "70"))
                Assert.Equal("mfcu=70≥λ\uE032fcu,k=66" + nl + "fcu,min=70≥λ\uE033fcu,k=57", Run(cell, "TestCountConclusion{}"));
            // 读不到强度等级时清空原有内容
            using (var cell = CreateTestCell("", "30", "32", "34"))
            {
                cell.SetCellString(ResultCol, ResultRow, 0, "旧结论");
                // An empty grade string gives no result, and the old text in the result cell is
                // cleared.
                Assert.Equal("", Run(cell, "TestCountConclusion{}"));
            }
        }
    }
}
