using System.Collections.Generic;
using System.IO;
using System.Linq;
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Exceptions;
using NPOI.HSSF.UserModel;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV4;
using Xunit;
using static FENSATRA.Tests.Tables.TableBus;
using V4 = WELMEREL.Cell.JianV4;

namespace FENSATRA.Tests.Tables
{
    /// <summary>
    /// 由检验批表和部位轴线生成原始记录：每个检查点一行，按模板的行数分页
    /// </summary>
    public class YuanTests
    {
        private const string RecordFormat = "共{总数}处，合格{合格数}处，不合格{不合格数}处，合格率{合格率}";

        // 每页三行：编号、验收项目、验收部位、验收情况记录；表头变量在第 1 行
        private static byte[] Template(int rows = 3)
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineAreaVar("编号[]", 1, 3, 1, 5, 0);
                cell.DefineAreaVar("验收项目[]", 2, 3, 2, 5, 0);
                cell.DefineAreaVar("验收部位[]", 3, 3, 3, 5, 0);
                // Only the record area takes rows. Any count but 3 makes its height differ from
                // the other areas, which the build rejects with a BizException.
                cell.DefineAreaVar("验收情况记录[]", 4, 3, 4, 2 + rows, 0);
                // Header cells sit in row 1, columns 2 to 8, in this order; the header assertions
                // read them back the same way.
                var names = new[] { "总共页[]", "第几页[]", "检验批名称[]", "检验批编号[]", "分部(子分部)工程名称[]", "分项工程名称[]", "检验批部位[]" };
                for (int i = 0; i < names.Length; i++)
                {
                    cell.DefineCellVar(names[i], 2 + i, 1, 0);
                }
                return CellUtils.GetContent(cell);
            }
        }

        private static BuildYuanCommand Command(AxCell cell, byte[] lot, byte[] template, Dictionary<string, string[]> axes)
        {
            // ProjectInfoSortNo 7 is padded to "007" after the fbfx number, giving "010203007" in
            // the default layout.
            return new BuildYuanCommand
            {
                Cell = cell, ProjectInfoCellContent = lot, YuanCellContent = template, CapacityAndPartes = axes,
                YuanName = "国标原始记录GB50300-2013", ProjectInfoName = "一层柱", ProjectInfoSortNo = 7,
                GetProjectInfoFbfxName = () => "钢筋安装", GetProjectInfoFbfxNumber = () => "010203", GetProjectInfoFbfxBuZiName = () => "主体结构",
                RandomDecimalDigits = 0, Less2RandomDecimalDigits = 1, AutoFillRandom = true, JianCheckRecordFormatContent = RecordFormat,
            };
        }

        private static string[] Row(AxCell cell, int row, int sheet)
        {
            return new[] { Text(cell, 1, row, sheet), Text(cell, 2, row, sheet), Text(cell, 3, row, sheet), Text(cell, 4, row, sheet) };
        }

        [Fact]
        public void BuildYuan_takes_each_check_of_a_v2_lot_onto_paged_record_rows()
        {
            var bus = Create();
            byte[] lot;
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("检验批容量[]", 2, 1, 0);
                // Amount and record per item. The 4 axis points follow the record's 3 passes and 1
                // failure.
                var rows = new[] { ("轴线位置", "4", "共4处，合格3处，不合格1处，合格率75%"), ("外观", "全", ""), ("标高", "2", "共2处，合格2处，不合格0处，合格率100%") };
                for (int i = 0; i < rows.Length; i++)
                {
                    cell.DefineCellVar($"实际抽样数量[{rows[i].Item1}]", 5, 3 + i, 0);
                    cell.DefineCellVar($"检查记录[{rows[i].Item1}]", 6, 3 + i, 0);
                    cell.SetCellString(5, 3 + i, 0, rows[i].Item2);
                    cell.SetCellString(6, 3 + i, 0, rows[i].Item3);
                }
                JianModel.SaveJianModel(cell, new JianModel
                {
                    ProjectSettings = new List<ProjectSettingModel>
                    {
                        new ProjectSettingModel { Name = "轴线位置", Number = "1", RandomParameter = new RandomParameter { StartValue = -5, EndValue = 5, MinValue = -8, MaxValue = 8 } },
                        new ProjectSettingModel { Name = "外观", Number = "2", IsPrimary = true },
                        new ProjectSettingModel { Name = "标高", Number = "3" },
                    },
                });
                lot = CellUtils.GetContent(cell);
            }
            // "3 C轴" carries a space and is written back as "3C轴".
            var axes = new Dictionary<string, string[]> { { "", new[] { "1-A轴", "2-B轴", "3 C轴" } } };

            using (var cell = CellUtils.CreateCell())
            {
                var command = Command(cell, lot, Template(), axes);
                bus.Send(command);
                // ReturnCellContent equals the content of the cell the command filled.
                Assert.Equal(CellUtils.GetContent(cell), command.ReturnCellContent);

                // 4 + 1 + 2 = 7 行，每页 3 行共 3 页；同页接续的同一项目写“同上”
                Assert.Equal(3, cell.GetTotalSheets());
                Assert.Equal(new[] { "1", "轴线位置" }, Row(cell, 3, 0).Take(2));
                Assert.Equal(new[] { "同上", "同上" }, Row(cell, 4, 0).Take(2));
                Assert.Equal(new[] { "同上", "同上" }, Row(cell, 5, 0).Take(2));
                // At the top of a new page a continued item repeats its number and name instead of
                // "同上".
                Assert.Equal(new[] { "1", "轴线位置" }, Row(cell, 3, 1).Take(2));
                Assert.Equal(new[] { "2", "外观", "全数", "符合要求" }, Row(cell, 4, 1));
                Assert.Equal(new[] { "3", "标高" }, Row(cell, 5, 1).Take(2));
                Assert.Equal(new[] { "3", "标高" }, Row(cell, 3, 2).Take(2));
                // Rows past the last item on the last page stay empty.
                Assert.Equal(new[] { "", "", "", "" }, Row(cell, 4, 2));

                // 轴线位置：4 个点分到去掉空格的轴线（不够补空），3 个在 [-5,5]，1 个超出并标图标
                var points = new[] { (3, 0), (4, 0), (5, 0), (3, 1) };
                Assert.Equal(new[] { "", "1-A轴", "2-B轴", "3C轴" }, points.Select(p => Text(cell, 3, p.Item1, p.Item2)).OrderBy(m => m));
                var values = points.Select(p => double.Parse(Text(cell, 4, p.Item1, p.Item2))).ToList();
                Assert.Equal(3, values.Count(v => v >= -5 && v <= 5));
                Assert.All(values, v => Assert.InRange(v, -8, 8));
                Assert.Equal(1, points.Count(p => cell.GetCellImageIndex(4, p.Item1, p.Item2) == 0));
                // 标高：没有随机设置，自动补“符合要求”
                Assert.Equal("符合要求", Text(cell, 4, 5, 1));
                Assert.Equal("符合要求", Text(cell, 4, 3, 2));

                foreach (var sheet in new[] { 0, 1, 2 })
                {
                    // The title is the fbfx name plus "检验批质量验收记录", and the item is the fbfx name
                    // plus "分项". The part is ProjectInfoName, and column 2 holds the page count 3.
                    Assert.Equal(new[] { "3", (sheet + 1).ToString(), "钢筋安装检验批质量验收记录", "010203007", "主体结构", "钢筋安装分项", "一层柱" },
                        Enumerable.Range(2, 7).Select(col => Text(cell, col, 1, sheet)));
                }
            }
        }

        [Fact]
        public void BuildYuan_spreads_a_v4_lots_checks_over_its_parts()
        {
            var bus = Create();
            byte[] lot;
            using (var cell = CellUtils.CreateCell())
            {
                cell.SetCellString(2, 1, 0, "A10 B5");
                cell.SetCellString(5, 3, 0, "3");
                cell.SetCellString(6, 3, 0, "共3处，合格3处，不合格0处，合格率100%");
                var setting = new V4.AmountSetting { Type = V4.AmountSettingType.FixAmount, Amount = 3 };
                JianV4Model.SaveJianV4Model(cell, new JianV4Model
                {
                    CapacityPosition = At(2, 1),
                    Projects = new List<V4.Project>
                    {
                        new V4.Project
                        {
                            // Only the check amount and record positions are set. The capacity
                            // "A10 B5" lists both parts the settings use.
                            Name = "保护层", Number = "5", CheckAmountPosition = At(5, 3), RecordPosition = At(6, 3),
                            PartCheckAmountSettings = new Dictionary<string, V4.AmountSetting> { { "A", setting }, { "B", setting } },
                            PartRandomSettings = new Dictionary<string, RandomSetting> { { "A", new RandomSetting { StartValue = 20, EndValue = 30, MinValue = 15, MaxValue = 35 } } },
                        },
                    },
                });
                lot = CellUtils.GetContent(cell);
            }
            var axes = new Dictionary<string, string[]> { { "A", new[] { "A1" } }, { "B", new[] { "B1", "B2" } } };

            using (var cell = CellUtils.CreateCell())
            {
                bus.Send(Command(cell, lot, Template(), axes));
                // 3 个点：A 一个、B 两个（余数给最后一个部位）；A 有随机设置，B 没有则补“符合要求”
                Assert.Equal(new[] { "5", "保护层", "A1" }, Row(cell, 3, 0).Take(3));
                // The sheet defaults to 0. A's value comes from its random range of 20 to 30.
                Assert.InRange(double.Parse(Text(cell, 4, 3)), 20, 30);
                Assert.Equal(new[] { "B1", "B2" }, new[] { Text(cell, 3, 4), Text(cell, 3, 5) }.OrderBy(m => m));
                Assert.Equal(new[] { "同上", "同上", "符合要求" }, new[] { Text(cell, 1, 4), Text(cell, 2, 4), Text(cell, 4, 4) });

                // 模板各区域行数不一致
                Assert.Equal("该表页区域变量设置错误", Assert.Throws<BizException>(() => bus.Send(Command(cell, lot, Template(rows: 2), axes))).Message);
            }
        }

        private static readonly string[] Axes = { "1-A轴", "2-B轴", "3C轴" };
        private static readonly RandomParameter Within5 = new RandomParameter { StartValue = -5, EndValue = 5, MinValue = -8, MaxValue = 8 };

        private static (ProjectSettingModel Setting, string Amount, string Record) Check(string name, string number, string amount, string record, bool primary = false, RandomParameter random = null, string passText = null)
        {
            // A pass text replaces the default wording. For 标高, "平整" shows in the Ningbo and
            // Shanxi layouts, while Guangdong writes "合格".
            var texts = passText == null ? null : new CheckTextParameter { PassTexts = new List<string> { passText } };
            return (new ProjectSettingModel { Name = name, Number = number, IsPrimary = primary, RandomParameter = random, CheckTextParameter = texts }, amount, record);
        }

        // 二版检验批：第 1 行施工依据、验收依据，第 2 行“检查记录 | 检查结果”表头，第 3 行起每项一行（名称、实际抽样数量、检查记录）
        private static byte[] Lot(params (ProjectSettingModel Setting, string Amount, string Record)[] rows)
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineCellVar("检验批容量[]", 2, 1, 0);
                // Basis names and codes sit in row 1. The Guangdong layout reads the codes beside
                // "施工依据" and "验收依据".
                var labels = new[] { (3, 1, "施工依据"), (4, 1, "GB50666-2011"), (5, 1, "验收依据"), (6, 1, "GB50204-2015"), (6, 2, "检查记录"), (7, 2, "检查结果") };
                foreach (var label in labels)
                {
                    cell.SetCellString(label.Item1, label.Item2, 0, label.Item3);
                }
                for (int i = 0; i < rows.Length; i++)
                {
                    cell.DefineCellVar($"实际抽样数量[{rows[i].Setting.Name}]", 5, 3 + i, 0);
                    cell.DefineCellVar($"检查记录[{rows[i].Setting.Name}]", 6, 3 + i, 0);
                    // Column 1 holds the item name; columns 5 and 6 hold the values read through
                    // the named variables.
                    cell.SetCellString(1, 3 + i, 0, rows[i].Setting.Name);
                    cell.SetCellString(5, 3 + i, 0, rows[i].Amount);
                    cell.SetCellString(6, 3 + i, 0, rows[i].Record);
                }
                JianModel.SaveJianModel(cell, new JianModel { ProjectSettings = rows.Select(m => m.Setting).ToList() });
                return CellUtils.GetContent(cell);
            }
        }

        // 轴线位置 12 点（1 点不合格），外观全数，标高 2 点写固定文字，保护层未检查
        private static byte[] LongLot()
        {
            return Lot(Check("轴线位置", "1", "12", "共12处，合格11处，不合格1处，合格率92%", random: Within5),
                Check("外观", "2", "全", "见隐蔽验收记录编号YS-01", primary: true),
                Check("标高", "3", "2", "共2处，合格2处，不合格0处，合格率100%", passText: "平整"),
                Check("保护层", "4", "0", "/"));
        }

        // 比默认表页宽的模板（21 列），从 Excel 导入
        private static AxCell WideCell()
        {
            var path = Path.GetTempFileName();
            var book = new HSSFWorkbook();
            // Writing a cell at zero-based column 19 widens the imported sheet enough for merges
            // that reach column 18.
            book.CreateSheet("第1页").CreateRow(0).CreateCell(19).SetCellValue("");
            using (var stream = File.Create(path))
            {
                book.Write(stream);
            }
            var cell = CellUtils.CreateCell(CellUtils.GetExcelCellContent(path));
            // The temporary file is deleted only after its content has been turned into the new
            // cell.
            File.Delete(path);
            return cell;
        }

        // 按模板名生成原始记录，部位为 Axes（带一个空格）
        private static AxCell Build(string yuanName, byte[] lot, byte[] template)
        {
            var cell = CellUtils.CreateCell();
            var command = Command(cell, lot, template, new Dictionary<string, string[]> { { "", new[] { "1-A轴", "2-B轴", "3 C轴" } } });
            command.YuanName = yuanName;
            command.GetProjectInfoFbfxBuZiName = () => "主体结构(混凝土结构)";
            // Each build uses a fresh bus.
            Create().Send(command);
            return cell;
        }

        private static int[] Merged(AxCell cell, int col, int row, int sheet = 0)
        {
            var area = CellUtils.GetAreaOnPostion(cell, At(col, row, sheet));
            // The order is start column, start row, end column, end row; an unmerged cell gives
            // the same pair twice.
            return new[] { area.StartCol, area.StartRow, area.EndCol, area.EndRow };
        }

        [Theory]
        [InlineData("山东原始记录", "1||||2|3|||", "合格", "010203007")]
        [InlineData("福建原始记录", "1|同上|同上|1|2|3|3||", "符合要求", "010203007")]
        [InlineData("甘肃原始记录", "1|||1|2|3|3||", "符合要求", "01-02-03-007")]
        public void BuildYuan_numbers_continued_rows_and_words_results_by_province(string yuanName, string numbers, string passText, string lotNumber)
        {
            var lot = Lot(Check("轴线位置", "1", "4", "共4处，合格3处，不合格1处，合格率75%", random: Within5),
                Check("外观", "2", "全", "", primary: true),
                Check("标高", "3", "2", "共2处，合格2处，不合格0处，合格率100%"));
            using (var cell = Build(yuanName, lot, Template()))
            {
                // 每页 3 行共 3 页：轴线位置 4 行、外观 1 行、标高 2 行；山东的编号是项目序号只写在项目首行，甘肃接续行编号空，福建写“同上”
                var rows = Enumerable.Range(0, 9).Select(i => (Row: 3 + i % 3, Sheet: i / 3)).ToList();
                // At page tops, Fujian and Gansu repeat the number and Shandong does not.
                Assert.Equal(numbers.Split('|'), rows.Select(p => Text(cell, 1, p.Row, p.Sheet)));
                Assert.Equal(new[] { "轴线位置", "同上", "同上", "轴线位置", "外观", "标高", "标高", "", "" }, rows.Select(p => Text(cell, 2, p.Row, p.Sheet)));
                // 外观的“符合要求”和标高的空结果：山东写“合格”
                Assert.Equal(new[] { "全数", passText, passText, passText }, new[] { Text(cell, 3, 4, 1), Text(cell, 4, 4, 1), Text(cell, 4, 5, 1), Text(cell, 4, 3, 2) });
                Assert.Equal(1, rows.Take(4).Count(p => cell.GetCellImageIndex(4, p.Row, p.Sheet) == 0));
                // Column 5 of row 1 is the lot number, and Gansu splits its parts with dashes.
                Assert.Equal(lotNumber, Text(cell, 5, 1, 2));
            }
        }

        [Fact]
        public void BuildYuan_ningbo_puts_primary_items_in_rows_and_general_items_in_six_areas_a_page()
        {
            byte[] template;
            using (var cell = CellUtils.CreateCell())
            {
                // 主控项目每页 2 行；一般项目每页 6 个区域，各有编号、名称和 2 行部位、2 行数据
                cell.DefineAreaVar("验收规范条文编号1[]", 1, 2, 1, 3, 0);
                cell.DefineAreaVar("验收项目1[]", 2, 2, 2, 3, 0);
                cell.DefineAreaVar("检查部位及验收情况[]", 3, 2, 3, 3, 0);
                cell.DefineAreaVar("验收规范条文编号2[]", 1, 5, 6, 5, 0);
                cell.DefineAreaVar("验收项目2[]", 1, 6, 6, 6, 0);
                for (int k = 1; k <= 6; k++)
                {
                    cell.DefineAreaVar($"验收部位{k}[]", k, 7, k, 8, 0);
                    cell.DefineAreaVar($"验收情况记录{k}[]", k, 9, k, 10, 0);
                }
                cell.DefineCellVar("总共页[]", 1, 1, 0);
                template = CellUtils.GetContent(cell);
            }
            using (var cell = Build("宁波原始记录", LongLot(), template))
            {
                Assert.Equal(new[] { "2", "2" }, new[] { Text(cell, 1, 1, 0), Text(cell, 1, 1, 1) });
                // 主控项目只取第一个结果
                Assert.Equal(new[] { "2", "外观", "符合要求", "" }, new[] { Text(cell, 1, 2), Text(cell, 2, 2), Text(cell, 3, 2), Text(cell, 1, 3) });
                Assert.Equal("", Text(cell, 3, 2, 1));

                // 轴线位置 12 点占第 1 页 6 个区域，标高接到第 2 页第 1 个区域；未检查的保护层不出现
                var areas = Enumerable.Range(1, 6).ToList();
                Assert.All(areas, k => Assert.Equal(new[] { "1", "轴线位置" }, new[] { Text(cell, k, 5), Text(cell, k, 6) }));
                var points = areas.SelectMany(k => new[] { (k, 9), (k, 10) }).ToList();
                Assert.All(points, p => Assert.InRange(double.Parse(Text(cell, p.Item1, p.Item2)), -8, 8));
                Assert.Equal(1, points.Count(p => cell.GetCellImageIndex(p.Item1, p.Item2, 0) == 0));
                // 12 part cells against 3 axes: each axis is used once, and the other 9 stay
                // empty.
                Assert.Equal(Enumerable.Repeat("", 9).Concat(Axes), areas.SelectMany(k => new[] { Text(cell, k, 7), Text(cell, k, 8) }).OrderBy(m => m));
                Assert.Equal(new[] { "3", "标高", "平整", "平整" }, new[] { Text(cell, 1, 5, 1), Text(cell, 1, 6, 1), Text(cell, 1, 9, 1), Text(cell, 1, 10, 1) });
                Assert.Subset(new HashSet<string>(Axes), new HashSet<string> { Text(cell, 1, 7, 1), Text(cell, 1, 8, 1) });
                // Nothing follows 标高 on page 2, so its second area is empty.
                Assert.Equal(new[] { "", "" }, new[] { Text(cell, 2, 5, 1), Text(cell, 2, 9, 1) });
            }
        }

        [Fact]
        public void BuildYuan_shanxi_puts_ten_values_a_row_and_merges_a_conclusion_per_item_and_page()
        {
            byte[] template;
            using (var cell = WideCell())
            {
                // 每页 3 行，记录格是合并的第 4～13 列
                cell.DefineAreaVar("编号[]", 1, 3, 1, 5, 0);
                cell.DefineAreaVar("验收项目[]", 2, 3, 2, 5, 0);
                cell.DefineAreaVar("验收部位[]", 3, 3, 3, 5, 0);
                // The record area spans columns 4 to 13 on rows 3–5, ten values a row.
                cell.DefineAreaVar("验收情况记录[]", 4, 3, 13, 5, 0);
                for (int row = 3; row <= 5; row++)
                {
                    cell.MergeCells(4, row, 13, row);
                }
                cell.DefineCellVar("总共页[]", 2, 1, 0);
                cell.DefineCellVar("检验批编号[]", 3, 1, 0);
                template = CellUtils.GetContent(cell);
            }
            using (var cell = Build("山西原始记录", LongLot(), template))
            {
                // 轴线位置 12 点分两行（10 + 2），外观 1 行，标高 1 行在第 2 页；未检查的保护层不出现
                Assert.Equal(2, cell.GetTotalSheets());
                // Shanxi writes the sort number 7 as "07" after the fbfx number, against
                // "010203007" in the default layout.
                Assert.Equal(new[] { "2", "01020307" }, new[] { Text(cell, 2, 1, 1), Text(cell, 3, 1, 1) });
                Assert.Equal(new[] { "1", "轴线位置" }, Row(cell, 3, 0).Take(2));
                Assert.Contains(Text(cell, 3, 3), Axes);
                // 第二行的部位是该行第一个点（第 11 点，轴线只有 3 个，没有部位）的
                Assert.Equal(new[] { "", "同上", "" }, Row(cell, 4, 0).Take(3));
                var points = Enumerable.Range(4, 10).Select(col => (col, 3)).Concat(new[] { (4, 4), (5, 4) }).ToList();
                Assert.All(points, p => Assert.InRange(double.Parse(Text(cell, p.Item1, p.Item2)), -8, 8));
                Assert.Equal(1, points.Count(p => cell.GetCellImageIndex(p.Item1, p.Item2, 0) == 0));
                Assert.Equal("", Text(cell, 6, 4));
                // A row given several values loses its merge, so (5, 3) is a single cell.
                Assert.Equal(new[] { 5, 3, 5, 3 }, Merged(cell, 5, 3));
                // 只有一个结果的项目写“符合要求”，记录格保持合并
                Assert.Equal(new[] { "2", "外观", "全数", "符合要求" }, Row(cell, 5, 0));
                // The record row of a single-result item stays merged over columns 4 to 13.
                Assert.Equal(new[] { 4, 5, 13, 5 }, Merged(cell, 4, 5));
                Assert.Equal(new[] { "3", "标高", "平整", "平整" }, new[] { Text(cell, 1, 3, 1), Text(cell, 2, 3, 1), Text(cell, 4, 3, 1), Text(cell, 5, 3, 1) });
                Assert.Contains(Text(cell, 3, 3, 1), Axes);

                // 每个项目每页一个“合格”结论，合并记录格右边第 10～14 列、项目所占的行
                Assert.Equal(new[] { "合格", "", "合格", "合格" }, new[] { Text(cell, 14, 3), Text(cell, 14, 4), Text(cell, 14, 5), Text(cell, 14, 3, 1) });
                // 轴线位置 spans rows 3–4, so its conclusion merges columns 14–18 over both rows and
                // only the top cell holds text.
                Assert.Equal(new[] { 14, 3, 18, 4 }, Merged(cell, 14, 4));
                Assert.Equal(new[] { 14, 5, 18, 5 }, Merged(cell, 14, 5));
                Assert.Equal(new[] { 14, 3, 18, 3 }, Merged(cell, 14, 3, 1));
            }
        }

        [Fact]
        public void BuildYuan_guangdong_packs_five_values_a_row_and_takes_basis_and_texts_from_the_lot()
        {
            byte[] template;
            using (var cell = WideCell())
            {
                // 每页 3 行，记录格是合并的第 7～11 列
                var names = new[] { "编号[]", "验收项目[]", "验收依据名称[]", "施工依据规定[]", "验收规定[]", "验收部位[]" };
                for (int i = 0; i < names.Length; i++)
                {
                    cell.DefineAreaVar(names[i], 1 + i, 3, 1 + i, 5, 0);
                }
                cell.DefineAreaVar("验收情况记录[]", 7, 3, 11, 5, 0);
                for (int row = 3; row <= 5; row++)
                {
                    cell.MergeCells(7, row, 11, row);
                }
                cell.DefineCellVar("总共页[]", 2, 1, 0);
                cell.DefineCellVar("分部(子分部)工程名称[]", 3, 1, 0);
                template = CellUtils.GetContent(cell);
            }
            using (var cell = Build("广东原始记录", LongLot(), template))
            {
                // The part name "主体结构(混凝土结构)" becomes "主体结构/混凝土结构", followed by the fbfx name.
                Assert.Equal(new[] { "2", "主体结构/混凝土结构/钢筋安装" }, new[] { Text(cell, 2, 1, 1), Text(cell, 3, 1, 1) });
                string[] Columns(int row, int sheet) => Enumerable.Range(1, 5).Select(col => Text(cell, col, row, sheet)).ToArray();

                // 轴线位置 12 点按每行 5 个分三行，名称带验收范围；接续行编号空、其余写“同上”
                Assert.Equal(new[] { "1", "轴线位置[±5]", "1", "GB50666-2011", "GB50204-2015" }, Columns(3, 0));
                Assert.Equal(new[] { "", "同上", "", "同上", "同上" }, Columns(4, 0));
                Assert.Equal(new[] { "", "同上", "", "同上", "同上" }, Columns(5, 0));
                // 12 points at five a row gives 5, 5 and 2, so the third row uses only columns 7
                // and 8.
                var points = new[] { 3, 4, 5 }.SelectMany(row => Enumerable.Range(7, row == 5 ? 2 : 5).Select(col => (col, row))).ToList();
                Assert.All(points, p => Assert.InRange(double.Parse(Text(cell, p.Item1, p.Item2)), -8, 8));
                Assert.Equal(1, points.Count(p => cell.GetCellImageIndex(p.Item1, p.Item2, 0) == 0));
                Assert.Equal("", Text(cell, 9, 5));

                // 文字结果取检验批的检查记录：含“编号”照写，否则“合格”；未检查的保护层也列出，部位取一个轴线
                Assert.Equal(new[] { "2", "外观", "2", "GB50666-2011", "GB50204-2015" }, Columns(3, 1));
                Assert.Equal(new[] { "3", "标高", "3", "GB50666-2011", "GB50204-2015" }, Columns(4, 1));
                Assert.Equal(new[] { "4", "保护层", "4", "GB50666-2011", "GB50204-2015" }, Columns(5, 1));
                // 标高 shows "合格" although its pass text is "平整". 保护层, with amount 0 and record "/",
                // also gets "合格".
                Assert.Equal(new[] { "全数", "见隐蔽验收记录编号YS-01", "合格", "合格" }, new[] { Text(cell, 6, 3, 1), Text(cell, 7, 3, 1), Text(cell, 7, 4, 1), Text(cell, 7, 5, 1) });
                Assert.Contains(Text(cell, 6, 4, 1), Axes);
                Assert.Contains(Text(cell, 6, 5, 1), Axes);
                Assert.Equal(new[] { 7, 3, 11, 3 }, Merged(cell, 7, 3, 1));
            }
        }

        [Fact]
        public void ClearYuanCheckSituation_empties_part_and_record_areas_on_every_page()
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.DefineAreaVar("编号[]", 1, 3, 1, 4, 0);
                cell.DefineAreaVar("验收部位1[]", 2, 3, 2, 4, 0);
                cell.DefineAreaVar("验收情况记录1[]", 3, 3, 4, 4, 0);
                cell.DefineAreaVar("检查部位及验收情况[]", 5, 3, 5, 4, 0);
                // "检查部位及验收情况2[]" is not the exact name, so it is kept.
                cell.DefineAreaVar("检查部位及验收情况2[]", 6, 3, 6, 4, 0);
                // These are cell variables, not area variables, so column 7 keeps its text despite
                // the matching names.
                cell.DefineCellVar("验收情况记录[备注]", 7, 3, 0);
                cell.DefineCellVar("验收部位[备注]", 7, 4, 0);
                // A second sheet is inserted so that clearing every page is checked.
                cell.InsertSheet(1, 1);
                var positions = (from sheet in new[] { 0, 1 } from row in new[] { 3, 4 } from col in Enumerable.Range(1, 7) select At(col, row, sheet)).ToList();
                foreach (var p in positions)
                {
                    cell.SetCellString(p.Col, p.Row, p.Sheet, "x");
                    cell.SetCellImage(p.Col, p.Row, p.Sheet, 0, 2, 2, 2);
                }

                // 只清名称含“验收部位”“验收情况记录”或正是“检查部位及验收情况[]”的区域变量，文字和图片都清，所有表页都清
                Create().Send(new ClearYuanCheckSituationCommand { Cell = cell });
                var kept = new[] { "x0", "-1", "-1", "-1", "-1", "x0", "x0" };
                // Each position joins its text and image index: "x0" is untouched, and "-1" is
                // empty text with no image.
                Assert.Equal(Enumerable.Repeat(kept, 4).SelectMany(m => m), positions.Select(p => Text(cell, p.Col, p.Row, p.Sheet) + cell.GetCellImageIndex(p.Col, p.Row, p.Sheet)));
            }
        }
    }
}
