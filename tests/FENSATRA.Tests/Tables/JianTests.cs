using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.Cell.Commands;
using WELMEREL.Cell.Commands.JianV2;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using Xunit;
using static FENSATRA.Tests.Tables.TableBus;
using V3 = WELMEREL.Cell.JianV3;
using V4 = WELMEREL.Cell.JianV4;

namespace FENSATRA.Tests.Tables
{
    /// <summary>
    /// 检验批（V2/V3/V4）改容量、样本量、抽检数或检查记录后，由总线上的处理者重算抽样数、检查记录和结果
    /// </summary>
    public class JianTests
    {
        private const string RecordFormat = "共{总数}处，合格{合格数}处，不合格{不合格数}处，合格率{合格率}";

        // 第 3 列起：样本容量（总数）、最小抽样数量、实际抽样数量、检查记录、检查结果
        private static string[] Row(AxCell cell, int row)
        {
            return new[] { Text(cell, 3, row), Text(cell, 4, row), Text(cell, 5, row), Text(cell, 6, row), Text(cell, 7, row) };
        }

        #region V2

        /// <summary>
        /// Project i gets its five named cells on row 3 + i, columns 3 to 7, so the first setting
        /// lands on row 3 and tests address rows in setting order. The capacity is the single cell
        /// at column 2, row 1.
        /// </summary>
        private static AxCell V2Lot(string capacity, params ProjectSettingModel[] settings)
        {
            var cell = CellUtils.CreateCell();
            cell.DefineCellVar("检验批容量[]", 2, 1, 0);
            cell.SetCellString(2, 1, 0, capacity);
            for (int i = 0; i < settings.Length; i++)
            {
                var name = settings[i].Name;
                cell.DefineCellVar($"样本容量[{name}]", 3, 3 + i, 0);
                cell.DefineCellVar($"最小抽样数量[{name}]", 4, 3 + i, 0);
                cell.DefineCellVar($"实际抽样数量[{name}]", 5, 3 + i, 0);
                cell.DefineCellVar($"检查记录[{name}]", 6, 3 + i, 0);
                cell.DefineCellVar($"检查结果[{name}]", 7, 3 + i, 0);
            }
            JianModel.SaveJianModel(cell, new JianModel { ProjectSettings = new List<ProjectSettingModel>(settings) });
            return cell;
        }

        private static AmountParameter Amount(AmountParameterType type, double? amount = null, double? multiple = null, double? min = null)
        {
            return new AmountParameter { Type = type, Amount = amount, Multiple = multiple, MinAmount = min };
        }

        [Fact]
        public void V2_ChangeCapacity_builds_every_project_of_an_untouched_lot()
        {
            var bus = Create();
            // The capacity text "250m²" carries a unit, and 250 is still read from it.
            using (var cell = V2Lot("250m²",
                new ProjectSettingModel { Name = "轴线", CheckAmountParameter = Amount(AmountParameterType.Constant, amount: 7) },
                new ProjectSettingModel { Name = "标高", IsPrimary = true, SamplingAmountParameter = Amount(AmountParameterType.Multiple, multiple: 0.05, min: 20), CheckAmountParameter = Amount(AmountParameterType.Multiple, multiple: 0.5) },
                new ProjectSettingModel { Name = "外观", SamplingAmountParameter = Amount(AmountParameterType.All), CheckAmountParameter = Amount(AmountParameterType.All) }))
            {
                // 85% 的 7 处：ceil(5.95) = 6 合格，6/7 → 86%；主控项目全合格；样本 ceil(12.5) = 13 提到 20
                bus.Send(new ChangeCapacityCommand(cell, true, () => 85, RecordFormat));
                Assert.Equal(new[] { "", "7", "7", "共7处，合格6处，不合格1处，合格率86%", "86%" }, Row(cell, 3));
                // The check multiple applies to the sample, not the capacity: 20 × 0.5 = 10, where
                // 250 × 0.5 would give 125.
                Assert.Equal(new[] { "20", "10", "10", "共10处，合格10处，不合格0处，合格率100%", "100%" }, Row(cell, 4));
                Assert.Equal(new[] { "全", "全", "全", "√", "√" }, Row(cell, 5));
            }
        }

