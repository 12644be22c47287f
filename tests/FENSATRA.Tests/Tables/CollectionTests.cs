using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using Xunit;
using static FENSATRA.Tests.Tables.TableBus;

namespace FENSATRA.Tests.Tables
{
    /// <summary>
    /// 汇总表：分项汇总检验批、分部汇总分项或子分部（分页复制表页），按汇总表调整检验批容量，平均合格率
    /// </summary>
    public class CollectionTests
    {
        /// <summary>
        /// Stub lot that returns fixed values through the funcs; CheckResult is always "合格", so
        /// only names, capacities and rates vary.
        /// </summary>
        private class JianItem : XiangCollectionCommand.JianItemModel
        {
            private readonly string _name, _fbfxName, _capacity;
            private readonly double? _passRate;

            public JianItem(string name, string fbfxName, string capacity, double? passRate)
            {
                _name = name;
                _fbfxName = fbfxName;
                _capacity = capacity;
                _passRate = passRate;
            }

            public override XFunc<string> GetFbfxNameFunc => () => _fbfxName;
            public override XFunc<string> GetCapacityFunc => () => _capacity;
            public override string Name => _name;
            public override string CheckResult => "合格";
            public override XFunc<double?> GetPassRateFunc => () => _passRate;
        }

        /// <summary>
        /// Stub sub-item; jian amount and pass rate flow into the per-row counts and the mean pass
        /// rate.
        /// </summary>
        private class XiangItem : BuZiCollectionCommand.XiangItemModel
        {
            private readonly string _ziName, _name;
            private readonly int _jianAmount;
            private readonly double? _passRate;

            public XiangItem(string ziName, string name, int jianAmount, double? passRate)
            {
                _ziName = ziName;
                _name = name;
                _jianAmount = jianAmount;
                _passRate = passRate;
            }

            public override XFunc<string> GetZiFbfxNameFunc => () => _ziName;
            public override XFunc<string> GetFbfxNameFunc => () => _name;
            public override XFunc<int> GetJianAmountFunc => () => _jianAmount;
            public override XFunc<double?> GetPassRateFunc => () => _passRate;
            public override string CheckResult => "合格";
        }

        /// <summary>
        /// Stub sub-part; a null xiang amount must come out as an empty cell, not "0".
        /// </summary>
        private class ZiItem : BuZiCollectionCommand.ZiItemModel
        {
            private readonly string _name;
            private readonly int? _xiangAmount;
            private readonly int _jianAmount;

            public ZiItem(string name, int? xiangAmount, int jianAmount)
            {
                _name = name;
                _xiangAmount = xiangAmount;
                _jianAmount = jianAmount;
            }

            public override XFunc<string> GetFbfxNameFunc => () => _name;
            public override XFunc<int?> GetXiangAmountFunc => () => _xiangAmount;
            public override XFunc<int> GetJianAmountFunc => () => _jianAmount;
            public override XFunc<double?> GetPassRateFunc => () => null;
            public override string CheckResult => "合格";
        }

        // 每页两行的汇总区域：第 1 列起依次为各区域，第 3、4 行
        private static void DefineRows(AxCell cell, params string[] areaNames)
        {
            for (int i = 0; i < areaNames.Length; i++)
            {
                cell.DefineAreaVar(areaNames[i], 1 + i, 3, 1 + i, 4, 0);
            }
        }

        /// <summary>
        /// Reads columns 1..count of one row, matching the column order DefineRows gives the areas.
        /// </summary>
        private static string[] Row(AxCell cell, int row, int sheet, int count)
        {
            var texts = new string[count];
            for (int i = 0; i < count; i++)
            {
                texts[i] = Text(cell, 1 + i, row, sheet);
            }
            return texts;
        }

        [Fact]
        public void XiangCollection_lists_the_lots_over_copied_pages_and_sums_them()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                // Every area holds two rows, so a page takes two lots and three lots need two
                // pages.
                DefineRows(cell, "序号[]", "检验批名称[]", "检验批容量[]", "部位/区段[]", "施工单位检查评定结果[]", "合格率[]", "合格率不带百分号[]");
                cell.DefineCellVar("分部(子分部)工程名称[]", 2, 1, 0);
                cell.DefineCellVar("分项工程工程量[]", 2, 6, 0);
                cell.DefineCellVar("检验批数量[]", 3, 6, 0);
                cell.DefineCellVar("编号[]", 4, 6, 0);
                cell.DefineCellVar("编号二[]", 5, 6, 0);
                cell.DefineCellVar("汇总表平均合格率[]", 6, 6, 0);
                cell.DefineCellVar("汇总表平均合格率不带百分号[]", 7, 6, 0);
                // Stale text in the second part row must be overwritten by "二层".
                cell.SetCellString(4, 4, 0, "旧部位");
                // The workbook starts with more sheets than the summary needs; the extra ones must
                // be removed.
                cell.InsertSheet(1, 2);
                // Capacities "20t", "共15t", "10t" sum to 45 despite the unit and prefix text. The
                // null rate is skipped, so the mean is (90 + 80) / 2 = 85.
                var lots = new List<XiangCollectionCommand.JianItemModel>
                {
                    new JianItem("一层", "钢筋安装", "20t", 90),
                    new JianItem("二层", "钢筋安装", "共15t", null),
                    new JianItem("三层", "钢筋安装", "10t", 80),
                };

