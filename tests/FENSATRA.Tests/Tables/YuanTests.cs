using System.Collections.Generic;
using System.Linq;
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Exceptions;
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
                cell.DefineAreaVar("验收情况记录[]", 4, 3, 4, 2 + rows, 0);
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
            var axes = new Dictionary<string, string[]> { { "", new[] { "1-A轴", "2-B轴", "3 C轴" } } };

            using (var cell = CellUtils.CreateCell())
            {
                var command = Command(cell, lot, Template(), axes);
                bus.Send(command);
                Assert.Equal(CellUtils.GetContent(cell), command.ReturnCellContent);

                // 4 + 1 + 2 = 7 行，每页 3 行共 3 页；同页接续的同一项目写“同上”
                Assert.Equal(3, cell.GetTotalSheets());
                Assert.Equal(new[] { "1", "轴线位置" }, Row(cell, 3, 0).Take(2));
                Assert.Equal(new[] { "同上", "同上" }, Row(cell, 4, 0).Take(2));
                Assert.Equal(new[] { "同上", "同上" }, Row(cell, 5, 0).Take(2));
                Assert.Equal(new[] { "1", "轴线位置" }, Row(cell, 3, 1).Take(2));
                Assert.Equal(new[] { "2", "外观", "全数", "符合要求" }, Row(cell, 4, 1));
                Assert.Equal(new[] { "3", "标高" }, Row(cell, 5, 1).Take(2));
                Assert.Equal(new[] { "3", "标高" }, Row(cell, 3, 2).Take(2));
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
                Assert.InRange(double.Parse(Text(cell, 4, 3)), 20, 30);
                Assert.Equal(new[] { "B1", "B2" }, new[] { Text(cell, 3, 4), Text(cell, 3, 5) }.OrderBy(m => m));
                Assert.Equal(new[] { "同上", "同上", "符合要求" }, new[] { Text(cell, 1, 4), Text(cell, 2, 4), Text(cell, 4, 4) });

                // 模板各区域行数不一致
                Assert.Equal("该表页区域变量设置错误", Assert.Throws<BizException>(() => bus.Send(Command(cell, lot, Template(rows: 2), axes))).Message);
            }
        }
    }
}