        [Fact]
        public void V2_ChangeCapacity_on_a_filled_lot_rebuilds_only_projects_with_numbers()
        {
            var bus = Create();
            using (var cell = V2Lot("100",
                new ProjectSettingModel { Name = "轴线", CheckAmountParameter = Amount(AmountParameterType.Constant, amount: 7) },
                new ProjectSettingModel { Name = "标高", CheckAmountParameter = Amount(AmountParameterType.Constant, amount: 5) }))
            {
                // Row 3 starts with numbers and row 4 with "全"; only the numeric row may be
                // rebuilt.
                cell.SetCellString(4, 3, 0, "3");
                cell.SetCellString(5, 3, 0, "3");
                cell.SetCellString(4, 4, 0, "全");
                cell.SetCellString(5, 4, 0, "全");

                // 不生成随机数时只填总数
                bus.Send(new ChangeCapacityCommand(cell, false, () => 85, RecordFormat));
                // Without random numbers each count placeholder becomes a blank, yet on this path
                // the result is "√".
                Assert.Equal(new[] { "", "7", "7", "共7处，合格 处，不合格 处，合格率 ", "√" }, Row(cell, 3));
                // The "全" row keeps its values, and no record or result is written for it.
                Assert.Equal(new[] { "", "全", "全", "", "" }, Row(cell, 4));

                // 容量里没有数字时什么都不改
                cell.SetCellString(2, 1, 0, "若干");
                // These numbers show that a capacity without digits leaves even a numeric row
                // alone.
                cell.SetCellString(4, 4, 0, "5");
                cell.SetCellString(5, 4, 0, "5");
                bus.Send(new ChangeCapacityCommand(cell, true, () => 85, RecordFormat));
                Assert.Equal(new[] { "", "5", "5", "", "" }, Row(cell, 4));
            }
        }

        [Fact]
        public void V2_ChangeSamplingAmount_recomputes_the_check_amount_from_the_sample()
        {
            var bus = Create();
            using (var cell = V2Lot("100",
                new ProjectSettingModel { Name = "轴线", CheckAmountParameter = Amount(AmountParameterType.Multiple, multiple: 0.5) },
                new ProjectSettingModel { Name = "外观", CheckAmountParameter = Amount(AmountParameterType.All) }))
            {
                cell.SetCellString(3, 3, 0, "13");
                // 要求合格率 100%：合格数在 [7, 7] 中抽取
                bus.Send(new ChangeSamplingAmountCommand(cell, "轴线", true, 100, RecordFormat));
                // 13 × 0.5 = 6.5 rounds up to 7; at 100% every checked point passes.
                Assert.Equal(new[] { "13", "7", "7", "共7处，合格7处，不合格0处，合格率100%", "100%" }, Row(cell, 3));

                // 不生成随机数时结果为空（不是 √）
                bus.Send(new ChangeSamplingAmountCommand(cell, "轴线", false, 100, RecordFormat));
                Assert.Equal(new[] { "13", "7", "7", "共7处，合格 处，不合格 处，合格率 ", "" }, Row(cell, 3));

                // An All project writes "全" as minimum and actual amounts but leaves record and
                // result empty, unlike the capacity path, which writes "√".
                bus.Send(new ChangeSamplingAmountCommand(cell, "外观", true, 100, RecordFormat));
                Assert.Equal(new[] { "", "全", "全", "", "" }, Row(cell, 4));
            }
        }

        [Fact]
        public void V2_ChangeCheckAmount_rewrites_the_record_from_the_actual_sampling_amount()
        {
            var bus = Create();
            using (var cell = V2Lot("100", new ProjectSettingModel { Name = "轴线", CheckAmountParameter = Amount(AmountParameterType.Constant, amount: 20) }))
            {
                cell.SetCellString(5, 3, 0, "20");
                // The written fail count 5 and rate 50% disagree with 17 of 20; only the pass
                // count is kept.
                cell.SetCellString(6, 3, 0, "共20处，合格17处，不合格5处，合格率50%");

                // 以合格数为准重算不合格数和合格率
                bus.Send(new ChangeCheckAmountCommand { Cell = cell, ProjectName = "轴线", CheckRecordFormatContent = RecordFormat });
                // 20 − 17 = 3 failures; 17 ÷ 20 = 85%.
                Assert.Equal("共20处，合格17处，不合格3处，合格率85%", Text(cell, 6, 3));
                Assert.Equal("85%", Text(cell, 7, 3));

                // 实际抽样数量不是数字时记录保持原样
                cell.SetCellString(5, 3, 0, "全");
                cell.SetCellString(6, 3, 0, "共20处，合格10处");
                bus.Send(new ChangeCheckAmountCommand { Cell = cell, ProjectName = "轴线", CheckRecordFormatContent = RecordFormat });
                Assert.Equal("共20处，合格10处", Text(cell, 6, 3));
            }
        }

