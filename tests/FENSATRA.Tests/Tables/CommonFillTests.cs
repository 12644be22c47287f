using System;
using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Model;
using WELMEREL.Cell.BaoYan;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using Xunit;
using static FENSATRA.Tests.Tables.TableBus;

namespace FENSATRA.Tests.Tables
{
    /// <summary>
    /// 通用表格命令经总线填写链接格：日期、部位名称、工程信息、工程设置、计量函数、随机数和统计
    /// </summary>
    public class CommonFillTests
    {
        /// <summary>
        /// The same placeholders as in CollectionTests, filled from the random results.
        /// </summary>
        private const string RecordFormat = "共{总数}处，合格{合格数}处，不合格{不合格数}处，合格率{合格率}";

        [Fact]
        public void FillDateTime_fills_blank_e1_cells_of_the_limited_sheet()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                // A second sheet is added so the LimitedSheet filter can be checked.
                cell.InsertSheet(1, 1);
                Link(cell, At(2, 2), "e1");
                Link(cell, At(3, 2), "e1");
                // Text made only of spaces, line breaks and the date words still counts as empty
                // and gets filled.
                cell.SetCellString(3, 2, 0, " 年  月\r\n日 ");
                Link(cell, At(4, 2), "e1");
                cell.SetCellString(4, 2, 0, "2020年01月01日");
                Link(cell, At(5, 2), "e3");
                Link(cell, At(2, 2, 1), "e1");

                // 只填空格和只有“年月日”的格，不动已有日期、别的编码和别的表页
                bus.Send(new FillDateTimeCommand { Cell = cell, DateTime = new DateTime(2023, 5, 6), LimitedSheet = 0 });
                Assert.Equal("2023年05月06日", Text(cell, 2, 2));
                Assert.Equal("2023年05月06日", Text(cell, 3, 2));
                Assert.Equal("2020年01月01日", Text(cell, 4, 2));
                Assert.Equal("", Text(cell, 5, 2));
                Assert.Equal("", Text(cell, 2, 2, 1));

