using System.Collections.Generic;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using Xunit;

namespace FENSATRA.Tests.Cell
{
    /// <summary>
    /// 检验批设置（V2/V3/V4）存在表格的字符串变量里，保存成内容后在新表格中读回
    /// </summary>
    public class JianModelTests
    {
        // 与程序一样：取表格内容，再用内容创建新的表格
        private static AxCell Reload(AxCell cell)
        {
            // Reading from a new cell proves the model lives in the saved content, not only in the
            // live cell. The caller disposes the returned cell.
            return CellUtils.CreateCell(CellUtils.GetContent(cell));
        }

        [Fact]
        public void JianModel_v2_is_read_back_from_saved_content()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // The capacity cell variable is defined before the V2 model is saved.
                // RemoveJianModel later deletes this variable together with the model.
                cell.DefineCellVar("检验批容量[]", 3, 2, 0);
                // Checks use Multiple 0.1 with MinAmount 3, and sampling uses a fixed Amount of 5.
                // Only the members that are set here should come back filled.
                JianModel.SaveJianModel(cell, new JianModel
                {
                    CapacityUnit = "m³",
                    ProjectSettings = new List<ProjectSettingModel>
                    {
                        new ProjectSettingModel
                        {
                            VarName = "项目1", Name = "轴线位置", IsPrimary = true, Number = "1",
                            CheckTextParameter = new CheckTextParameter { PassTexts = new List<string> { "符合" }, NoPassTexts = new List<string> { "不符合" } },
                            RandomParameter = new RandomParameter { StartValue = -5, EndValue = 5, MinValue = -8, MaxValue = 8 },
                            CheckAmountParameter = new AmountParameter { Type = AmountParameterType.Multiple, Multiple = 0.1, MinAmount = 3 },
                            SamplingAmountParameter = new AmountParameter { Type = AmountParameterType.Amount, Amount = 5 },
                        },
                    },
                });