        [Fact]
        public void V2_ChangeCheckRecord_sets_the_result_from_the_counts_in_the_record()
        {
            var bus = Create();
            using (var cell = V2Lot("100", new ProjectSettingModel { Name = "轴线", CheckAmountParameter = Amount(AmountParameterType.Constant, amount: 8) }))
            {
                // The stated rate 50% is ignored; the result comes from the counts alone.
                cell.SetCellString(6, 3, 0, "共8处，合格7处，不合格1处，合格率50%");
                // 7/8 = 87.5% 向上取整
                bus.Send(new ChangeCheckRecordCommand { Cell = cell, ProjectName = "轴线", CheckRecordFormatContent = RecordFormat });
                Assert.Equal("88%", Text(cell, 7, 3));

                // 与格式开头不符的记录读不出数，结果不变
                cell.SetCellString(6, 3, 0, "合格7处");
                bus.Send(new ChangeCheckRecordCommand { Cell = cell, ProjectName = "轴线", CheckRecordFormatContent = RecordFormat });
                Assert.Equal("88%", Text(cell, 7, 3));

                // 11/20 得 55%，浮点误差不进位
                cell.SetCellString(6, 3, 0, "共20处，合格11处，不合格9处，合格率55%");
                bus.Send(new ChangeCheckRecordCommand { Cell = cell, ProjectName = "轴线", CheckRecordFormatContent = RecordFormat });
                Assert.Equal("55%", Text(cell, 7, 3));
            }
        }

        #endregion

        #region V3

        /// <summary>
        /// The layout matches Row(): sample, minimum check, check amount, record and result in
        /// columns 3 to 7. The relations name the capacity types this row is built from.
        /// </summary>
        private static V3.Project V3Row(int row, string name, ProjectType type, V3.AmountSetting sample, V3.AmountSetting check, params string[] relations)
        {
            return new V3.Project
            {
                Type = type, Name = name, SampleAmountSetting = sample, CheckAmountSetting = check, RelationCapacityTypeNames = new List<string>(relations),
                SamplePosition = At(3, row), MinCheckAmountPosition = At(4, row), CheckAmountPosition = At(5, row), RecordPosition = At(6, row), ResultPosition = At(7, row),
            };
        }

        private static V3.AmountSetting V3Amount(V3.AmountSettingType type, double? amount = null, double? multiple = null, double? min = null)
        {
            return new V3.AmountSetting { Type = type, Amount = amount, Multiple = multiple, MinAmount = min };
        }

        [Fact]
        public void V3_capacity_change_builds_each_row_from_its_related_capacities()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                // Two typed capacities, A = 10 and B = 5. A row adds only the types it relates to,
                // so 一般 sees 15 and 特征 sees 10.
                cell.SetCellString(2, 1, 0, "A10 B5");
                JianV3Model.SaveJianV3Model(cell, new JianV3Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<V3.Project>
                    {
                        V3Row(3, "一般", ProjectType.Common, V3Amount(V3.AmountSettingType.Count, amount: 2), V3Amount(V3.AmountSettingType.Multiple, multiple: 0.2, min: 2), "A", "B"),
                        V3Row(4, "特征", ProjectType.Characteristic, V3Amount(V3.AmountSettingType.Multiple, multiple: 0.1, min: 3), V3Amount(V3.AmountSettingType.Count, amount: 1), "A"),
                        V3Row(5, "全数", ProjectType.Primary, V3Amount(V3.AmountSettingType.Fixed), V3Amount(V3.AmountSettingType.Fixed)),
                        V3Row(6, "无关", ProjectType.Common, V3Amount(V3.AmountSettingType.Count, amount: 2), V3Amount(V3.AmountSettingType.Count, amount: 2), "C"),
                    },
                });
                // Seeded so that the clearing of the unrelated row can be seen.
                cell.SetCellString(4, 6, 0, "旧");