                // 不限表页、不给日期时用今天
                bus.Send(new FillDateTimeCommand { Cell = cell });
                Assert.Equal(DateTime.Now.ToString("yyyy年MM月dd日"), Text(cell, 2, 2, 1));
            }
        }

        [Fact]
        public void FillBaoYanDateTime_goes_through_the_bus_and_overwrites_e13_cells()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                Link(cell, At(2, 2), "e13");
                cell.SetCellString(2, 2, 0, "2019年09月09日");
                Link(cell, At(3, 2), "e1");

                // e13 cells are overwritten even when they already hold a date; e1 cells are left
                // alone.
                bus.Send(new FillBaoYanDateTimeCommand { Cell = cell, DateTime = new DateTime(2024, 1, 2) });
                Assert.Equal("2024年01月02日", Text(cell, 2, 2));
                Assert.Equal("", Text(cell, 3, 2));

                // 没有日期时清空
                bus.Send(new FillBaoYanDateTime2Command { Cell = cell, DateTime = null });
                Assert.Equal("", Text(cell, 2, 2));
            }
        }

        [Fact]
        public void FillPartName_writes_every_e3_cell()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                Link(cell, At(2, 2), "e3");
                Link(cell, At(2, 3), "e3");
                cell.SetCellString(2, 3, 0, "旧部位");
                Link(cell, At(3, 2), "e1");
                cell.SetCellString(3, 2, 0, "x");

                bus.Send(new FillPartNameCommand { Cell = cell, PartName = "一层柱" });
                Assert.Equal("一层柱", Text(cell, 2, 2));
                Assert.Equal("一层柱", Text(cell, 2, 3));
                Assert.Equal("x", Text(cell, 3, 2));

                // A null part name clears the cells instead of keeping the old text.
                bus.Send(new FillPartNameCommand { Cell = cell, PartName = null });
                Assert.Equal("", Text(cell, 2, 3));
            }
        }

        /// <summary>
        /// All fields are fixed except the numbering and stat-table flags: sort number 45, name
        /// "钢筋安装", number "01020".
        /// </summary>
        private static FillProjectInfoCommand ProjectInfo(AxCell cell, bool autoFillTableNumber, bool isStatTable = false)
        {
            return new FillProjectInfoCommand
            {
                Cell = cell, AutoFillTableNumber = autoFillTableNumber, IsStatTable = isStatTable,
                ProjectInfoName = "一层柱", ProjectInfoSortNo = 45,
                GetProjectInfoFbfxName = () => "钢筋安装",
                GetProjectInfoFbfxNumber = () => "01020",
                GetProjectInfoFbfxBuZiName = () => "主体结构",
            };
        }

        [Fact]
        public void FillProjectInfo_writes_each_coded_field_and_then_the_part_name()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                // Every cell starts as "旧", so a field the command leaves alone shows "旧"
                // afterwards.
                var notes = new[] { "e60101", "e12", "e60207", "e40101", "e40102", "e40402", "e40301", "e40302", "e40303", "e901", "e902", "e999", "e3" };
                for (int i = 0; i < notes.Length; i++)
                {
                    Link(cell, At(2, 1 + i), notes[i]);
                    cell.SetCellString(2, 1 + i, 0, "旧");
                }

                bus.Send(ProjectInfo(cell, true));
                // Sort number 45 gives "45", padded "045", and the digits 5, 4, 0 from the units
                // upward. The e40402 string is compared as it stands. e902 and e999 stay "旧"; e3
                // gets the part name last.
                var expected = new[] { "钢筋安装", "主体结构一层柱", "-01-02-", "45", "045", "\xE03F\xE043\xE044", "5", "4", "0", "钢筋安装", "旧", "旧", "一层柱" };
                for (int i = 0; i < notes.Length; i++)
                {
                    Assert.Equal(expected[i], Text(cell, 2, 1 + i));
                }
            }
        }

        [Fact]
        public void FillProjectInfo_clears_serials_without_auto_numbering_and_follows_the_report_settings()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                Link(cell, At(2, 1), "e40101");
                // Without auto numbering, an existing serial such as "99" is cleared.
                cell.SetCellString(2, 1, 0, "99");
                Link(cell, At(2, 2), "e901");
                Link(cell, At(2, 3), "e902");
                BaoYanModel.SaveTableNameSetting(cell, true, "报验单");
                BaoYanModel.SaveWorkNameSetting(cell, true, "工程");

                // A stat table leaves the part name out of the work name.
                bus.Send(ProjectInfo(cell, false, isStatTable: true));
                Assert.Equal("", Text(cell, 2, 1));
                Assert.Equal("钢筋安装报验单", Text(cell, 2, 2));
                // 统计表不带工程名称
                Assert.Equal("钢筋安装工程", Text(cell, 2, 3));

                bus.Send(ProjectInfo(cell, false));
                Assert.Equal("一层柱钢筋安装工程", Text(cell, 2, 3));

                // 关掉自动填写后不再改
                BaoYanModel.SaveTableNameSetting(cell, false, "报验单");
                BaoYanModel.SaveWorkNameSetting(cell, false, "工程");
                cell.SetCellString(2, 2, 0, "手填");
                cell.SetCellString(2, 3, 0, "手填");
                bus.Send(ProjectInfo(cell, false));
                Assert.Equal("手填", Text(cell, 2, 2));
                Assert.Equal("手填", Text(cell, 2, 3));
            }
        }

        [Fact]
        public void FillProjectSetting_fills_a_and_d1_notes_from_the_first_tag_values()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.InsertSheet(1, 1);
                Link(cell, At(2, 2), "a01");
                // Notes are passed to the lookup as they stand, so "A02" later yields "工程A02".
                Link(cell, At(3, 2), "A02");
                cell.SetCellString(3, 2, 0, "旧值");
                Link(cell, At(4, 2), "d101");
                Link(cell, At(5, 2), "d102");
                cell.SetCellString(5, 2, 0, "有值");
                Link(cell, At(6, 2), "a03");
                // Drop-list cells are skipped even when empty.
                cell.SetCellInput(6, 2, 0, (int)InputType.DropList);
                // The lookup returns null for a04, so that cell stays empty.
                Link(cell, At(7, 2), "a04");
                // Codes outside the a and d1 families are ignored.
                Link(cell, At(8, 2), "b01");
                Link(cell, At(2, 2, 1), "a01");
                var command = new FillProjectSettingCommand
                {
                    Cell = cell, LimitedSheet = 0,
                    GetProjectTagFirstValue = note => note == "a04" ? null : "工程" + note,
                    GetTagFirstValue = note => "标签" + note,
                };

                // 只填空格；下拉列表格、取不到值的和别的编码不动
                bus.Send(command);
                Assert.Equal("工程a01", Text(cell, 2, 2));
                Assert.Equal("旧值", Text(cell, 3, 2));
                Assert.Equal("标签d101", Text(cell, 4, 2));
                Assert.Equal("有值", Text(cell, 5, 2));
                Assert.Equal("", Text(cell, 6, 2));
                Assert.Equal("", Text(cell, 7, 2));
                Assert.Equal("", Text(cell, 8, 2));
                Assert.Equal("", Text(cell, 2, 2, 1));

                // 全部填写时覆盖工程设置，标签设置仍只填空格
                command.AllFill = true;
                command.LimitedSheet = null;
                bus.Send(command);
                Assert.Equal("工程A02", Text(cell, 3, 2));
                Assert.Equal("有值", Text(cell, 5, 2));
                Assert.Equal("工程a01", Text(cell, 2, 2, 1));
            }
        }

        [Fact]
        public void FillTestNumber_runs_only_the_test_formulas_of_linked_cells()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineAreaVar("每组强度值[]", 1, 5, 4, 5, 0);
                cell.SetCellString(1, 5, 0, "30");
                cell.SetCellString(2, 5, 0, "32");
                cell.SetCellString(3, 5, 0, "34");
                // The strength values 30, 32, 34 give count 3 and average 32.
                Link(cell, At(7, 3), "", "TestCount{}");
                // The judgement formula in this cell must not produce random values, so row 3
                // stays empty.
                Link(cell, At(8, 3), "", "TestAverage{}", "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}");

                bus.Send(new FillTestNumberCommand { Cell = cell });
                Assert.Equal("3", Text(cell, 7, 3));
                Assert.Equal("32", Text(cell, 8, 3));
                // 判定公式不生成随机数
                Assert.Equal("", Text(cell, 1, 3));
            }
        }

        [Fact]
        public void FillRandom_fills_linked_rating_areas_and_the_average_pass_rate()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("平均合格率[]", 9, 9, 0);
                // The pass-rate cell (10,3) covers columns 1..5 of row 3, which the loop below
                // reads back.
                cell.DefineCellVar("0&合格率[1,3,5,3]", 10, 3, 0);
                cell.DefineAreaVar("每组强度值[]", 1, 6, 1, 6, 0);
                cell.SetCellString(1, 6, 0, "30");
                Link(cell, At(7, 3), "", "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}", "TestCount{}");

                // 60% 合格：5 格中 3 个在 [0,10]，其余在放宽到 15 的范围内
                bus.Send(new FillRandomCommand(cell, RandomFillingRangeType.Full, () => 60, 1, 0, 0, RecordFormat, true));
                var pass = 0;
                for (int col = 1; col <= 5; col++)
                {
                    var value = double.Parse(Text(cell, col, 3));
                    Assert.InRange(value, 0, 15);
                    if (value <= 10) pass++;
                }
                Assert.Equal(3, pass);
                Assert.Equal("60%", Text(cell, 10, 3));
                Assert.Equal("60%", Text(cell, 9, 9));
                // 计量函数不执行
                Assert.Equal("", Text(cell, 7, 3));
            }
        }

        [Fact]
        public void FillRandom_then_builds_the_lot_counts_in_the_requested_range()
        {
            var bus = Create();
            // V3：只重算已有数字的行
            using (var cell = CellUtils.CreateCell())
            {
                // Capacity 20 with the 0.5 sample factor gives 10; the check amount is a fixed
                // count of 4.
                cell.SetCellString(2, 1, 0, "20");
                var projects = new List<WELMEREL.Cell.JianV3.Project>();
                for (int row = 3; row <= 4; row++)
                {
                    projects.Add(new WELMEREL.Cell.JianV3.Project
                    {
                        Type = ProjectType.Common, Name = "项目" + row,
                        SamplePosition = At(3, row), MinCheckAmountPosition = At(4, row), CheckAmountPosition = At(5, row),
                        RecordPosition = At(6, row), ResultPosition = At(7, row),
                        SampleAmountSetting = new WELMEREL.Cell.JianV3.AmountSetting { Type = WELMEREL.Cell.JianV3.AmountSettingType.Multiple, Multiple = 0.5 },
                        CheckAmountSetting = new WELMEREL.Cell.JianV3.AmountSetting { Type = WELMEREL.Cell.JianV3.AmountSettingType.Count, Amount = 4 },
                    });
                }
                JianV3Model.SaveJianV3Model(cell, new JianV3Model { CapacityPosition = At(2, 1), Projects = projects });
                // Only row 3 has a number, so with HasContext only row 3 is rebuilt and row 4
                // stays empty.
                cell.SetCellString(5, 3, 0, "3");

                bus.Send(new FillRandomCommand(cell, RandomFillingRangeType.HasContext, () => 60, 1, 0, 0, RecordFormat, true));
                // With 4 checks, the record shows 3 passed and 75%.
                Assert.Equal(new[] { "10", "4", "4", "共4处，合格3处，不合格1处，合格率75%", "75%" }, Row(cell, 3, 3, 7));
                Assert.Equal(new[] { "", "", "", "", "" }, Row(cell, 4, 3, 7));
            }
            // V2：只重算检查记录在选区内的项目
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("检验批容量[]", 2, 1, 0);
                // The capacity does not matter here, because both projects use a constant amount
                // of 10.
                cell.SetCellString(2, 1, 0, "200");
                var settings = new List<ProjectSettingModel>();
                foreach (var (name, row) in new[] { ("轴线", 3), ("标高", 4) })
                {
                    cell.DefineCellVar($"最小抽样数量[{name}]", 4, row, 0);
                    cell.DefineCellVar($"实际抽样数量[{name}]", 5, row, 0);
                    cell.DefineCellVar($"检查记录[{name}]", 6, row, 0);
                    cell.DefineCellVar($"检查结果[{name}]", 7, row, 0);
                    settings.Add(new ProjectSettingModel { Name = name, CheckAmountParameter = new AmountParameter { Type = AmountParameterType.Constant, Amount = 10 } });
                }
                JianModel.SaveJianModel(cell, new JianModel { ProjectSettings = settings });
                // Only the check-record cell of "轴线" is selected, so "标高" must stay untouched.
                cell.SelectRange(6, 3, 6, 3);

                bus.Send(new FillRandomCommand(cell, RandomFillingRangeType.Selected, () => 80, 1, 0, 0, RecordFormat, true));
                // 80% of 10 checks gives 8 passed.
                Assert.Equal(new[] { "10", "10", "共10处，合格8处，不合格2处，合格率80%", "80%" }, Row(cell, 3, 4, 7));
                Assert.Equal(new[] { "", "", "", "" }, Row(cell, 4, 4, 7));
            }
        }

        /// <summary>
        /// Columns startCol..endCol, both ends included.
        /// </summary>
        private static string[] Row(AxCell cell, int row, int startCol, int endCol, int sheet = 0)
        {
            var texts = new List<string>();
            for (int col = startCol; col <= endCol; col++)
            {
                texts.Add(Text(cell, col, row, sheet));
            }
            return texts.ToArray();
        }

        [Fact]
        public void UpdateRandomStatInfo_recounts_single_areas_and_ticked_multiple_areas()
        {
            var bus = Create();
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("0&合格率[1,3,5,3]", 10, 3, 0);
                cell.DefineCellVar("0&合格率[1,4,5,4]", 10, 4, 0);
                cell.DefineCellVar("0&合格率[1,5,5,5]", 10, 5, 0);
                cell.DefineCellVar("平均合格率[]", 9, 9, 0);
                Link(cell, At(7, 3), "", "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}");
                Link(cell, At(7, 4), "", "MultiplePingDing{1;4;5;4;0;0;10;90;2;True;False}");
                // A ticked check cell (value 1) puts this multiple-group judgement into the count;
                // row 5 is left unticked.
                cell.SetCheckCell(7, 4, 0, "", 0);
                cell.SetCellDouble(7, 4, 0, 1);
                Link(cell, At(7, 5), "", "MultiplePingDing{1;5;5;5;0;0;10;90;2;True;False}");
                cell.SetCheckCell(7, 5, 0, "", 0);
                foreach (var row in new[] { 3, 4, 5 })
                {
                    // The values are 1, 5, 12 and "x". The text is not counted and 12 is outside
                    // 0..10, so 2 of 3 pass, which is 66.7%.
                    cell.SetCellString(1, row, 0, "1");
                    cell.SetCellString(2, row, 0, "5");
                    cell.SetCellString(3, row, 0, "12");
                    cell.SetCellString(4, row, 0, "x");
                }

                // 3 个数中 2 个合格；没勾选的多组判定不统计
                bus.Send(new UpdateRandomStatInfoCommand(cell, 1));
                Assert.Equal("66.7%", Text(cell, 10, 3));
                Assert.Equal("66.7%", Text(cell, 10, 4));
                Assert.Equal("", Text(cell, 10, 5));
                // 平均合格率按图标统计（未标记的都算合格）
                Assert.Equal("100%", Text(cell, 9, 9));
            }
        }
    }
}