                using (var loaded = Reload(cell))
                {
                    // A saved V2 model makes both IsV2 and IsJian true.
                    Assert.True(JianModel.IsV2(loaded));
                    Assert.True(JianModel.IsJian(loaded));
                    var model = JianModel.GetJianModel(loaded);
                    Assert.Equal("m³", model.CapacityUnit);
                    var setting = Assert.Single(model.ProjectSettings);
                    Assert.Equal("轴线位置", setting.Name);
                    Assert.True(setting.IsPrimary);
                    Assert.Equal(new[] { "不符合" }, setting.CheckTextParameter.NoPassTexts);
                    Assert.Equal(-8, setting.RandomParameter.MinValue);
                    Assert.Equal(AmountParameterType.Multiple, setting.CheckAmountParameter.Type);
                    Assert.Equal(0.1, setting.CheckAmountParameter.Multiple);
                    Assert.Equal(5, setting.SamplingAmountParameter.Amount);
                    // A MinAmount that was never set reads back as null, not 0.
                    Assert.Null(setting.SamplingAmountParameter.MinAmount);
                }
            }
        }

        [Fact]
        public void JianV3Model_is_read_back_from_saved_content()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // Sheet 1 in CapacityPosition checks that the sheet survives the round trip as
                // well as the column and row.
                JianV3Model.SaveJianV3Model(cell, new JianV3Model
                {
                    CapacityPosition = new CellPosition { Col = 4, Row = 2, Sheet = 1 },
                    CapacityTypes = new List<CapacityType> { new CapacityType { Name = "面积", Unit = "m²" } },
                    CommonTargetUnit = "处",
                    Projects = new List<WELMEREL.Cell.JianV3.Project>
                    {
                        new WELMEREL.Cell.JianV3.Project
                        {
                            Type = ProjectType.Common, Name = "平整度", Number = "2",
                            RecordPosition = new CellPosition { Col = 6, Row = 9, Sheet = 0 },
                            CheckAmountSetting = new WELMEREL.Cell.JianV3.AmountSetting { Type = WELMEREL.Cell.JianV3.AmountSettingType.Multiple, Multiple = 0.2 },
                            RandomSetting = new WELMEREL.Cell.JianV3.RandomSetting { MinValue = 0, MaxValue = 8 },
                            RelationCapacityTypeNames = new List<string> { "面积" },
                        },
                    },
                });

                using (var loaded = Reload(cell))
                {
                    Assert.True(JianV3Model.IsV3(loaded));
                    var model = JianV3Model.GetJianV3Model(loaded);
                    // CellPosition is compared with EqualPosition rather than Assert.Equal.
                    Assert.True(new CellPosition { Col = 4, Row = 2, Sheet = 1 }.EqualPosition(model.CapacityPosition));
                    Assert.Equal("m²", Assert.Single(model.CapacityTypes).Unit);
                    Assert.Equal("处", model.CommonTargetUnit);
                    var project = Assert.Single(model.Projects);
                    Assert.Equal(ProjectType.Common, project.Type);
                    Assert.Equal("平整度", project.Name);
                    Assert.Equal(9, project.RecordPosition.Row);
                    // ResultPosition was never set, so it stays null after the round trip.
                    Assert.Null(project.ResultPosition);
                    Assert.Equal(WELMEREL.Cell.JianV3.AmountSettingType.Multiple, project.CheckAmountSetting.Type);
                    Assert.Equal(0.2, project.CheckAmountSetting.Multiple);
                    Assert.Equal(8, project.RandomSetting.MaxValue);
                    Assert.Equal(new[] { "面积" }, project.RelationCapacityTypeNames);
                }
            }
        }

        [Fact]
        public void JianV4Model_is_read_back_from_saved_content()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // The part-keyed dictionaries must keep their keys ("墙", "柱") and each part's own
                // settings.
                JianV4Model.SaveJianV4Model(cell, new JianV4Model
                {
                    CapacityPosition = new CellPosition { Col = 4, Row = 2, Sheet = 0 },
                    PartAndUnits = new Dictionary<string, string> { ["墙"] = "m²", ["柱"] = "根" },
                    Projects = new List<WELMEREL.Cell.JianV4.Project>
                    {
                        new WELMEREL.Cell.JianV4.Project
                        {
                            IsPrimary = true, Name = "垂直度", Number = "3",
                            CheckAmountPosition = new CellPosition { Col = 5, Row = 7, Sheet = 0 },
                            PartTotalSettings = new Dictionary<string, WELMEREL.Cell.JianV4.AmountSetting> { ["柱"] = new WELMEREL.Cell.JianV4.AmountSetting { Type = WELMEREL.Cell.JianV4.AmountSettingType.Full } },
                            PartCheckAmountSettings = new Dictionary<string, WELMEREL.Cell.JianV4.AmountSetting> { ["墙"] = new WELMEREL.Cell.JianV4.AmountSetting { Type = WELMEREL.Cell.JianV4.AmountSettingType.Amount, Amount = 10, MinAmount = 3 } },
                            PartRandomSettings = new Dictionary<string, WELMEREL.Cell.JianV4.RandomSetting> { ["墙"] = new WELMEREL.Cell.JianV4.RandomSetting { MinValue = -3, MaxValue = 3 } },
                        },
                    },
                });

                using (var loaded = Reload(cell))
                {
                    Assert.True(JianV4Model.IsV4(loaded));
                    var model = JianV4Model.GetJianV4Model(loaded);
                    Assert.Equal(2, model.CapacityPosition.Row);
                    Assert.Equal("根", model.PartAndUnits["柱"]);
                    var project = Assert.Single(model.Projects);
                    Assert.True(project.IsPrimary);
                    Assert.Equal("垂直度", project.Name);
                    Assert.Equal(7, project.CheckAmountPosition.Row);
                    // The Full type carries no amount and still comes back under its part key.
                    Assert.Equal(WELMEREL.Cell.JianV4.AmountSettingType.Full, project.PartTotalSettings["柱"].Type);
                    Assert.Equal(10, project.PartCheckAmountSettings["墙"].Amount);
                    Assert.Equal(3, project.PartCheckAmountSettings["墙"].MinAmount);
                    // A negative MinValue must survive the round trip.
                    Assert.Equal(-3, project.PartRandomSettings["墙"].MinValue);
                }
            }
        }

        [Fact]
        public void Jian_models_are_removed_separately_and_a_null_model_counts_as_none()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // A fresh cell holds no V2 model: Get returns null and IsJian is false.
                Assert.Null(JianModel.GetJianModel(cell));
                Assert.False(JianModel.IsJian(cell));

                // V3 和 V4 各用一个变量，删去一个不影响另一个
                JianV3Model.SaveJianV3Model(cell, new JianV3Model { CommonTargetUnit = "处" });
                JianV4Model.SaveJianV4Model(cell, new JianV4Model());
                // Removing V3 leaves the V4 model readable.
                JianV3Model.RemoveJianV3Model(cell);
                Assert.False(JianV3Model.IsV3(cell));
                Assert.Null(JianV3Model.GetJianV3Model(cell));
                Assert.True(JianV4Model.IsV4(cell));
                // Saving a null V4 model removes it, just as a remove call would.
                JianV4Model.SaveJianV4Model(cell, null);
                Assert.False(JianV4Model.IsV4(cell));
                Assert.Null(JianV4Model.GetJianV4Model(cell));

                // 删除 V2 时连同检验批容量变量一起删
                cell.DefineCellVar("检验批容量[]", 3, 2, 0);
                JianModel.SaveJianModel(cell, new JianModel { CapacityUnit = "m" });
                JianModel.RemoveJianModel(cell);
                Assert.False(JianModel.IsV2(cell));
                // After the removal, IsJian is false as well as IsV2.
                Assert.False(JianModel.IsJian(cell));
                Assert.Null(JianModel.GetJianModel(cell));
            }
        }
    }
}