                // 一般：样本 2×2 类，抽检 ceil(15×0.2) = 3，60% → 2 合格；特征项目全合格；没有相关容量的行清空
                bus.Send(new JianV3CellChangeCommand { Cell = cell, ChangePosition = At(2, 1), BuildRandom = true, GetPassPercentFunc = () => 60, CheckRecordFormatContent = RecordFormat });
                Assert.Equal(new[] { "4", "3", "3", "共3处，合格2处，不合格1处，合格率67%", "67%" }, Row(cell, 3));
                // For 特征, 10 × 0.1 = 1 is raised to the minimum 3 for the sample; the check Count
                // gives 1 regardless.
                Assert.Equal(new[] { "3", "1", "1", "共1处，合格1处，不合格0处，合格率100%", "100%" }, Row(cell, 4));
                Assert.Equal(new[] { "全", "全", "全", "√", "√" }, Row(cell, 5));
                // The row related only to C, which the capacity lacks, is emptied; the Fixed row
                // with no relations is still filled.
                Assert.Equal(new[] { "", "", "", "", "" }, Row(cell, 6));
            }
        }

        [Fact]
        public void V3_edits_of_a_rows_sample_check_amount_or_record_rebuild_what_follows()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, "10");
                JianV3Model.SaveJianV3Model(cell, new JianV3Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<V3.Project> { V3Row(3, "一般", ProjectType.Common, V3Amount(V3.AmountSettingType.Multiple, multiple: 2), V3Amount(V3.AmountSettingType.Multiple, multiple: 0.3)) },
                });
                JianV3CellChangeCommand Change(CellPosition position, bool random) => new JianV3CellChangeCommand
                {
                    Cell = cell, ChangePosition = position, BuildRandom = random, GetPassPercentFunc = () => 80, CheckRecordFormatContent = RecordFormat,
                };

                // 样本 20 反推容量 10，抽检 10×0.3 = 3
                cell.SetCellString(3, 3, 0, "20");
                bus.Send(Change(At(3, 3), false));
                // Without random numbers the record keeps its blanks and the result stays empty.
                Assert.Equal(new[] { "20", "3", "3", "共3处，合格 处，不合格 处，合格率 ", "" }, Row(cell, 3));

                // 抽检数 8，80% → ceil(6.4) = 7 合格
                cell.SetCellString(5, 3, 0, "8");
                bus.Send(Change(At(5, 3), true));
                // An edited check amount replaces only the actual column, and the minimum stays 3.
                // 7 ÷ 8 = 87.5% → 88%.
                Assert.Equal(new[] { "20", "3", "8", "共8处，合格7处，不合格1处，合格率88%", "88%" }, Row(cell, 3));

                // 手改记录：按记录中的数算结果
                cell.SetCellString(6, 3, 0, "共10处，合格9处，不合格1处，合格率0%");
                bus.Send(Change(At(6, 3), true));
                Assert.Equal("90%", Text(cell, 7, 3));
            }
        }

        #endregion

        #region V4

        /// <summary>
        /// Dictionary.Add throws on a repeated part name, so each part may appear only once.
        /// </summary>
        private static Dictionary<string, V4.AmountSetting> Parts(params (string part, V4.AmountSetting setting)[] parts)
        {
            var result = new Dictionary<string, V4.AmountSetting>();
            foreach (var (part, setting) in parts)
            {
                result.Add(part, setting);
            }
            return result;
        }

        private static V4.AmountSetting V4Amount(V4.AmountSettingType type, double? amount = null, double? multiple = null, double? min = null)
        {
            return new V4.AmountSetting { Type = type, Amount = amount, Multiple = multiple, MinAmount = min };
        }

        /// <summary>
        /// The name is "项目" plus the row number. Columns 3 to 7 hold total, minimum, check amount,
        /// record and result.
        /// </summary>
        private static V4.Project V4Row(int row, bool primary, Dictionary<string, V4.AmountSetting> totals, Dictionary<string, V4.AmountSetting> checks)
        {
            return new V4.Project
            {
                IsPrimary = primary, Name = "项目" + row, PartTotalSettings = totals, PartCheckAmountSettings = checks,
                TotalPosition = At(3, row), MinCheckAmountPosition = At(4, row), CheckAmountPosition = At(5, row), RecordPosition = At(6, row), ResultPosition = At(7, row),
            };
        }

        [Fact]
        public void V4_capacity_change_builds_the_check_record_from_the_part_check_amounts()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, "A20 B10");
                JianV4Model.SaveJianV4Model(cell, new JianV4Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<V4.Project>
                    {
                        V4Row(3, false,
                            Parts(("A", V4Amount(V4.AmountSettingType.Multiple, multiple: 0.15)), ("B", V4Amount(V4.AmountSettingType.FixAmount, amount: 2))),
                            Parts(("A", V4Amount(V4.AmountSettingType.Multiple, multiple: 0.1, min: 3)), ("B", V4Amount(V4.AmountSettingType.Multiple, multiple: 0.25)))),
                        V4Row(4, false, Parts(("A", V4Amount(V4.AmountSettingType.All))), Parts(("B", V4Amount(V4.AmountSettingType.All)))),
                        V4Row(5, true, Parts(("C", V4Amount(V4.AmountSettingType.FixAmount, amount: 2))), Parts(("C", V4Amount(V4.AmountSettingType.FixAmount, amount: 2)))),
                    },
                });
                // Seeded in the total and record columns of row 5 so that its clearing is visible.
                cell.SetCellString(3, 5, 0, "旧");
                cell.SetCellString(6, 5, 0, "旧");

                // 总数 20×0.15 + 2 = 5；抽检 max(2,3) + 2.5 = 5.5 → 6；80% → ceil(4.8) = 5 合格，5/6 → 84%
                bus.Send(new JianV4CellChangeCommand { Cell = cell, ChangePosition = At(2, 1), BuildRandom = true, GetPassPercentFunc = () => 80, CheckRecordFormatContent = RecordFormat });
                // 5 ÷ 6 is 83.3%, written as 84%: the rate is rounded up, not to the nearest
                // value.
                Assert.Equal(new[] { "5", "6", "6", "共6处，合格5处，不合格1处，合格率84%", "84%" }, Row(cell, 3));
                // The total settings name only A and the check settings only B. With both in the
                // capacity, the row is written as all.
                Assert.Equal(new[] { "全", "全", "全", "√", "√" }, Row(cell, 4));
                // 容量里没有该项目的部位：清空
                Assert.Equal(new[] { "", "", "", "", "" }, Row(cell, 5));
            }
        }

        [Fact]
        public void V4_plain_capacity_over_filled_rows_rebuilds_only_numeric_rows()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, "40");
                // The capacity "40" names no part, and the settings sit under the unnamed part. 40
                // × 0.1 = 4 is above the minimum 3.
                var fix = Parts(("", V4Amount(V4.AmountSettingType.Multiple, multiple: 0.1, min: 3)));
                JianV4Model.SaveJianV4Model(cell, new JianV4Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<V4.Project> { V4Row(3, true, fix, fix), V4Row(4, false, fix, fix) },
                });
                cell.SetCellString(4, 3, 0, "3");
                cell.SetCellString(4, 4, 0, "全");

                bus.Send(new JianV4CellChangeCommand { Cell = cell, ChangePosition = At(2, 1), BuildRandom = false, GetPassPercentFunc = () => 80, CheckRecordFormatContent = RecordFormat });
                // The row is primary, yet without random numbers its result stays empty.
                Assert.Equal(new[] { "4", "4", "4", "共4处，合格 处，不合格 处，合格率 ", "" }, Row(cell, 3));
                // A minimum of "全" is not a number, so this row is neither rebuilt nor filled
                // further.
                Assert.Equal(new[] { "", "全", "", "", "" }, Row(cell, 4));
            }
        }

        [Fact]
        public void V4_edits_of_a_check_amount_or_record_rebuild_the_result()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, "40");
                var fix = Parts(("", V4Amount(V4.AmountSettingType.FixAmount, amount: 4)));
                JianV4Model.SaveJianV4Model(cell, new JianV4Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<V4.Project> { V4Row(3, true, fix, fix), V4Row(4, false, fix, fix) },
                });
                JianV4CellChangeCommand Change(CellPosition position) => new JianV4CellChangeCommand
                {
                    Cell = cell, ChangePosition = position, BuildRandom = true, GetPassPercentFunc = () => 80, CheckRecordFormatContent = RecordFormat,
                };

                // 主控项目按抽检数全合格；一般项目 80% of 8 → 7
                cell.SetCellString(5, 3, 0, "8");
                bus.Send(Change(At(5, 3)));
                cell.SetCellString(5, 4, 0, "8");
                bus.Send(Change(At(5, 4)));
                // No capacity change was sent, so total and minimum stay empty; only the edited
                // check amount drives the record.
                Assert.Equal(new[] { "", "", "8", "共8处，合格8处，不合格0处，合格率100%", "100%" }, Row(cell, 3));
                // 7 ÷ 8 = 87.5% → 88%.
                Assert.Equal(new[] { "", "", "8", "共8处，合格7处，不合格1处，合格率88%", "88%" }, Row(cell, 4));

                // “全”不是数字：不改
                cell.SetCellString(5, 4, 0, "全");
                bus.Send(Change(At(5, 4)));
                Assert.Equal("88%", Text(cell, 7, 4));

                cell.SetCellString(6, 4, 0, "共10处，合格9处，不合格1处，合格率0%");
                bus.Send(Change(At(6, 4)));
                Assert.Equal("90%", Text(cell, 7, 4));
            }
        }

        #endregion
    }
}