                bus.Send(new XiangCollectionCommand
                {
                    Cell = cell, GetJianListFunc = () => lots,
                    GetFbfxBuZiNameFunc = () => "主体结构", GetFbfxNumberFunc = () => "0102030405",
                });

                // 原有的多余表页删掉，3 个检验批分两页
                Assert.Equal(2, cell.GetTotalSheets());
                // A copied page is relabelled with its page number.
                Assert.Equal("第2页", cell.GetSheetLabel(1));
                Assert.Equal(new[] { "1", "钢筋安装", "20t", "一层", "合格", "90%", "90" }, Row(cell, 3, 0, 7));
                Assert.Equal(new[] { "2", "钢筋安装", "共15t", "二层", "合格", "", "" }, Row(cell, 4, 0, 7));
                Assert.Equal(new[] { "3", "钢筋安装", "10t", "三层", "合格", "80%", "80" }, Row(cell, 3, 1, 7));
                // The unused second row of the last page stays blank.
                Assert.Equal(new[] { "", "", "", "", "", "", "" }, Row(cell, 4, 1, 7));
                foreach (var sheet in new[] { 0, 1 })
                {
                    Assert.Equal("主体结构", Text(cell, 2, 1, sheet));
                    // Header cells repeat on every page: total 45, count 3, the first six
                    // characters of the number, then the 85 mean with and without a percent sign.
                    Assert.Equal(new[] { "45", "3", "010203", "0102030405", "85%", "85" }, new[]
                    {
                        Text(cell, 2, 6, sheet), Text(cell, 3, 6, sheet), Text(cell, 4, 6, sheet),
                        Text(cell, 5, 6, sheet), Text(cell, 6, 6, sheet), Text(cell, 7, 6, sheet),
                    });
                }
            }
        }

        [Fact]
        public void XiangCollection_names_the_part_with_its_item_and_rejects_bad_areas()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                // 没有检验批名称区域、分项名称不止一个时，部位后带分项名称
                DefineRows(cell, "序号[]", "部位/区段[]");
                cell.DefineCellVar("分项工程工程量[]", 2, 6, 0);
                // "见附表" and "" carry no number, so the quantity cell becomes "/" instead of 0.
                var lots = new List<XiangCollectionCommand.JianItemModel> { new JianItem("一层", "钢筋安装", "见附表", null), new JianItem("一层", "模板安装", "", null) };
                var command = new XiangCollectionCommand { Cell = cell, GetJianListFunc = () => lots };

                bus.Send(command);
                Assert.Equal(new[] { "1", "一层(钢筋安装)" }, Row(cell, 3, 0, 2));
                Assert.Equal(new[] { "2", "一层(模板安装)" }, Row(cell, 4, 0, 2));
                Assert.Equal("/", Text(cell, 2, 6));

                // This area spans rows 3..5, three rows against the two of the other areas, so the
                // mismatch is rejected by name.
                cell.DefineAreaVar("检验批容量[]", 3, 3, 3, 5, 0);
                Assert.Equal("统计页“检验批容量[]”区域设定错误", Assert.Throws<BizException>(() => bus.Send(command)).Message);
                // Without "序号[]" the sheet is not recognised as a summary page at all.
                cell.DeleteVar(cell.GetIndex("序号[]"));
                Assert.Equal("该表页未支持统计", Assert.Throws<BizException>(() => bus.Send(command)).Message);
            }
        }

        [Fact]
        public void BuZiCollection_lists_sub_items_or_sub_parts_with_their_counts()
        {
            var bus = Create();
            // 有分项名称区域：按分项列出
            using (var cell = CellUtils.CreateCell())
            {
                // Three sub-items at two rows per page give two sheets.
                DefineRows(cell, "序号[]", "子分部工程名称[]", "分项工程名称[]", "检验批数量[]", "施工单位检查评定结果[]", "合格率[]");
                cell.DefineCellVar("分项工程数量[]", 2, 6, 0);
                cell.DefineCellVar("子分部工程数量[]", 3, 6, 0);
                cell.DefineCellVar("汇总表平均合格率[]", 4, 6, 0);
                var items = new List<BuZiCollectionCommand.XiangItemModel>
                {
                    new XiangItem("混凝土结构", "钢筋", 4, 90), new XiangItem("混凝土结构", "模板", 2, 80), new XiangItem("砌体结构", "砖砌体", 1, null),
                };

                // A sub-part count of 0 is written as "/". The mean 85 again comes from 90 and 80,
                // with the null rate skipped.
                bus.Send(new BuZiCollectionCommand { Cell = cell, GetXiangListFunc = () => items, GetXiangAmountFunc = () => 3, GetZiAmountFunc = () => 0 });
                Assert.Equal(2, cell.GetTotalSheets());
                Assert.Equal(new[] { "1", "混凝土结构", "钢筋", "4", "合格", "90%" }, Row(cell, 3, 0, 6));
                Assert.Equal(new[] { "2", "混凝土结构", "模板", "2", "合格", "80%" }, Row(cell, 4, 0, 6));
                Assert.Equal(new[] { "3", "砌体结构", "砖砌体", "1", "合格", "" }, Row(cell, 3, 1, 6));
                foreach (var sheet in new[] { 0, 1 })
                {
                    Assert.Equal(new[] { "3", "/", "85%" }, new[] { Text(cell, 2, 6, sheet), Text(cell, 3, 6, sheet), Text(cell, 4, 6, sheet) });
                }
            }
            // 只有子分部名称区域：按子分部列出，分项数量为空时不写 0
            using (var cell = CellUtils.CreateCell())
            {
                DefineRows(cell, "序号[]", "子分部工程名称[]", "分部(子分部)分项工程数量[]", "检验批数量[]");
                cell.DefineCellVar("子分部工程数量[]", 3, 6, 0);
                var items = new List<BuZiCollectionCommand.ZiItemModel> { new ZiItem("地基", 2, 5), new ZiItem("主体", null, 3) };

                bus.Send(new BuZiCollectionCommand { Cell = cell, GetZiListFunc = () => items, GetZiAmountFunc = () => 2 });
                Assert.Equal(new[] { "1", "地基", "2", "5" }, Row(cell, 3, 0, 4));
                Assert.Equal(new[] { "2", "主体", "", "3" }, Row(cell, 4, 0, 4));
                Assert.Equal("2", Text(cell, 3, 6));

                // 再次汇总时各区域先清空，少了的行不留旧的分项数量
                var two = new List<BuZiCollectionCommand.ZiItemModel> { new ZiItem("地基", 2, 5), new ZiItem("主体", 4, 3) };
                bus.Send(new BuZiCollectionCommand { Cell = cell, GetZiListFunc = () => two, GetZiAmountFunc = () => 2 });
                // The second run has one item; row 4 must lose the amounts left by the two-item
                // run.
                bus.Send(new BuZiCollectionCommand { Cell = cell, GetZiListFunc = () => two.GetRange(0, 1), GetZiAmountFunc = () => 1 });
                Assert.Equal(new[] { "", "", "", "" }, Row(cell, 4, 0, 4));

                // With neither name area present, the command refuses to run.
                cell.DeleteVar(cell.GetIndex("子分部工程名称[]"));
                Assert.Equal("统计页必须设置“子分部工程名称[]”或“分项工程名称[]”",
                    Assert.Throws<BizException>(() => bus.Send(new BuZiCollectionCommand { Cell = cell, GetZiListFunc = () => items })).Message);
            }
        }

        /// <summary>
        /// Placeholders are filled with total, passed, failed and rate, e.g.
        /// "共6处，合格6处，不合格0处，合格率100%".
        /// </summary>
        private const string RecordFormat = "共{总数}处，合格{合格数}处，不合格{不合格数}处，合格率{合格率}";

        /// <summary>
        /// Builds a V4 lot with its capacity at (2,1) and one project. Total = capacity × 0.2;
        /// check amount = capacity × 0.2 but at least 3.
        /// </summary>
        private static byte[] V4Lot(string capacity)
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, capacity);
                JianV4Model.SaveJianV4Model(cell, new JianV4Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<WELMEREL.Cell.JianV4.Project>
                    {
                        new WELMEREL.Cell.JianV4.Project
                        {
                            Name = "保护层", TotalPosition = At(3, 3), MinCheckAmountPosition = At(4, 3), CheckAmountPosition = At(5, 3), RecordPosition = At(6, 3), ResultPosition = At(7, 3),
                            PartTotalSettings = new Dictionary<string, WELMEREL.Cell.JianV4.AmountSetting> { { "", new WELMEREL.Cell.JianV4.AmountSetting { Type = WELMEREL.Cell.JianV4.AmountSettingType.Multiple, Multiple = 0.2 } } },
                            PartCheckAmountSettings = new Dictionary<string, WELMEREL.Cell.JianV4.AmountSetting> { { "", new WELMEREL.Cell.JianV4.AmountSetting { Type = WELMEREL.Cell.JianV4.AmountSettingType.Multiple, Multiple = 0.2, MinAmount = 3 } } },
                        },
                    },
                });
                return CellUtils.GetContent(cell);
            }
        }

        /// <summary>
        /// Builds a V2 lot located through named variables; check amount = capacity × 0.5.
        /// </summary>
        private static byte[] V2Lot(string capacity)
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("检验批容量[]", 2, 1, 0);
                cell.SetCellString(2, 1, 0, capacity);
                cell.DefineCellVar("实际抽样数量[轴线]", 5, 3, 0);
                cell.DefineCellVar("检查记录[轴线]", 6, 3, 0);
                cell.DefineCellVar("检查结果[轴线]", 7, 3, 0);
                JianModel.SaveJianModel(cell, new JianModel
                {
                    ProjectSettings = new List<ProjectSettingModel>
                    {
                        new ProjectSettingModel { Name = "轴线", CheckAmountParameter = new AmountParameter { Type = AmountParameterType.Multiple, Multiple = 0.5 } },
                    },
                });
                return CellUtils.GetContent(cell);
            }
        }

        /// <summary>
        /// Builds a V3 lot with no projects, so only its capacity can differ.
        /// </summary>
        private static byte[] V3Lot(string capacity)
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, capacity);
                JianV3Model.SaveJianV3Model(cell, new JianV3Model { CapacityPosition = At(2, 1), Projects = new List<WELMEREL.Cell.JianV3.Project>() });
                return CellUtils.GetContent(cell);
            }
        }

        [Fact]
        public void CapationUpdate_rebuilds_each_lot_whose_capacity_changed_in_the_summary()
        {
            var bus = Create();
            byte[] summary;
            using (var cell = CellUtils.CreateCell())
            {
                DefineRows(cell, "序号[]", "检验批名称[]", "检验批容量[]", "部位/区段[]");
                cell.InsertSheet(1, 1);
                // Summary capacities 30/20/15 against lot capacities 25/10/15: the first two
                // differ, the third matches.
                var rows = new[] { new[] { "一层", "30" }, new[] { "二层", "20" }, new[] { "三层", "15" } };
                for (int i = 0; i < rows.Length; i++)
                {
                    // i % 2 picks the row on a page and i / 2 the page, e.g. i = 2 lands on row 3
                    // of sheet 1.
                    cell.SetCellString(2, 3 + i % 2, i / 2, "钢筋安装");
                    cell.SetCellString(3, 3 + i % 2, i / 2, rows[i][1]);
                    cell.SetCellString(4, 3 + i % 2, i / 2, rows[i][0]);
                }
                summary = CellUtils.GetContent(cell);
            }
            var contents = new[] { V4Lot("25"), V2Lot("10"), V3Lot("15") };
            var saved = new byte[3][];
            var lots = new List<CapationUpdateCommand.JianModel>();
            for (int i = 0; i < 3; i++)
            {
                // The lambdas need their own copy; capturing the shared loop variable would leave
                // every lambda at 3, past the end of both arrays.
                var index = i;
                lots.Add(new CapationUpdateCommand.JianModel
                {
                    Name = new[] { "一层", "二层", "三层" }[i], FbfxName = "钢筋安装",
                    GetCellContentFunc = () => contents[index], SaveCellContentAction = content => saved[index] = content,
                });
            }
            var command = new CapationUpdateCommand
            {
                XiangCellContent = summary, GetJianListFunc = () => lots, BuildRandom = true, RandomPassPercent = 100,
                JianCheckRecordFormat = RecordFormat, CheckContinuteFunc = () => true,
            };

            using (var cell = CellUtils.CreateCell())
            {
                command.Cell = cell;
                bus.Send(command);
            }

            using (var lot = CellUtils.CreateCell(saved[0]))
            {
                // V4：容量 30 → 总数 6、抽检 max(6,3) = 6
                Assert.Equal("30", Text(lot, 2, 1));
                Assert.Equal(new[] { "6", "6", "6", "共6处，合格6处，不合格0处，合格率100%", "100%" },
                    new[] { Text(lot, 3, 3), Text(lot, 4, 3), Text(lot, 5, 3), Text(lot, 6, 3), Text(lot, 7, 3) });
            }
            using (var lot = CellUtils.CreateCell(saved[1]))
            {
                // V2：容量 20 × 0.5
                Assert.Equal("20", Text(lot, 2, 1));
                Assert.Equal(new[] { "10", "共10处，合格10处，不合格0处，合格率100%", "100%" }, new[] { Text(lot, 5, 3), Text(lot, 6, 3), Text(lot, 7, 3) });
            }
            // 容量没变的不保存
            Assert.Null(saved[2]);
        }

        [Fact]
        public void CapationUpdate_stops_on_cancel_and_rejects_a_stale_summary()
        {
            var bus = Create();
            byte[] summary;
            using (var cell = CellUtils.CreateCell())
            {
                DefineRows(cell, "序号[]", "检验批名称[]", "检验批容量[]", "部位/区段[]");
                cell.SetCellString(2, 3, 0, "钢筋安装");
                cell.SetCellString(3, 3, 0, "30");
                cell.SetCellString(4, 3, 0, "一层");
                summary = CellUtils.GetContent(cell);
            }
            byte[] saved = null;
            var lots = new List<CapationUpdateCommand.JianModel>
            {
                new CapationUpdateCommand.JianModel { Name = "一层", FbfxName = "钢筋安装", GetCellContentFunc = () => V2Lot("10"), SaveCellContentAction = m => saved = m },
            };
            var command = new CapationUpdateCommand
            {
                XiangCellContent = summary, GetJianListFunc = () => lots, RandomPassPercent = 100,
                JianCheckRecordFormat = RecordFormat, CheckContinuteFunc = () => false,
            };
            using (var cell = CellUtils.CreateCell())
            {
                command.Cell = cell;
                bus.Send(command);
                Assert.Null(saved);

                // 部位与汇总行对不上
                command.CheckContinuteFunc = () => true;
                // The lot's part no longer matches the summary row, which counts as stale data.
                lots[0].Name = "二层";
                Assert.Equal("检验批数据不一致，请重新汇总后再调整容量。", Assert.Throws<BizException>(() => bus.Send(command)).Message);
                // 汇总行数与检验批数不同
                lots[0].Name = "一层";
                // The same lot listed twice gives two lots against one summary row.
                lots.Add(lots[0]);
                Assert.Equal("检验批数据不一致，请重新汇总后再调整容量。", Assert.Throws<BizException>(() => bus.Send(command)).Message);
                Assert.Null(saved);

                // A copy of the summary without the part area, used to test the unsupported-table
                // message.
                using (var noPart = CellUtils.CreateCell(summary))
                {
                    noPart.DeleteVar(noPart.GetIndex("部位/区段[]"));
                    command.XiangCellContent = CellUtils.GetContent(noPart);
                }
                Assert.Equal("该表格不支持容量调整(未包含部位/区段)", Assert.Throws<BizException>(() => bus.Send(command)).Message);
            }
        }

        [Fact]
        public void UpdatePZHGL_writes_the_mean_pass_rate_as_a_fraction()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                // One target cell and three rate cells; the third holds "无", which cannot be read
                // as a rate.
                cell.DefineCellVar("平均合格率位置[0]", 5, 5, 0);
                cell.SetCellString(5, 5, 0, "旧");
                cell.DefineCellVar("合格率位置[0]1", 2, 2, 0);
                cell.DefineCellVar("合格率位置[0]2", 2, 3, 0);
                cell.DefineCellVar("合格率位置[0]3", 2, 4, 0);
                cell.SetCellString(2, 4, 0, "无");

                // 没有可读的合格率时不改
                bus.Send(new UpdatePZHGLCommand(cell));
                Assert.Equal("旧", Text(cell, 5, 5));

                cell.SetCellString(2, 2, 0, "90%");
                // The leading space must be tolerated. The mean (90% + 100%) / 2 is written as the
                // fraction 0.95.
                cell.SetCellString(2, 3, 0, " 100%");
                bus.Send(new UpdatePZHGLCommand(cell));
                // The value is compared to 10 decimal places.
                Assert.Equal(0.95, cell.GetCellDouble(5, 5, 0), 10);
            }
        }
    }
}
