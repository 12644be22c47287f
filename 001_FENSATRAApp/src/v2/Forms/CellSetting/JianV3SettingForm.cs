/*
 * Edits the inspection-lot settings stored in the spreadsheet control _cell, one sheet at a time.
 * When the form is shown, BindJianModel reads the stored model (a V3 model as is, or older data
 * converted to V3), keeps only the projects whose positions lie on the current sheet, and binds
 * them and the capacity types to two grids through the shared _jianModel. Link labels take columns
 * and positions from the control's selection. Context menus, double clicks and the Delete key edit
 * the view-model lists in place, and the grids are rebound afterwards. Save checks the required
 * columns, puts this sheet's projects into a freshly read stored model in place of that sheet's
 * old entries, and writes it back. It then removes the older storage formats and sends a link
 * command for each project. The host calls CellChange or CellSheetChange to rebuild the view from
 * the control, which drops any unsaved edits.
 */
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.Cell;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Cell.Ver1;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.AppContract.Commands.Common;
using System.Drawing;
using Project = WELMEREL.Cell.JianV3.Project;
using AmountSetting = WELMEREL.Cell.JianV3.AmountSetting;
using RandomSetting = WELMEREL.Cell.JianV3.RandomSetting;
using AmountSettingType = WELMEREL.Cell.JianV3.AmountSettingType;

namespace FENSATRA.App.v2.Forms.CellSetting {
    /// <summary>
    /// 检验批设置窗口
    /// </summary>
    public class JianV3SettingForm : Form {
        #region 构造函数、析构函数

        /// <summary>
        /// Sends the help-page command and the per-project link set and clear commands during save.
        /// The event publisher and log factory beside it are only stored.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;

        /// <summary>
        /// The spreadsheet control that is the source of the stored model and of every selection
        /// read here, and the target of every save and clear.
        /// </summary>
        private AxCell _cell;
        /// <summary>
        /// Runs from FormClosing on every close, including Escape, the clear button and the window
        /// close box.
        /// </summary>
        private XAction _closeCallback;
        /// <summary>
        /// Runs from the Shown handler after the first bind, so the host is only told once the
        /// grids already hold data.
        /// </summary>
        private XAction _showCallback;
        /// <summary>
        /// The view model for one sheet, shared by every editor and handler and replaced whole by
        /// BindJianModel. It is null until Shown runs, so the handlers that dereference it need the
        /// form to have been shown first.
        /// </summary>
        private JianViewModel _jianModel;

        /// <summary>
        /// 检验批设置界面
        /// </summary>
        /// <param name="commandSender"></param>
        /// <param name="logFactory"></param>
        /// <param name="cell"></param>
        /// <param name="showCallback"></param>
        /// <param name="closeCallback"></param>
        public JianV3SettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell, XAction showCallback, XAction closeCallback) {
            // Dependencies are stored before InitializeComponent, although nothing reads them
            // until Shown or a user action.
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _cell = cell;
            _closeCallback = closeCallback;
            _showCallback = showCallback;

            InitializeComponent();

            // Turns on the title-bar help button. OnHelpButtonClicked replaces the default
            // context-help behaviour with a help-page command.
            helpProvider1.SetShowHelp(this, true);
            HelpButton = true;

            // Keeps each grid to its designer columns. Name, Number and Unit bind through
            // DataPropertyName, and the other project columns get their text in the CellFormatting
            // handlers.
            ProjectGridView.AutoGenerateColumns = false;
            CapacityTypeGridView.AutoGenerateColumns = false;

            // Each character of the literal becomes its own item in the unit combo column. A unit
            // written with more than one character could not be added this way.
            foreach (char c in "㎡\uE02A樘个间件".ToCharArray()) {
                ((DataGridViewComboBoxColumn)CapacityTypeGridView_Unit).Items.Add(c.ToString());
            }
        }

        #endregion

        #region 基础方法

        /// <summary>
        /// 将V2验收批模型数据转成V3验收批模型
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="jianV2"></param>
        /// <returns></returns>
        private JianV3Model JianV2ToV3(AxCell cell, JianModel jianV2) {
            // The capacity position and every project position are found by named cell variables.
            // A project called X is looked up as 样本容量[X], 最小抽样数量[X], 实际抽样数量[X], 检查记录[X] and
            // 检查结果[X], and the capacity as 检验批容量[].
            JianV3Model result = new JianV3Model {
                CapacityPosition = CellUtils.GetCellPositionByCellVar(cell, "检验批容量[]"),
                CommonTargetUnit = jianV2.CapacityUnit,
                Projects = new List<Project>()
            };

            // With no V2 project settings the result keeps the empty project list created above,
            // so callers never see a null Projects from this path.
            if (jianV2.ProjectSettings != null) {
                foreach (ProjectSettingModel projectSetting in jianV2.ProjectSettings) {
                    // The V2 IsPrimary flag picks between exactly two V3 types: true becomes
                    // PrimaryControl and false becomes CommonCheck.
                    Project project = new Project {
                        Name = projectSetting.Name,
                        Type = projectSetting.IsPrimary ? ProjectType.PrimaryControl : ProjectType.CommonCheck,
                        Number = projectSetting.Number,
                        SamplePosition = CellUtils.GetCellPositionByCellVar(cell, $"样本容量[{projectSetting.Name}]"),
                        MinCheckAmountPosition = CellUtils.GetCellPositionByCellVar(cell, $"最小抽样数量[{projectSetting.Name}]"),
                        CheckAmountPosition = CellUtils.GetCellPositionByCellVar(cell, $"实际抽样数量[{projectSetting.Name}]"),
                        RecordPosition = CellUtils.GetCellPositionByCellVar(cell, $"检查记录[{projectSetting.Name}]"),
                        ResultPosition = CellUtils.GetCellPositionByCellVar(cell, $"检查结果[{projectSetting.Name}]")
                    };

                    // The random range is copied field by field only when the V2 project has one.
                    // Otherwise the V3 project keeps whatever RandomSetting its constructor gives
                    // it.
                    if (projectSetting.RandomParameter != null) {
                        project.RandomSetting = new RandomSetting {
                            StartValue = projectSetting.RandomParameter.StartValue,
                            EndValue = projectSetting.RandomParameter.EndValue,
                            MinValue = projectSetting.RandomParameter.MinValue,
                            MaxValue = projectSetting.RandomParameter.MaxValue
                        };
                    }

                    if (projectSetting.CheckAmountParameter != null) {
                        project.CheckAmountSetting = new AmountSetting {
                            Amount = projectSetting.CheckAmountParameter.Amount,
                            MinAmount = projectSetting.CheckAmountParameter.MinAmount,
                            Multiple = projectSetting.CheckAmountParameter.Multiple
                        };

                        // The three V2 amount kinds map one to one onto the V3 kinds. Any other
                        // value throws, which aborts the whole conversion and so also GetJianModel
                        // and the bind or save that called it.
                        switch (projectSetting.CheckAmountParameter.Type) {
                            case AmountParameterType.AllCheck:
                                project.CheckAmountSetting.Type = AmountSettingType.AmountAllCheck;
                                break;
                            case AmountParameterType.Amount:
                                project.CheckAmountSetting.Type = AmountSettingType.AmountAmount;
                                break;
                            case AmountParameterType.Multiple:
                                project.CheckAmountSetting.Type = AmountSettingType.AmountMutiple;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(nameof(projectSetting.CheckAmountParameter.Type));
                        }
                    }

                    // The sampling amount follows the same copy and the same one-to-one kind
                    // mapping as the check amount above, with the same throw on an unknown kind.
                    if (projectSetting.SamplingAmountParameter != null) {
                        project.SampleAmountSetting = new AmountSetting {
                            Amount = projectSetting.SamplingAmountParameter.Amount,
                            MinAmount = projectSetting.SamplingAmountParameter.MinAmount,
                            Multiple = projectSetting.SamplingAmountParameter.Multiple
                        };

                        switch (projectSetting.SamplingAmountParameter.Type) {
                            case AmountParameterType.AllCheck:
                                project.SampleAmountSetting.Type = AmountSettingType.AmountAllCheck;
                                break;
                            case AmountParameterType.Amount:
                                project.SampleAmountSetting.Type = AmountSettingType.AmountAmount;
                                break;
                            case AmountParameterType.Multiple:
                                project.SampleAmountSetting.Type = AmountSettingType.AmountMutiple;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(nameof(projectSetting.SamplingAmountParameter.Type));
                        }
                    }

                    result.Projects.Add(project);
                }
            }

            return result;
        }

        /// <summary>
        /// 获取验收批数据
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private JianV3Model GetJianModel(AxCell cell) {
            // The checks run in a fixed order: stored V3 data wins. Otherwise any inspection-lot
            // data is converted, read as V2 when IsV2 says so and through the V1 reader if not.
            // Null means nothing is configured. Save calls this again to reload the stored model
            // instead of reusing _jianModel.
            if (JianV3Model.IsV3(cell)) {
                // V3
                return JianV3Model.GetJianV3Model(cell);
            } else if (JianModel.IsJian(cell)) {
                // 检查配置中是否存在V2结构解析，不存在把V2结构数据转成V3结构
                JianModel v2;

                // Both older formats are first brought into a V2 JianModel, so JianV2ToV3 is the
                // only V2-to-V3 conversion.
                if (JianModel.IsV2(cell)) {
                    v2 = JianModel.GetJianModel(cell);
                } else {
                    v2 = JianUtils.GetJianDataFromV1(cell);
                }

                return JianV2ToV3(cell, v2);
            } else {
                // 根本就没设置
                return null;
            }
        }

        /// <summary>
        /// 把cell上解析到的验收批模型数据转成当前窗口用到的ViewModel
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="sheet"></param>
        private JianViewModel GetJianViewModel(AxCell cell, int sheet) {
            // Index 0 of CapacityTypes is always a blank-named default entry that holds the common
            // unit. Code elsewhere relies on this: ReloadJianCapacityTypes locks it, the Delete
            // key skips it, and Save and the capacity dialogs use Skip(1).
            JianViewModel result = new JianViewModel {
                Sheet = sheet,
                Projects = new List<JianProjectViewModel>(),
                CapacityTypes = new List<JianCapacityTypeViewModel>()
            };

            result.CapacityTypes.Add(new JianCapacityTypeViewModel {
                Name = string.Empty
            });

            // 获取验收批数据
            JianV3Model jian = this.GetJianModel(cell);

            // With nothing configured, the view model holds only the default capacity entry, no
            // capacity position, no projects and all column numbers null.
            if (jian == null) {
                // cell上没有设置验收批数据，直接返回
                return result;
            }

            // 容量坐标
            result.CapacityPosition = jian.CapacityPosition;

            // The model-wide common unit is shown as the unit of the default capacity row, and
            // Save writes it back from the same row.
            result.CapacityTypes[0].Unit = jian.CommonTargetUnit;

            // Each form-wide column is taken from the first project that has that kind of
            // position. For example, if the first project's result cell is at column 7 and a later
            // one's is at column 8, the form shows 7.
            int? samplingCol = null, minCheckAmountCol = null, checkAmountCol = null, checkRecordCol = null, checkResultCol = null;

            /* 先遍历一遍所有项目，拿到最小列、记录列、结果列作为这份模型在当前sheet上的选中列
               确保之后修改验收批设置的时候不管这几列选中了哪些单元格，也能将其下的条目显示出来
               以免出现用户本来选错列了，点开验收批设置看到项目列表都是空的，分辨不出到底哪个是对的
            */
            if (jian.Projects != null) {
                foreach (Project project in jian.Projects) {
                    // The row and sheet of a project come from its first non-null position,
                    // checked in this order: minimum, check amount, record, result, sample.
                    int? row = null;
                    int? projectSheet = null;

                    // Trace: a project with only MinCheckAmountPosition at sheet 0, row 5, col 3
                    // gives minCheckAmountCol 3, row 5 and projectSheet 0. Its later positions can
                    // still set other columns but never change row or sheet.
                    if (project.MinCheckAmountPosition != null) {
                        if (!minCheckAmountCol.HasValue) {
                            minCheckAmountCol = project.MinCheckAmountPosition.Col;
                        }

                        if (!row.HasValue) {
                            row = project.MinCheckAmountPosition.Row;
                        }

                        if (!projectSheet.HasValue) {
                            projectSheet = project.MinCheckAmountPosition.Sheet;
                        }
                    }

                    if (project.CheckAmountPosition != null) {
                        if (!checkAmountCol.HasValue) {
                            checkAmountCol = project.CheckAmountPosition.Col;
                        }

                        if (!row.HasValue) {
                            row = project.CheckAmountPosition.Row;
                        }

                        if (!projectSheet.HasValue) {
                            projectSheet = project.CheckAmountPosition.Sheet;
                        }
                    }

                    if (project.RecordPosition != null) {
                        if (!checkRecordCol.HasValue) {
                            checkRecordCol = project.RecordPosition.Col;
                        }

                        if (!row.HasValue) {
                            row = project.RecordPosition.Row;
                        }

                        if (!projectSheet.HasValue) {
                            projectSheet = project.RecordPosition.Sheet;
                        }
                    }

                    if (project.ResultPosition != null) {
                        if (!checkResultCol.HasValue) {
                            checkResultCol = project.ResultPosition.Col;
                        }

                        if (!row.HasValue) {
                            row = project.ResultPosition.Row;
                        }

                        if (!projectSheet.HasValue) {
                            projectSheet = project.ResultPosition.Sheet;
                        }
                    }

                    if (project.SamplePosition != null) {
                        if (!samplingCol.HasValue) {
                            samplingCol = project.SamplePosition.Col;
                        }

                        if (!row.HasValue) {
                            row = project.SamplePosition.Row;
                        }

                        if (!projectSheet.HasValue) {
                            projectSheet = project.SamplePosition.Sheet;
                        }
                    }

                    // A project with no positions at all is dropped from the view. A project whose
                    // first position is on another sheet is left out here, and it stays in the
                    // stored model at save unless it also has a position on this sheet.
                    if (row.HasValue && projectSheet.HasValue) {
                        if (projectSheet.Value == sheet) {
                            // The setting objects and the capacity-name list are assigned, not
                            // rebuilt. The edit dialogs replace them with new objects instead of
                            // changing them, and the append action adds to the list.
                            result.Projects.Add(new JianProjectViewModel {
                                Name = project.Name,
                                Number = project.Number,
                                Type = project.Type,
                                RandomSetting = project.RandomSetting,
                                SampleAmountSetting = project.SampleAmountSetting,
                                CheckAmountSetting = project.CheckAmountSetting,
                                RelationCapacityTypeNames = project.RelationCapacityTypeNames,
                                Row = row.Value
                            });
                        }
                    }
                }
            }

            // Named capacity types follow the default entry in stored order, so the grid's row
            // index minus one is their stored index.
            if (jian.CapacityTypes != null) {
                foreach (CapacityType capacityType in jian.CapacityTypes) {
                    result.CapacityTypes.Add(new JianCapacityTypeViewModel {
                        Name = capacityType.Name,
                        Unit = capacityType.Unit
                    });
                }
            }

            // The column values come from the scan above and can still be null when no project had
            // that kind of position.
            result.SamplingColumn = samplingCol;
            result.MinCheckAmountColumn = minCheckAmountCol;
            result.CheckAmountColumn = checkAmountCol;
            result.CheckRecordColumn = checkRecordCol;
            result.CheckResultColumn = checkResultCol;

            return result;
        }

        /// <summary>
        /// 组合随机范围设置值
        /// </summary>
        /// <param name="randomSetting"></param>
        /// <returns></returns>
        private string ComposeRandomString(RandomSetting randomSetting) {
            // The four values are joined in the order Min;Start;End;Max. For example Min 0, Start
            // 1, End 5, Max 10 shows as "0;1;5;10". A missing setting shows as an empty cell.
            if (randomSetting == null) {
                return string.Empty;
            }

            return $"{randomSetting.MinValue};{randomSetting.StartValue};{randomSetting.EndValue};{randomSetting.MaxValue}";
        }

        /// <summary>
        /// 显示当前Sheet上的检验批数据到界面上
        /// </summary>
        private void BindJianModel() {
            // The sheet is read from the control each time, so a bind after a sheet switch shows
            // that sheet's projects and Save writes positions to it.
            int sheet = _cell.GetCurSheet();

            // Replaces the shared view model outright. Any unsaved grid edits are lost on every
            // rebind.
            _jianModel = GetJianViewModel(_cell, sheet);

            if (_jianModel.CapacityPosition != null) {
                // The capacity position is shown as the column name from CellUtils followed by the
                // row number. The other columns are shown only as numbers.
                CapacityPositionTextBox.Text = $"{CellUtils.GetExcelColumnName(_jianModel.CapacityPosition.Col)}{_jianModel.CapacityPosition.Row}";
            } else {
                CapacityPositionTextBox.Text = String.Empty;
            }

            MinCheckAmountColumnTextBox.Text = _jianModel.MinCheckAmountColumn?.ToString() ?? string.Empty;
            CheckAmountColumnTextBox.Text = _jianModel.CheckAmountColumn?.ToString() ?? string.Empty;
            CheckRecordColumnTextBox.Text = _jianModel.CheckRecordColumn?.ToString() ?? string.Empty;
            CheckResultColumnTextBox.Text = _jianModel.CheckResultColumn?.ToString() ?? string.Empty;

            SamplingColumnTextBox.Text = _jianModel.SamplingColumn?.ToString() ?? string.Empty;
            // The sampling checkbox reflects whether any stored project had a sample position.
            // Unchecking it later clears the sampling column through CheckedChanged.
            EnableSamplingCheckBox.Checked = _jianModel.SamplingColumn.HasValue;

            // Capacity types are bound before projects, but neither grid depends on the other when
            // rendering.
            ReloadJianCapacityTypes();
            ReloadJianProjects();
        }

        /// <summary>
        /// 重新加载项目列表
        /// </summary>
        private void ReloadJianProjects() {
            // Sorts _jianModel.Projects in place so that PrimaryControl projects come first and
            // each type is ordered by ascending sheet row. For example rows {common 3, primary 9,
            // primary 4} become primary 4, primary 9, common 3.
            if (_jianModel.Projects?.Count > 0) {
                _jianModel.Projects.Sort((x, y) => {
                    if (x.Type == y.Type) {
                        return x.Row - y.Row;
                    } else {
                        //主控项目在前
                        if (x.Type == ProjectType.PrimaryControl) {
                            return -1;
                        } else {
                            return 1;
                        }
                    }
                });
                // The grid is bound straight to the List, which raises no change notifications.
                // Callers therefore clear DataSource, change the list, and call this to rebind and
                // re-sort.
                ProjectGridView.DataSource = _jianModel.Projects;
            } else {
                // An empty or missing list unbinds the grid rather than binding an empty source.
                ProjectGridView.DataSource = null;
            }

            ProjectGridView.Refresh();
        }

        /// <summary>
        /// 重新加载容量类型表格
        /// </summary>
        private void ReloadJianCapacityTypes() {
            // The guard also covers the lock below: Rows[0] exists only when the list holds at
            // least the default entry.
            if (_jianModel.CapacityTypes?.Count > 0) {
                CapacityTypeGridView.DataSource = _jianModel.CapacityTypes;

                // Only the name cell of the default row is locked. Its unit stays editable because
                // it becomes the model's CommonTargetUnit.
                CapacityTypeGridView.Rows[0].Cells[0].ReadOnly = true;      //默认容量类型不可编辑
                CapacityTypeGridView.Rows[0].Cells[0].Style.BackColor = Color.WhiteSmoke;
            } else {
                CapacityTypeGridView.DataSource = null;
            }

            CapacityTypeGridView.Refresh();
        }

        /// <summary>
        /// 更新控件启用状态
        /// </summary>
        private void UpdateState() {
            // Only visibility changes here. Sampling amounts already in the view models stay, and
            // Save ignores them while the box is unchecked.
            bool isShowSampling = EnableSamplingCheckBox.Checked;

            SamplingColumnLabel.Visible = isShowSampling;
            SamplingColumnTextBox.Visible = isShowSampling;
            SetSamplingColLinkLabel.Visible = isShowSampling;

            ProjectGridView_SamplingAmount.Visible = isShowSampling;
        }

        /// <summary>
        /// 清除所选的单元格
        /// </summary>
        private void ClearSelected() {
            // Delete handler. Fully selected rows are queued for removal, and each other selected
            // cell clears the field under it. The column indexes are read by name from the first
            // selected row, so reordering the designer columns does not break the matching.
            if (ProjectGridView.SelectedCells.Count == 0) {
                return;
            }

            int? nameCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Name.Name].ColumnIndex;
            int? numberCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Number.Name].ColumnIndex;
            int? randomCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Random.Name].ColumnIndex;
            int? samplingAmountCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_SamplingAmount.Name].ColumnIndex;
            int? checkAmountCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_CheckAmount.Name].ColumnIndex;
            int? capacityTypeCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_CapacityType.Name].ColumnIndex;
            int? rowNumberCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_RowNumber.Name].ColumnIndex;
            int? projectTypeCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Type.Name].ColumnIndex;

            List<JianProjectViewModel> removeItems = new List<JianProjectViewModel>();

            // 处理行
            foreach (DataGridViewRow row in ProjectGridView.SelectedRows) {
                JianProjectViewModel dataSource = (JianProjectViewModel)row.DataBoundItem;

                // A row can appear more than once only through this loop's own bookkeeping. The
                // Contains check keeps each bound item once, so Remove below runs once per
                // project.
                if (!removeItems.Contains(dataSource)) {
                    removeItems.Add(dataSource);
                }
            }

            // 处理单元格
            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                JianProjectViewModel dataSource = (JianProjectViewModel)cell.OwningRow.DataBoundItem;

                if (cell.ColumnIndex == nameCol) {
                    // Text fields are cleared to empty strings, while the setting and
                    // capacity-type fields are set to null. Both cases render as blank through
                    // CellFormatting or binding.
                    dataSource.Name = string.Empty;
                } else if (cell.ColumnIndex == numberCol) {
                    dataSource.Number = string.Empty;
                } else if (cell.ColumnIndex == randomCol) {
                    dataSource.RandomSetting = null;
                } else if (cell.ColumnIndex == checkAmountCol) {
                    dataSource.CheckAmountSetting = null;
                } else if (cell.ColumnIndex == samplingAmountCol) {
                    dataSource.SampleAmountSetting = null;
                } else if (cell.ColumnIndex == capacityTypeCol) {
                    dataSource.RelationCapacityTypeNames = null;
                }
            }

            // 执行整行的删除
            if (removeItems.HasLength()) {
                // The grid is unbound before the list changes, so it never renders from a list
                // that shrinks under it. ReloadJianProjects then rebinds and re-sorts.
                ProjectGridView.DataSource = null;

                foreach (var item in removeItems) {
                    _jianModel.Projects.Remove(item);
                }

                ReloadJianProjects();
            }

            ProjectGridView.Refresh();
        }

        /// <summary>
        /// 编辑所选单元格的编号信息
        /// </summary>
        private void EditSelectedNumber() {
            // Works only on the number column. Selected cells in other columns are deselected
            // first, then the first remaining cell's text prefills the dialog.
            DataGridViewCell firstCell = ProjectGridView.SelectedCells.GetFirstOrDefault();

            if (firstCell == null) {
                return;
            }

            int firstCol = firstCell.OwningRow.Cells[ProjectGridView_Number.Name].ColumnIndex;

            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                if (firstCol != cell.ColumnIndex) {
                    cell.Selected = false;
                }
            }

            string orgNumber = ProjectGridView.SelectedCells.GetFirstOrDefault()?.Value?.ToString();

            // The dialog title gets the 批量 prefix when more than one number cell stays selected,
            // since one value will be written to all of them.
            using (EditTextDialog dlg = new EditTextDialog($"{(ProjectGridView.SelectedCells.Count > 1 ? "批量" : "")}填写编号", "编号", orgNumber)) {
                dlg.StartPosition = FormStartPosition.CenterParent;

                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    string newNumber = dlg.Content;

                    foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                        // Writing Value on a bound text column stores the new text in each
                        // project's Number through DataPropertyName.
                        cell.Value = newNumber;
                    }
                }
            }
        }

        /// <summary>
        /// 编辑所选单元格的抽样数信息
        /// </summary>
        private void EditSelectedCheckAmount() {
            // Edits the check amount of every selected row in the check-amount column. The dialog
            // is prefilled from the first such row: AllCheck passes true, and any other kind
            // passes null for the full-check flag along with the stored numbers.
            if (ProjectGridView.SelectedCells.Count == 0) {
                return;
            }

            int amountCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_CheckAmount.Name].ColumnIndex;

            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                if (amountCol != cell.ColumnIndex) {
                    cell.Selected = false;
                }
            }

            DataGridViewCell firstCell = ProjectGridView.SelectedCells.GetFirstOrDefault();

            // After the deselection, no cell may be left if every selected cell was in another
            // column. In that case nothing opens.
            if (firstCell == null) {
                return;
            }

            JianProjectViewModel viewModel = (JianProjectViewModel)firstCell.OwningRow.DataBoundItem;

            using (JianPageCheckNumberEditDialog dlg = new JianPageCheckNumberEditDialog(viewModel.CheckAmountSetting?.Type == AmountSettingType.AmountAllCheck ? true : (bool?)null,
                viewModel.CheckAmountSetting?.Multiple,
                viewModel.CheckAmountSetting?.MinAmount,
                viewModel.CheckAmountSetting?.Amount)) {
                dlg.StartPosition = FormStartPosition.CenterParent;

                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                        JianProjectViewModel dataSource = (JianProjectViewModel)cell.OwningRow.DataBoundItem;

                        // The dialog result is read in a fixed order: full check, then a fixed
                        // number, then a multiple with an optional minimum, and otherwise the
                        // setting is cleared. For example a multiple of 2 with minimum 5 shows as
                        // "2倍,不小于5".
                        if (dlg.IsCheckFull == true) {
                            // Each row gets its own new AmountSetting, so rows edited together do
                            // not share one object afterwards.
                            dataSource.CheckAmountSetting = new AmountSetting {
                                Type = AmountSettingType.AmountAllCheck
                            };
                        } else if (dlg.CheckNumber.HasValue) {
                            dataSource.CheckAmountSetting = new AmountSetting {
                                Type = AmountSettingType.AmountAmount,
                                Amount = dlg.CheckNumber.Value
                            };
                        } else if (dlg.CheckMultiple.HasValue) {
                            dataSource.CheckAmountSetting = new AmountSetting {
                                Type = AmountSettingType.AmountMutiple,
                                Multiple = dlg.CheckMultiple.Value,
                                MinAmount = dlg.MinCheckNumber
                            };
                        } else {
                            dataSource.CheckAmountSetting = null;
                        }
                    }

                    ProjectGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// 编辑所选单元格的样本数信息
        /// </summary>
        private void EditSelectedSamplingAmount() {
            // Same flow as the check-amount editor, but it reads and writes SampleAmountSetting in
            // the sampling column. Save keeps that setting only while the sampling box is checked.
            if (ProjectGridView.SelectedCells.Count == 0) {
                return;
            }

            int amountCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_SamplingAmount.Name].ColumnIndex;

            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                if (amountCol != cell.ColumnIndex) {
                    cell.Selected = false;
                }
            }

            DataGridViewCell firstCell = ProjectGridView.SelectedCells.GetFirstOrDefault();

            if (firstCell == null) {
                return;
            }

            JianProjectViewModel viewModel = (JianProjectViewModel)firstCell.OwningRow.DataBoundItem;

            using (JianPageCheckNumberEditDialog dlg = new JianPageCheckNumberEditDialog(viewModel.SampleAmountSetting?.Type == AmountSettingType.AmountAllCheck ? true : (bool?)null,
                viewModel.SampleAmountSetting?.Multiple,
                viewModel.SampleAmountSetting?.MinAmount,
                viewModel.SampleAmountSetting?.Amount)) {
                dlg.StartPosition = FormStartPosition.CenterParent;

                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                        JianProjectViewModel dataSource = (JianProjectViewModel)cell.OwningRow.DataBoundItem;

                        if (dlg.IsCheckFull == true) {
                            dataSource.SampleAmountSetting = new AmountSetting {
                                Type = AmountSettingType.AmountAllCheck
                            };
                        } else if (dlg.CheckNumber.HasValue) {
                            dataSource.SampleAmountSetting = new AmountSetting {
                                Type = AmountSettingType.AmountAmount,
                                Amount = dlg.CheckNumber.Value
                            };
                        } else if (dlg.CheckMultiple.HasValue) {
                            dataSource.SampleAmountSetting = new AmountSetting {
                                Type = AmountSettingType.AmountMutiple,
                                Multiple = dlg.CheckMultiple.Value,
                                MinAmount = dlg.MinCheckNumber
                            };
                        } else {
                            dataSource.SampleAmountSetting = null;
                        }
                    }

                    ProjectGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// 编辑所选单元格的随机范围信息
        /// </summary>
        private void EditSelectedRandom() {
            // Edits the random range of the selected rows in the random column. The first row's
            // four values prefill the dialog.
            if (ProjectGridView.SelectedCells.Count == 0) {
                return;
            }

            int randomCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Random.Name].ColumnIndex;

            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                if (randomCol != cell.ColumnIndex) {
                    cell.Selected = false;
                }
            }

            DataGridViewCell firstCell = ProjectGridView.SelectedCells.GetFirstOrDefault();

            if (firstCell == null) {
                return;
            }

            JianProjectViewModel viewModel = (JianProjectViewModel)firstCell.OwningRow.DataBoundItem;

            using (JianPageRandomEditDialog dlg = new JianPageRandomEditDialog(viewModel.RandomSetting?.StartValue, 
                viewModel.RandomSetting?.EndValue, 
                viewModel.RandomSetting?.MinValue, 
                viewModel.RandomSetting?.MaxValue)) {
                dlg.StartPosition = FormStartPosition.CenterParent;

                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                        JianProjectViewModel dataSource = (JianProjectViewModel)cell.OwningRow.DataBoundItem;
                        // Unlike the amount editors there is no clearing branch: OK always writes
                        // a new range built from the dialog's four values. To remove a range,
                        // press Delete on the cell.
                        dataSource.RandomSetting = new RandomSetting {
                            StartValue = dlg.StartValue,
                            EndValue = dlg.EndValue,
                            MinValue = dlg.MinValue,
                            MaxValue = dlg.MaxValue
                        };
                    }

                    ProjectGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// 编辑所选单元格的容量类型信息
        /// </summary>
        private void EditSelectedCapacityType() {
            // Replaces the capacity-type names of the selected rows in the capacity-type column.
            // The first row's current names are preselected in the dialog.
            if (ProjectGridView.SelectedCells.Count == 0) {
                return;
            }

            int capacityCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_CapacityType.Name].ColumnIndex;

            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                if (capacityCol != cell.ColumnIndex) {
                    cell.Selected = false;
                }
            }

            DataGridViewCell firstCell = ProjectGridView.SelectedCells.GetFirstOrDefault();

            if (firstCell == null) {
                return;
            }

            JianProjectViewModel viewModel = (JianProjectViewModel)firstCell.OwningRow.DataBoundItem;

            // The choices are the named capacity types after the default entry. Blank names from
            // rows added but never filled are left out.
            List<string> selections = _jianModel.CapacityTypes
                .Skip(1)
                .Mapping(m => m.Name)
                .FindAll(m => !String.IsNullOrEmpty(m));

            // With no named capacity types the dialog never opens and the selection stays as it
            // is.
            if (selections?.Count > 0) {
                using (JianPageCapacityTypeEditDialog dlg = new JianPageCapacityTypeEditDialog(selections, viewModel.RelationCapacityTypeNames)) {
                    dlg.StartPosition = FormStartPosition.CenterParent;

                    if (dlg.ShowDialog(this) == DialogResult.OK) {
                        foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                            JianProjectViewModel dataSource = (JianProjectViewModel)cell.OwningRow.DataBoundItem;
                            // A fresh list per row, so the rows never share one name list after
                            // this edit.
                            dataSource.RelationCapacityTypeNames = new List<string>();

                            foreach (string name in dlg.SelectedCapacityTypes) {
                                dataSource.RelationCapacityTypeNames.Add(name);
                            }
                        }

                        ProjectGridView.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 追加所选单元格的容量类型信息
        /// </summary>
        private void AppendSelectedCapacityType() {
            // Same selection handling as the replace editor, but the dialog opens with nothing
            // preselected and the names picked are added to each row's existing list.
            if (ProjectGridView.SelectedCells.Count == 0) {
                return;
            }

            int capacityCol = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_CapacityType.Name].ColumnIndex;

            foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                if (capacityCol != cell.ColumnIndex) {
                    cell.Selected = false;
                }
            }

            DataGridViewCell firstCell = ProjectGridView.SelectedCells.GetFirstOrDefault();

            if (firstCell == null) {
                return;
            }

            List<string> selections = _jianModel.CapacityTypes
                            .Skip(1)    //跳过默认ROW
                            .Mapping(m => m.Name)
                            .FindAll(m => !String.IsNullOrEmpty(m));

            if (selections?.Count > 0) {
                using (JianPageCapacityTypeEditDialog dlg = new JianPageCapacityTypeEditDialog(selections, null)) {
                    dlg.StartPosition = FormStartPosition.CenterParent;

                    if (dlg.ShowDialog(this) == DialogResult.OK) {
                        foreach (DataGridViewCell cell in ProjectGridView.SelectedCells) {
                            JianProjectViewModel dataSource = (JianProjectViewModel)cell.OwningRow.DataBoundItem;

                            // Rows that have no list yet get one, so the append works on projects
                            // that were never given a capacity type.
                            if (dataSource.RelationCapacityTypeNames == null) {
                                dataSource.RelationCapacityTypeNames = new List<string>();
                            }

                            foreach (string name in dlg.SelectedCapacityTypes) {
                                dataSource.RelationCapacityTypeNames.Add(name);
                            }
                        }

                        ProjectGridView.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 获取选中单元格的坐标和文本
        /// </summary>
        /// <returns></returns>
        private Dictionary<CellPosition, string> GetSelectPostionAndName(AxCell cell) {
            // Turns the control's selection into one entry per distinct merged block in its last
            // column. The entry's value is the text of that row across all selected columns, which
            // becomes the project name.
            CellArea selectedCells = CellUtils.GetSelectedArea(cell);
            List<CellPosition> list1 = new List<CellPosition>();
            if (selectedCells != null) {
                // Only the last selected column is used to find rows. Rows that fall in the same
                // merged block resolve to the same position and are kept once.
                for (int i = selectedCells.StartRow; i <= selectedCells.EndRow; i++) {
                    int Col = selectedCells.EndCol;
                    {
                        CellPosition position = CellUtils.GetMergeRangePostion(cell, new CellPosition() { Col = Col, Row = i, Sheet = selectedCells.Sheet });

                        // Positions are compared field by field, so two rows in one vertical merge
                        // give a single key. For example, if D5:D6 is merged, selecting B5:D6
                        // gives one key at D5.
                        if (!list1.Exists(m => m.Sheet == position.Sheet && m.Row == position.Row && m.Col == position.Col)) {
                            list1.Add(position);
                        }
                    }
                }
            }
            // With no selection the position list is empty, so this loop never runs and an empty
            // dictionary comes back.
            Dictionary<CellPosition, string> list = new Dictionary<CellPosition, string>();
            foreach (CellPosition position in list1) {
                List<CellPosition> list2 = new List<CellPosition>();
                // Cells of the row from the first to the last selected column are resolved through
                // merges and kept once each, so a horizontally merged title is read once instead
                // of once per column.
                for (int Col = selectedCells.StartCol; Col <= selectedCells.EndCol; Col++) {
                    CellPosition position1 = CellUtils.GetMergeRangePostion(cell, new CellPosition() { Col = Col, Row = position.Row, Sheet = position.Sheet });
                    if (!list2.Exists(m => m.Sheet == position1.Sheet && m.Row == position1.Row && m.Col == position1.Col)) {
                        list2.Add(position1);
                    }
                }
                string cellstring = String.Empty;
                foreach (CellPosition position2 in list2) {
                    cellstring += CellUtils.GetCellString(cell, position2);
                }
                // Line breaks inside cells are removed, so a wrapped header becomes one line of
                // project name.
                cellstring = cellstring.Replace(Environment.NewLine, string.Empty);
                list.Add(position, cellstring);
            }

            return list;
        }

        #endregion

        #region 窗口事件

        /// <summary>
        /// Binding is done here rather than in the constructor, so _jianModel and the grids reflect
        /// the sheet that is current when the window appears.
        /// </summary>
        private void JianV3SettingForm_Shown(object sender, EventArgs e) {
            BindJianModel();
            UpdateState();

            _showCallback?.Invoke();
        }

        /// <summary>
        /// Runs on every close path, and this form never cancels a close.
        /// </summary>
        private void JianV3SettingForm_FormClosing(object sender, FormClosingEventArgs e) {
            _closeCallback?.Invoke();
        }

        /// <summary>
        /// Supplies the display text for the project columns that are not bound. Name and Number
        /// come through binding. Header-row calls and rows without a bound item are ignored.
        /// </summary>
        private void ProjectGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }

            DataGridView gridView = (DataGridView)sender;
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            JianProjectViewModel viewModel = (JianProjectViewModel)row.DataBoundItem;

            if (viewModel == null) {
                return;
            }

            // Formats an amount setting: AllCheck shows 全, a fixed amount shows its number, and a
            // multiple shows N倍 with ",不小于M" when a minimum exists. For example Multiple 3 with
            // MinAmount 2 shows "3倍,不小于2". A null setting shows blank, and an unknown kind throws.
            XFunc<string, AmountSetting> extractAmount = (AmountSetting amountSetting) => {
                if (amountSetting != null) {
                    string amountText;

                    switch (amountSetting.Type) {
                        case AmountSettingType.AmountAllCheck:
                            amountText = "全";

                            break;
                        case AmountSettingType.AmountAmount:
                            amountText = amountSetting.Amount.Value.ToString();

                            break;
                        case AmountSettingType.AmountMutiple:
                            amountText = $"{amountSetting.Multiple}倍";

                            if (amountSetting.MinAmount.HasValue) {
                                amountText += $",不小于{amountSetting.MinAmount.Value}";
                            }

                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(amountSetting.Type));
                    }

                    return amountText;
                } else {
                    return null;
                }
            };

            // Which column is being formatted is found by column name through the row, so each
            // branch follows its designer column wherever it sits.
            if (e.ColumnIndex == row.Cells[ProjectGridView_CheckAmount.Name].ColumnIndex) {
                e.Value = extractAmount(viewModel.CheckAmountSetting);
            } else if (e.ColumnIndex == row.Cells[ProjectGridView_SamplingAmount.Name].ColumnIndex) {
                e.Value = extractAmount(viewModel.SampleAmountSetting);
            } else if (e.ColumnIndex == row.Cells[ProjectGridView_Random.Name].ColumnIndex) {
                e.Value = ComposeRandomString(viewModel.RandomSetting);
            } else if (e.ColumnIndex == row.Cells[ProjectGridView_RowNumber.Name].ColumnIndex) {
                e.Value = viewModel.Row.ToString();
            } else if (e.ColumnIndex == row.Cells[ProjectGridView_Type.Name].ColumnIndex) {
                // The project type is shown through the GetDisplay extension rather than the raw
                // enum name.
                e.Value = viewModel.Type.GetDisplay();
            } else if (e.ColumnIndex == row.Cells[ProjectGridView_CapacityType.Name].ColumnIndex) {
                // Capacity-type names are joined with commas. A null list shows as an empty cell.
                e.Value = string.Join(",", viewModel.RelationCapacityTypeNames?.ToArray() ?? new string[0]);
            }
        }

        /// <summary>
        /// Right click keeps an existing multi-cell selection when the clicked cell is part of it,
        /// so batch edits still apply to all those cells. Clicking outside the selection replaces
        /// it with the clicked cell alone.
        /// </summary>
        private void ProjectGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            DataGridView gridView = (DataGridView)sender;

            if (e.Button == MouseButtons.Right
                && e.ColumnIndex > -1
                && e.RowIndex > -1) {
                DataGridViewRow curRow = gridView.Rows[e.RowIndex];
                DataGridViewCell curCell = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (!gridView.SelectedCells.Contains(curCell)) {
                    foreach (DataGridViewCell cell in gridView.SelectedCells) {
                        cell.Selected = false;
                    }

                    curCell.Selected = true;
                }

                // Each menu item is shown only for its own column, and the capacity-type column
                // shows both replace and append. Right-clicking the row, type or name columns
                // opens a menu with no visible items.
                Menu_EditNumber.Visible = e.ColumnIndex == curRow.Cells[ProjectGridView_Number.Name].ColumnIndex;
                Menu_EditSamplingAmount.Visible = e.ColumnIndex == curRow.Cells[ProjectGridView_SamplingAmount.Name].ColumnIndex;
                Menu_EditCheckAmount.Visible = e.ColumnIndex == curRow.Cells[ProjectGridView_CheckAmount.Name].ColumnIndex;
                Menu_EditRandom.Visible = e.ColumnIndex == curRow.Cells[ProjectGridView_Random.Name].ColumnIndex;
                Menu_EditCapacityType.Visible = e.ColumnIndex == curRow.Cells[ProjectGridView_CapacityType.Name].ColumnIndex;
                Menu_AddCapacityType.Visible = e.ColumnIndex == curRow.Cells[ProjectGridView_CapacityType.Name].ColumnIndex;

                // MousePosition is in screen coordinates, which is what ContextMenuStrip.Show(int,
                // int) expects.
                contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// Delete clears or removes through ClearSelected. An edit in progress in the name or
        /// number cell gets the key first only while the editing control has focus.
        /// </summary>
        private void ProjectGridView_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                ClearSelected();
            }
        }

        /// <summary>
        /// Double-click opens the dialog for the clicked column. Name and Number are not handled
        /// here because the grid edits them in place on entry.
        /// </summary>
        private void ProjectGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) {
                return;
            }

            DataGridView view = (DataGridView)sender;
            DataGridViewCell cell = view.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (cell.OwningRow.Cells[ProjectGridView_Random.Name].ColumnIndex == e.ColumnIndex) {
                // 随机范围
                EditSelectedRandom();
            } else if (cell.OwningRow.Cells[ProjectGridView_CheckAmount.Name].ColumnIndex == e.ColumnIndex) {
                // 抽样数
                EditSelectedCheckAmount();
            } else if (cell.OwningRow.Cells[ProjectGridView_SamplingAmount.Name].ColumnIndex == e.ColumnIndex) {
                // 样本数
                EditSelectedSamplingAmount();
            } else if (cell.OwningRow.Cells[ProjectGridView_CapacityType.Name].ColumnIndex == e.ColumnIndex) {
                EditSelectedCapacityType();
            }
        }

        /// <summary>
        /// Both add links share AddProject and differ only in the project type they pass.
        /// </summary>
        private void addPrimaryProjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            AddProject(ProjectType.PrimaryControl);
        }

        private void addCommonProjectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            AddProject(ProjectType.CommonCheck);
        }

        /// <summary>
        /// Fills every project's number from the column of the current selection; see
        /// GetNumberTextFromCell.
        /// </summary>
        private void GetProjectNumberFromSelectColumnLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetNumberTextFromCell();
        }

        /// <summary>
        /// The index column shows the row's 1-based position. Row 0 shows (默认) in place of its
        /// blank name, which changes only the display and leaves the stored Name empty.
        /// </summary>
        private void CapacityTypeGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }

            DataGridView gridView = (DataGridView)sender;
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            JianCapacityTypeViewModel viewModel = (JianCapacityTypeViewModel)row.DataBoundItem;
            if (viewModel == null) {
                return;
            }

            if (e.ColumnIndex == row.Cells[CapacityTypeGridView_RowIndex.Name].ColumnIndex) {
                e.Value = e.RowIndex + 1;
            }

            if (e.ColumnIndex == row.Cells[CapacityTypeGridView_Name.Name].ColumnIndex) {
                if (e.RowIndex == 0) {
                    e.Value = "(默认)";
                }
            }
        }

        /// <summary>
        /// Only whole-row selections are removed, and single cells are ignored. The IndexOf check
        /// keeps the default entry at index 0, so deleting it is refused without a message.
        /// </summary>
        private void CapacityTypeGridView_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                var removeItems = new List<JianCapacityTypeViewModel>();

                // 处理行
                foreach (DataGridViewRow row in CapacityTypeGridView.SelectedRows) {
                    JianCapacityTypeViewModel dataSource = (JianCapacityTypeViewModel)row.DataBoundItem;

                    if (!removeItems.Contains(dataSource)) {
                        removeItems.Add(dataSource);
                    }
                }

                // 执行整行的删除
                if (removeItems.HasLength()) {
                    // Unbind before changing the list, the same pattern as the project grid, then
                    // ReloadJianCapacityTypes rebinds and locks row 0 again.
                    CapacityTypeGridView.DataSource = null;

                    foreach (var item in removeItems) {
                        if (_jianModel.CapacityTypes.IndexOf(item) > 0) {
                            _jianModel.CapacityTypes.Remove(item);
                        }
                    }

                    ReloadJianCapacityTypes();
                }

                CapacityTypeGridView.Refresh();
            }
        }

        /// <summary>
        /// Refuses a new capacity-type name that matches an existing name ignoring case. For
        /// example, with "Wall" present, typing "wall" in another row shows a message and keeps the
        /// editor open. An unchanged value and an empty value are accepted, and Save drops empty
        /// names.
        /// </summary>
        private void CapacityTypeGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }

            DataGridView gridView = (DataGridView)sender;
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            JianCapacityTypeViewModel viewModel = (JianCapacityTypeViewModel)row.DataBoundItem;
            if (viewModel == null) {
                return;
            }

            if (e.ColumnIndex == row.Cells[CapacityTypeGridView_Name.Name].ColumnIndex) {
                string oldValue = gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
                string newValue = e.FormattedValue?.ToString();

                if (oldValue != newValue) {
                    if (!string.IsNullOrEmpty(newValue)) {
                        if (_jianModel.CapacityTypes.FindAll(m => m.Name?.Equals(newValue, StringComparison.OrdinalIgnoreCase) ?? false).Count > 0) {
                            MessageBox.Show(this, $"{newValue}已存在");
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blank capacity type at the end of the list, rebinds, and starts editing its name.
        /// Cells[1] is the name column by designer order (index, name, unit).
        /// </summary>
        private void AddCapacityTypeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            CapacityTypeGridView.DataSource = null;

            _jianModel.CapacityTypes.Add(new JianCapacityTypeViewModel());

            ReloadJianCapacityTypes();

            CapacityTypeGridView.CurrentCell = CapacityTypeGridView.Rows[CapacityTypeGridView.Rows.Count - 1].Cells[1];
            CapacityTypeGridView.BeginEdit(false);
        }

        private void Menu_EditNumber_Click(object sender, EventArgs e) {
            EditSelectedNumber();
        }

        private void Menu_EditSamplingAmount_Click(object sender, EventArgs e) {
            EditSelectedSamplingAmount();
        }

        private void Menu_EditCheckAmount_Click(object sender, EventArgs e) {
            EditSelectedCheckAmount();
        }

        private void Menu_EditRandom_Click(object sender, EventArgs e) {
            EditSelectedRandom();
        }

        private void Menu_EditCapacityType_Click(object sender, EventArgs e) {
            EditSelectedCapacityType();
        }

        private void Menu_AddCapacityType_Click(object sender, EventArgs e) {
            AppendSelectedCapacityType();
        }

        /// <summary>
        /// Unchecking forgets the sampling column, so checking the box again needs the column
        /// picked again, and Save refuses to continue until it is.
        /// </summary>
        private void EnableSamplingCheckBox_CheckedChanged(object sender, EventArgs e) {
            if (!EnableSamplingCheckBox.Checked) {
                _jianModel.SamplingColumn = null;
                SamplingColumnTextBox.Text = string.Empty;
            }

            UpdateState();
        }

        private void SetCapacityLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetCapacityPositionFromCell();
        }

        private void SetMinCheckAmountColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetMinCheckAmountColFromCell();
        }

        private void SetCheckAmountColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetCheckAmountColFromCell();
        }

        private void SetCheckRecordColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetCheckRecordColFromCell();
        }

        private void SetCheckResultColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetCheckResultColFromCell();
        }

        private void SetSamplingColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            GetSamplingColFromCell();
        }

        /// <summary>
        /// Escape closes the form, then the key still goes to base processing, and base's result is
        /// returned.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            //关闭界面
            if (keyData == Keys.Escape) {
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sends the help-page command instead of the default help mode. Setting Cancel suppresses
        /// the question-mark cursor that the help button would otherwise enter.
        /// </summary>
        protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e) {
            _commandSender.Send<ShowHelpPageCommand>(new ShowHelpPageCommand(this, ShowHelpPageCommand.PageType.CellArrangeSetting));

            e.Cancel = true;
        }
        #endregion

        #region View类型

        /// <summary>
        /// One row of the project grid. Row is the sheet row shared by all of the project's cells.
        /// At save, every position is rebuilt from Row, the form-wide columns and the bound sheet.
        /// </summary>
        private class JianProjectViewModel {
            /// <summary>
            /// 项目类型
            /// </summary>
            public ProjectType Type {
                get;
                set;
            }
            /// <summary>
            /// 项目名称
            /// </summary>
            public string Name {
                get;
                set;
            }
            /// <summary>
            /// 项目编号
            /// </summary>
            public string Number {
                get;
                set;
            }
            /// <summary>
            /// 这行坐标
            /// </summary>
            public int Row {
                get;
                set;
            }
            /// <summary>
            /// 随机数范围设置
            /// </summary>
            public RandomSetting RandomSetting {
                get;
                set;
            }
            /// <summary>
            /// 样本容量设置
            /// </summary>
            public AmountSetting SampleAmountSetting {
                get;
                set;
            }
            /// <summary>
            /// 抽样数量范围设置
            /// </summary>
            public AmountSetting CheckAmountSetting {
                get;
                set;
            }
            /// <summary>
            /// 容量类型集合
            /// </summary>
            public List<string> RelationCapacityTypeNames {
                get;
                set;
            }
        }

        /// <summary>
        /// One row of the capacity-type grid, with Name and Unit bound by DataPropertyName. The
        /// instance at index 0 is the default entry that carries the common unit.
        /// </summary>
        private class JianCapacityTypeViewModel {
            public string Name {
                get;
                set;
            }

            public string Unit {
                get;
                set;
            }
        }

        /// <summary>
        /// State of the form for one sheet. The column numbers are shared by every project, and
        /// Sheet is fixed when the model is built and used for every position Save creates.
        /// </summary>
        private class JianViewModel {
            public int Sheet {
                get;
                set;
            }

            public CellPosition CapacityPosition {
                get;
                set;
            }

            public int? SamplingColumn {
                get;
                set;
            }

            public int? MinCheckAmountColumn {
                get;
                set;
            }

            public int? CheckAmountColumn {
                get;
                set;
            }

            public int? CheckRecordColumn {
                get;
                set;
            }

            public int? CheckResultColumn {
                get;
                set;
            }

            public List<JianProjectViewModel> Projects {
                get;
                set;
            }

            public List<JianCapacityTypeViewModel> CapacityTypes {
                get;
                set;
            }
        }

        #endregion

        #region 获取配置函数

        /// <summary>
        /// 获取选中的抽样容量坐标
        /// </summary>
        public void GetCapacityPositionFromCell() {
            // Takes the capacity position from the selection. Only the first position CellUtils
            // returns is used. A first position at row 1, column 1 counts as no selection and
            // throws the same message as an empty selection.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
                throw new BizException("请先选中表格位置");

            if (cellPositions.Count == 0)
                throw new BizException("请先选中表格位置");

            // Unlike the column pickers below, this keeps the whole position (sheet, row and
            // column), so the capacity cell can sit anywhere.
            _jianModel.CapacityPosition = cellPositions[0];

            CapacityPositionTextBox.Text = $"{CellUtils.GetExcelColumnName(_jianModel.CapacityPosition.Col)}{_jianModel.CapacityPosition.Row}";
        }

        /// <summary>
        /// 获取选中的最小抽样数量列
        /// </summary>
        public void GetMinCheckAmountColFromCell() {
            // Takes only the column of the first selected position for the minimum-amount column.
            // The row is ignored, because each project supplies its own row at save.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
                throw new BizException("请先选中表格位置");

            if (cellPositions.Count == 0)
                throw new BizException("请先选中表格位置");

            _jianModel.MinCheckAmountColumn = cellPositions[0].Col;
            MinCheckAmountColumnTextBox.Text = _jianModel.MinCheckAmountColumn.Value.ToString();
        }

        /// <summary>
        /// 获取选中的抽样检查列
        /// </summary>
        public void GetCheckAmountColFromCell() {
            // Same picking rules as the minimum column, applied to the actual check-amount column
            // that Save requires.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
                throw new BizException("请先选中表格位置");

            if (cellPositions.Count == 0)
                throw new BizException("请先选中表格位置");

            _jianModel.CheckAmountColumn = cellPositions[0].Col;
            CheckAmountColumnTextBox.Text = _jianModel.CheckAmountColumn.Value.ToString();
        }

        /// <summary>
        /// 获取选中的记录列
        /// </summary>
        public void GetCheckRecordColFromCell() {
            // Same picking rules, applied to the record column. Save uses it for each project's
            // record cell and its link.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
                throw new BizException("请先选中表格位置");

            if (cellPositions.Count == 0)
                throw new BizException("请先选中表格位置");

            _jianModel.CheckRecordColumn = cellPositions[0].Col;
            CheckRecordColumnTextBox.Text = _jianModel.CheckRecordColumn.Value.ToString();
        }

        /// <summary>
        /// 获取选中的结果列
        /// </summary>
        public void GetCheckResultColFromCell() {
            // Same picking rules, applied to the result column. Save links every project's result
            // cell in this column.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
                throw new BizException("请先选中表格位置");

            if (cellPositions.Count == 0)
                throw new BizException("请先选中表格位置");

            _jianModel.CheckResultColumn = cellPositions[0].Col;
            CheckResultColumnTextBox.Text = _jianModel.CheckResultColumn.Value.ToString();
        }

        /// <summary>
        /// 获取选中的样本列
        /// </summary>
        public void GetSamplingColFromCell() {
            // Same picking rules, applied to the sampling column. Save uses it only while the
            // sampling box is checked.
            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1)
                throw new BizException("请先选中表格位置");

            if (cellPositions.Count == 0)
                throw new BizException("请先选中表格位置");

            _jianModel.SamplingColumn = cellPositions[0].Col;
            SamplingColumnTextBox.Text = _jianModel.SamplingColumn.Value.ToString();
        }

        /// <summary>
        /// 获取编号文本
        /// </summary>
        public void GetNumberTextFromCell() {
            // With no projects there is nothing to fill, so the selection is not even checked.
            if (!_jianModel.Projects.HasLength()) {
                return;
            }

            var cellPositions = CellUtils.GetCellPositions(_cell, CellUtils.GetSelectedArea(_cell));

            if (cellPositions.Count > 0 && cellPositions[0].Row == 1 && cellPositions[0].Col == 1) {
                throw new BizException("请先选中表格位置");
            }

            if (cellPositions.Count == 0) {
                throw new BizException("请先选中表格位置");
            }

            // Only the selection's first cell matters. Its sheet and column are combined with each
            // project's row. For example, projects on rows 5 and 8 and a selection starting in
            // column 2 read cells (5,2) and (8,2), resolved through merges.
            CellPosition firstCell = cellPositions[0];
            // Unbind before writing Number on every item, then ReloadJianProjects rebinds and
            // re-sorts.
            ProjectGridView.DataSource = null;

            foreach (var item in _jianModel.Projects) {
                CellPosition position = CellUtils.GetMergeRangePostion(_cell, new CellPosition {
                    Sheet = firstCell.Sheet,
                    Row = item.Row,
                    Col = firstCell.Col
                });

                string numberText = CellUtils.GetCellString(_cell, position);
                // The existing number is overwritten even when the read text is empty.
                item.Number = numberText;
            }

            ReloadJianProjects();
        }

        #endregion

        #region 保存按钮

        /// <summary>
        /// 保存验收批设置
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e) {
            // Checks run in a fixed order and stop at the first missing value, whose message is
            // thrown as a BizException. The sampling column is required only while its box is
            // checked, and the capacity position is checked last.
            if (_jianModel.CheckAmountColumn == null) {
                throw new BizException("请设置实际列");
            }

            if (_jianModel.MinCheckAmountColumn == null) {
                throw new BizException("请设置最小列");
            }

            if (_jianModel.CheckResultColumn == null) {
                throw new BizException("请设置结果列");
            }

            if (_jianModel.CheckRecordColumn == null) {
                throw new BizException("请设置记录列");
            }

            if (EnableSamplingCheckBox.Checked) {
                if (_jianModel.SamplingColumn == null) {
                    throw new BizException("请设置样本列");
                }
            }

            if (_jianModel.CapacityPosition == null) {
                throw new BizException("请设置容量坐标");
            }

            // Reloads the stored model instead of building one from the view, so projects on other
            // sheets are kept. With nothing stored, it starts from an empty model.
            JianV3Model jianModel = GetJianModel(_cell) ?? new JianV3Model();

            jianModel.CapacityPosition = _jianModel.CapacityPosition;
            // The default row's unit becomes the model-wide common unit.
            jianModel.CommonTargetUnit = _jianModel.CapacityTypes.FirstOrDefault()?.Unit;

            // Capacity types are stored for the whole model, so the list in this form replaces the
            // stored list outright, whichever sheet is current.
            jianModel.CapacityTypes = new List<CapacityType>();
            if (jianModel.Projects == null) {
                jianModel.Projects = new List<Project>();
            }

            // Skips the default entry and drops blank-named rows, such as ones added with the add
            // link and left unnamed.
            foreach (var viewCapacityType in _jianModel.CapacityTypes.Skip(1)) {
                if (!string.IsNullOrEmpty(viewCapacityType.Name)) {
                    jianModel.CapacityTypes.Add(new CapacityType {
                        Name = viewCapacityType.Name,
                        Unit = viewCapacityType.Unit
                    });
                }
            }

            List<Project> removedProjects = new List<Project>();

            // A stored project with any position on this sheet is treated as belonging to it and
            // is removed, so the rows in the grid replace it. The removal happens in a second pass
            // because changing a List<T> while enumerating it throws.
            foreach (Project project in jianModel.Projects) {
                if (project.MinCheckAmountPosition?.Sheet == _jianModel.Sheet ||
                    project.CheckAmountPosition?.Sheet == _jianModel.Sheet ||
                    project.RecordPosition?.Sheet == _jianModel.Sheet ||
                    project.ResultPosition?.Sheet == _jianModel.Sheet ||
                    project.SamplePosition?.Sheet == _jianModel.Sheet) {
                    removedProjects.Add(project);
                }
            }

            foreach (Project project in removedProjects) {
                jianModel.Projects.Remove(project);
            }

            foreach (JianProjectViewModel viewModel in _jianModel.Projects) {
                // Every position uses the form-wide column, the project's row and the bound sheet.
                // For example, minimum 3, check 4, record 6, result 7 and row 10 give cells
                // (10,3), (10,4), (10,6) and (10,7).
                Project project = new Project {
                    Name = viewModel.Name,
                    Number = viewModel.Number,
                    CheckAmountSetting = viewModel.CheckAmountSetting,
                    CheckAmountPosition = new CellPosition {
                        Col = _jianModel.CheckAmountColumn.Value,
                        Row = viewModel.Row,
                        Sheet = _jianModel.Sheet
                    },
                    MinCheckAmountPosition = new CellPosition {
                        Col = _jianModel.MinCheckAmountColumn.Value,
                        Row = viewModel.Row,
                        Sheet = _jianModel.Sheet
                    },
                    Type = viewModel.Type,
                    RandomSetting = viewModel.RandomSetting,
                    ResultPosition = new CellPosition {
                        Col = _jianModel.CheckResultColumn.Value,
                        Row = viewModel.Row,
                        Sheet = _jianModel.Sheet
                    },
                    RecordPosition = new CellPosition {
                        Col = _jianModel.CheckRecordColumn.Value,
                        Row = viewModel.Row,
                        Sheet = _jianModel.Sheet
                    },
                    RelationCapacityTypeNames = viewModel.RelationCapacityTypeNames
                };

                // Sampling data is kept only while the box is checked. Otherwise the project is
                // saved without a sample position or sample amount, even if the view model holds
                // one.
                if (EnableSamplingCheckBox.Checked) {
                    project.SampleAmountSetting = viewModel.SampleAmountSetting;
                    project.SamplePosition = new CellPosition {
                        Col = _jianModel.SamplingColumn.Value,
                        Row = viewModel.Row,
                        Sheet = _jianModel.Sheet
                    };
                }

                jianModel.Projects.Add(project);
            }

            // 异常数据清理
            List<Project> invalidItems = new List<Project>();

            // Drops any project that lacks a required position. This covers projects kept from
            // other sheets too, so with sampling checked, a stored project there without a sample
            // position is removed as well.
            foreach (Project item in jianModel.Projects) {
                if (item.MinCheckAmountPosition == null
                    || item.CheckAmountPosition == null
                    || item.RecordPosition == null
                    || item.ResultPosition == null
                    || (EnableSamplingCheckBox.Checked && item.SamplePosition == null)) {
                    invalidItems.Add(item);
                }
            }

            foreach (Project item in invalidItems) {
                jianModel.Projects.Remove(item);
            }

            // 保存模型
            JianV3Model.SaveJianV3Model(_cell, jianModel);

            // 清理旧式存储
            JianModel.RemoveJianModel(_cell);
            // The V3 model is written first, and then the V2 and V4 storage are removed, so a
            // later read goes down GetJianModel's V3 path.
            JianV4Model.RemoveJianV4Model(_cell);

            // 特殊链接处理
            foreach (Project project in jianModel.Projects) {
                // 样本列 
                if (project.SamplePosition != null) {
                    // Removes any cell variable at each saved position, sample through result, for
                    // every project in the model, including those on other sheets.
                    CellUtils.DeleteCellVar(_cell, project.SamplePosition);
                }

                // 最小抽样列
                if (project.MinCheckAmountPosition != null) {
                    CellUtils.DeleteCellVar(_cell, project.MinCheckAmountPosition);
                }

                // 抽样列
                if (project.CheckAmountPosition != null) {
                    CellUtils.DeleteCellVar(_cell, project.CheckAmountPosition);
                }

                // 记录列
                if (project.RecordPosition != null) {
                    CellUtils.DeleteCellVar(_cell, project.RecordPosition);
                }

                // 结果列
                if (project.ResultPosition != null) {
                    CellUtils.DeleteCellVar(_cell, project.ResultPosition);
                }

                // 记录：符合性检验->b108
                if (project.RecordPosition != null) {
                    // The record cell gets link code b108 only when the check amount is a full
                    // check. For every other kind, and for none, any link on that cell is cleared.
                    if (project.CheckAmountSetting?.Type == AmountSettingType.AmountAllCheck) {
                        _commandSender.Send(new SetLinkToCellAreaCommand {
                            Cell = _cell,
                            LinkNodeCode = "b108",
                            Area = new CellArea {
                                Sheet = project.RecordPosition.Sheet,
                                StartCol = project.RecordPosition.Col,
                                EndCol = project.RecordPosition.Col,
                                StartRow = project.RecordPosition.Row,
                                EndRow = project.RecordPosition.Row
                            }
                        });
                    } else {
                        _commandSender.Send(new ClearLinkToCellCommand {
                            Cell = _cell,
                            Area = new CellArea {
                                Sheet = project.RecordPosition.Sheet,
                                StartCol = project.RecordPosition.Col,
                                EndCol = project.RecordPosition.Col,
                                StartRow = project.RecordPosition.Row,
                                EndRow = project.RecordPosition.Row
                            }
                        });
                    }
                }

                // 结果：一般项目->b110
                if (project.ResultPosition != null) {
                    // Every result cell gets link code b110, whatever the project type or amount.
                    _commandSender.Send(new SetLinkToCellAreaCommand {
                        Cell = _cell,
                        LinkNodeCode = "b110",
                        Area = new CellArea {
                            Sheet = project.ResultPosition.Sheet,
                            StartCol = project.ResultPosition.Col,
                            EndCol = project.ResultPosition.Col,
                            StartRow = project.ResultPosition.Row,
                            EndRow = project.ResultPosition.Row
                        }
                    });
                }
            }

            // The capacity cell gets a tip only when at least one named type exists besides the
            // default entry. Otherwise an empty tip is set.
            _cell.SetCellTip(_jianModel.CapacityPosition.Col, _jianModel.CapacityPosition.Row, _jianModel.CapacityPosition.Sheet,
                _jianModel.CapacityTypes?.Count > 1 ? "双击本格填写容量" : string.Empty);
            MessageBox.Show(this, $"保存成功");
        }

        /// <summary>
        /// 清除检验批设置
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e) {
            // After confirmation, removes the V3 and V2 storage and closes the form. The close
            // runs the close callback.
            if (MessageBox.Show(this, "确定要清除检验批设置？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                JianV3Model.RemoveJianV3Model(_cell);
                JianModel.RemoveJianModel(_cell);
                Close();
            }
        }

        #endregion

        /// <summary>
        /// 重新加载当前设置
        /// </summary>
        public void CellChange() {
            // Public entry for the host when cell content changes. It rebuilds from the control,
            // discarding unsaved edits, and then updates visibility.
            BindJianModel();
            UpdateState();
        }

        /// <summary>
        /// Public entry for a sheet switch. The same rebuild picks up the new current sheet, so
        /// later saves target that sheet.
        /// </summary>
        public void CellSheetChange() {
            BindJianModel();
            UpdateState();
        }

        /// <summary>
        /// 增加项目列表
        /// </summary>
        /// <param name="projectType"></param>
        public void AddProject(ProjectType projectType) {
            // Each distinct merged row block in the selection's last column becomes a project
            // named from the text across the selected columns.
            Dictionary<CellPosition, string> cells = GetSelectPostionAndName(_cell);

            string amountStr = "";

            AmountSetting amountSetting = null;
            if (!string.IsNullOrEmpty(amountStr)) {
                //检验数量区域
                if (amountStr.StartsWith("全")) {
                    #region 检验数量为全检的情况
                    amountSetting = new AmountSetting {
                        Type = AmountSettingType.AmountAllCheck,
                    };
                    #endregion
                } else {
                    if (double.TryParse(amountStr, out double amount)) {
                        amountSetting = new AmountSetting {
                            Type = AmountSettingType.AmountAmount,
                            Amount = amount
                        };
                    } else if (amountStr.IndexOf("<") >= 0) {
                        var splitNum = amountStr.Split("<".ToCharArray());
                        if (splitNum.Length == 2) {
                            if (double.TryParse(splitNum[0], out double mulitple)
                                && double.TryParse(splitNum[1], out double minAmount)) {
                                amountSetting = new AmountSetting {
                                    Type = AmountSettingType.AmountMutiple,
                                    Multiple = mulitple,
                                    MinAmount = minAmount,
                                };
                            }
                        }
                    }
                }
            }

            string number = "";

            // Unbind before the list changes, then ReloadJianProjects rebinds and re-sorts so
            // primary projects move to the top.
            ProjectGridView.DataSource = null;

            foreach (KeyValuePair<CellPosition, string> item in cells) {
                CellPosition Position = item.Key;
                string name = item.Value;
                // Projects are matched by sheet row alone. Re-adding over an existing row
                // overwrites its name, type, number and check amount, but keeps its random range,
                // sampling amount and capacity types.
                var project = _jianModel.Projects.GetFirstOrDefault(m => m.Row == Position.Row);
                if (project != null) {
                    project.Name = name;
                    project.Type = projectType;
                    project.Number = number;
                    project.CheckAmountSetting = amountSetting;
                } else {
                    // A new project starts with only its row, name, type, empty number and check
                    // amount. The other settings stay null until edited.
                    _jianModel.Projects.Add(new JianProjectViewModel {
                        Row = Position.Row,
                        Name = name,
                        Type = projectType,
                        Number = number,
                        CheckAmountSetting = amountSetting,
                    });
                }
            }

            ReloadJianProjects();
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Container for designer components such as the context menu. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A single menu shared by the project grid. The right-click handler decides which items
        /// are visible for the clicked column.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem Menu_EditNumber;
        private ToolStripMenuItem Menu_EditSamplingAmount;
        private ToolStripMenuItem Menu_EditCheckAmount;
        private ToolStripMenuItem Menu_EditRandom;
        private ToolStripMenuItem Menu_EditCapacityType;
        private ToolStripMenuItem Menu_AddCapacityType;
        private CheckBox EnableSamplingCheckBox;
        private LinkLabel SetSamplingColLinkLabel;
        private Label SamplingColumnLabel;
        private TextBox SamplingColumnTextBox;
        private HelpProvider helpProvider1;
        private LinkLabel SetCheckResultColLinkLabel;
        private LinkLabel SetCheckRecordColLinkLabel;
        private LinkLabel SetCheckAmountColLinkLabel;
        private LinkLabel SetMinCheckAmountColLinkLabel;
        private LinkLabel SetCapacityLinkLabel;
        private Label label6;
        private Label label5;
        private TextBox CheckRecordColumnTextBox;
        private Label label4;
        private TextBox CheckResultColumnTextBox;
        private TextBox CheckAmountColumnTextBox;
        private Panel TopPanel;
        private Label label3;
        private TextBox MinCheckAmountColumnTextBox;
        private TextBox CapacityPositionTextBox;
        private Label label1;
        private Button SaveButton;
        private Panel DataPanel;
        private Panel ProjectPanel;
        private Panel TypePanel;
        private DataGridView CapacityTypeGridView;
        private Panel ProjectBottomPanel;
        private LinkLabel GetProjectNumberFromSelectColumnLinkLabel;
        private Panel panel2;
        private Panel panel1;
        private Label label9;
        private LinkLabel AddCapacityTypeLinkLabel;
        private Panel ProjectListPanel;
        private DataGridView ProjectGridView;
        private Label label7;
        private LinkLabel addCommonProjectLinkLabel;
        private LinkLabel addPrimaryProjectLinkLabel;
        private Label splitLable1;
        private Button ClearButton;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn ProjectGridView_RowNumber;
        private DataGridViewTextBoxColumn ProjectGridView_Type;
        private DataGridViewTextBoxColumn ProjectGridView_Name;
        private DataGridViewTextBoxColumn ProjectGridView_Number;
        private DataGridViewTextBoxColumn ProjectGridView_CapacityType;
        private DataGridViewTextBoxColumn ProjectGridView_SamplingAmount;
        private DataGridViewTextBoxColumn ProjectGridView_CheckAmount;
        private DataGridViewTextBoxColumn ProjectGridView_Random;
        private DataGridViewTextBoxColumn CapacityTypeGridView_RowIndex;
        private DataGridViewTextBoxColumn CapacityTypeGridView_Name;
        /// <summary>
        /// Unit column of the capacity grid, bound to Unit. Its item list is filled in the
        /// constructor, not in the designer code.
        /// </summary>
        private DataGridViewComboEditBoxColumn CapacityTypeGridView_Unit;

        /// <summary>
        /// Disposes the component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two panels and grids and the top bar of column pickers, and wires every
        /// handler in the form: grid formatting, mouse, key and validation events, link clicks,
        /// menu clicks, Shown and FormClosing.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.Menu_EditNumber = new ToolStripMenuItem();
            this.Menu_EditSamplingAmount = new ToolStripMenuItem();
            this.Menu_EditCheckAmount = new ToolStripMenuItem();
            this.Menu_EditRandom = new ToolStripMenuItem();
            this.Menu_EditCapacityType = new ToolStripMenuItem();
            this.EnableSamplingCheckBox = new CheckBox();
            this.SetSamplingColLinkLabel = new LinkLabel();
            this.SamplingColumnLabel = new Label();
            this.SamplingColumnTextBox = new TextBox();
            this.helpProvider1 = new HelpProvider();
            this.SetCheckResultColLinkLabel = new LinkLabel();
            this.SetCheckRecordColLinkLabel = new LinkLabel();
            this.SetCheckAmountColLinkLabel = new LinkLabel();
            this.SetMinCheckAmountColLinkLabel = new LinkLabel();
            this.SetCapacityLinkLabel = new LinkLabel();
            this.label6 = new Label();
            this.label5 = new Label();
            this.CheckRecordColumnTextBox = new TextBox();
            this.label4 = new Label();
            this.CheckResultColumnTextBox = new TextBox();
            this.CheckAmountColumnTextBox = new TextBox();
            this.TopPanel = new Panel();
            this.ClearButton = new Button();
            this.splitLable1 = new Label();
            this.label3 = new Label();
            this.MinCheckAmountColumnTextBox = new TextBox();
            this.CapacityPositionTextBox = new TextBox();
            this.label1 = new Label();
            this.SaveButton = new Button();
            this.DataPanel = new Panel();
            this.ProjectPanel = new Panel();
            this.ProjectListPanel = new Panel();
            this.ProjectGridView = new DataGridView();
            this.ProjectGridView_RowNumber = new DataGridViewTextBoxColumn();
            this.ProjectGridView_Type = new DataGridViewTextBoxColumn();
            this.ProjectGridView_Name = new DataGridViewTextBoxColumn();
            this.ProjectGridView_Number = new DataGridViewTextBoxColumn();
            this.ProjectGridView_CapacityType = new DataGridViewTextBoxColumn();
            this.ProjectGridView_SamplingAmount = new DataGridViewTextBoxColumn();
            this.ProjectGridView_CheckAmount = new DataGridViewTextBoxColumn();
            this.ProjectGridView_Random = new DataGridViewTextBoxColumn();
            this.ProjectBottomPanel = new Panel();
            this.addCommonProjectLinkLabel = new LinkLabel();
            this.addPrimaryProjectLinkLabel = new LinkLabel();
            this.GetProjectNumberFromSelectColumnLinkLabel = new LinkLabel();
            this.label7 = new Label();
            this.TypePanel = new Panel();
            this.panel2 = new Panel();
            this.CapacityTypeGridView = new DataGridView();
            this.CapacityTypeGridView_RowIndex = new DataGridViewTextBoxColumn();
            this.CapacityTypeGridView_Name = new DataGridViewTextBoxColumn();
            this.CapacityTypeGridView_Unit = new DataGridViewComboEditBoxColumn();
            this.panel1 = new Panel();
            this.AddCapacityTypeLinkLabel = new LinkLabel();
            this.label9 = new Label();
            this.dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
            this.Menu_AddCapacityType = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.ProjectPanel.SuspendLayout();
            this.ProjectListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).BeginInit();
            this.ProjectBottomPanel.SuspendLayout();
            this.TypePanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CapacityTypeGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.Menu_EditNumber,
            this.Menu_EditSamplingAmount,
            this.Menu_EditCheckAmount,
            this.Menu_EditRandom,
            this.Menu_EditCapacityType,
            this.Menu_AddCapacityType});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 158);
            // 
            // Menu_EditNumber
            // 
            this.Menu_EditNumber.Name = "Menu_EditNumber";
            this.Menu_EditNumber.Size = new Size(152, 22);
            this.Menu_EditNumber.Text = "填写编号";
            this.Menu_EditNumber.Click += new EventHandler(this.Menu_EditNumber_Click);
            // 
            // Menu_EditSamplingAmount
            // 
            this.Menu_EditSamplingAmount.Name = "Menu_EditSamplingAmount";
            this.Menu_EditSamplingAmount.Size = new Size(152, 22);
            this.Menu_EditSamplingAmount.Text = "设置样本容量";
            this.Menu_EditSamplingAmount.Click += new EventHandler(this.Menu_EditSamplingAmount_Click);
            // 
            // Menu_EditCheckAmount
            // 
            this.Menu_EditCheckAmount.Name = "Menu_EditCheckAmount";
            this.Menu_EditCheckAmount.Size = new Size(152, 22);
            this.Menu_EditCheckAmount.Text = "设置抽样数";
            this.Menu_EditCheckAmount.Click += new EventHandler(this.Menu_EditCheckAmount_Click);
            // 
            // Menu_EditRandom
            // 
            this.Menu_EditRandom.Name = "Menu_EditRandom";
            this.Menu_EditRandom.Size = new Size(152, 22);
            this.Menu_EditRandom.Text = "设置随机数";
            this.Menu_EditRandom.Click += new EventHandler(this.Menu_EditRandom_Click);
            // 
            // Menu_EditCapacityType
            // 
            this.Menu_EditCapacityType.Name = "Menu_EditCapacityType";
            this.Menu_EditCapacityType.Size = new Size(152, 22);
            this.Menu_EditCapacityType.Text = "设置容量类型";
            this.Menu_EditCapacityType.Click += new EventHandler(this.Menu_EditCapacityType_Click);
            // 
            // EnableSamplingCheckBox
            // 
            this.EnableSamplingCheckBox.AutoSize = true;
            this.EnableSamplingCheckBox.Location = new Point(549, 10);
            this.EnableSamplingCheckBox.Name = "EnableSamplingCheckBox";
            this.EnableSamplingCheckBox.Size = new Size(72, 16);
            this.EnableSamplingCheckBox.TabIndex = 86;
            this.EnableSamplingCheckBox.Text = "样本容量";
            this.EnableSamplingCheckBox.UseVisualStyleBackColor = true;
            this.EnableSamplingCheckBox.CheckedChanged += new EventHandler(this.EnableSamplingCheckBox_CheckedChanged);
            // 
            // SetSamplingColLinkLabel
            // 
            this.SetSamplingColLinkLabel.AutoSize = true;
            this.SetSamplingColLinkLabel.LinkColor = Color.DodgerBlue;
            this.SetSamplingColLinkLabel.Location = new Point(690, 13);
            this.SetSamplingColLinkLabel.Name = "SetSamplingColLinkLabel";
            this.SetSamplingColLinkLabel.Size = new Size(29, 12);
            this.SetSamplingColLinkLabel.TabIndex = 84;
            this.SetSamplingColLinkLabel.TabStop = true;
            this.SetSamplingColLinkLabel.Text = "获取";
            this.SetSamplingColLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SetSamplingColLinkLabel_LinkClicked);
            // 
            // SamplingColumnLabel
            // 
            this.SamplingColumnLabel.AutoSize = true;
            this.SamplingColumnLabel.Location = new Point(618, 12);
            this.SamplingColumnLabel.Name = "SamplingColumnLabel";
            this.SamplingColumnLabel.Size = new Size(41, 12);
            this.SamplingColumnLabel.TabIndex = 83;
            this.SamplingColumnLabel.Text = "样本列";
            // 
            // SamplingColumnTextBox
            // 
            this.SamplingColumnTextBox.Font = new Font("宋体", 7.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.SamplingColumnTextBox.Location = new Point(659, 9);
            this.SamplingColumnTextBox.Name = "SamplingColumnTextBox";
            this.SamplingColumnTextBox.ReadOnly = true;
            this.SamplingColumnTextBox.Size = new Size(30, 19);
            this.SamplingColumnTextBox.TabIndex = 6;
            // 
            // SetCheckResultColLinkLabel
            // 
            this.SetCheckResultColLinkLabel.AutoSize = true;
            this.SetCheckResultColLinkLabel.LinkColor = Color.DodgerBlue;
            this.SetCheckResultColLinkLabel.Location = new Point(517, 12);
            this.SetCheckResultColLinkLabel.Name = "SetCheckResultColLinkLabel";
            this.SetCheckResultColLinkLabel.Size = new Size(29, 12);
            this.SetCheckResultColLinkLabel.TabIndex = 81;
            this.SetCheckResultColLinkLabel.TabStop = true;
            this.SetCheckResultColLinkLabel.Text = "获取";
            this.SetCheckResultColLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SetCheckResultColLinkLabel_LinkClicked);
            // 
            // SetCheckRecordColLinkLabel
            // 
            this.SetCheckRecordColLinkLabel.AutoSize = true;
            this.SetCheckRecordColLinkLabel.LinkColor = Color.DodgerBlue;
            this.SetCheckRecordColLinkLabel.Location = new Point(412, 12);
            this.SetCheckRecordColLinkLabel.Name = "SetCheckRecordColLinkLabel";
            this.SetCheckRecordColLinkLabel.Size = new Size(29, 12);
            this.SetCheckRecordColLinkLabel.TabIndex = 80;
            this.SetCheckRecordColLinkLabel.TabStop = true;
            this.SetCheckRecordColLinkLabel.Text = "获取";
            this.SetCheckRecordColLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SetCheckRecordColLinkLabel_LinkClicked);
            // 
            // SetCheckAmountColLinkLabel
            // 
            this.SetCheckAmountColLinkLabel.AutoSize = true;
            this.SetCheckAmountColLinkLabel.LinkColor = Color.DodgerBlue;
            this.SetCheckAmountColLinkLabel.Location = new Point(308, 12);
            this.SetCheckAmountColLinkLabel.Name = "SetCheckAmountColLinkLabel";
            this.SetCheckAmountColLinkLabel.Size = new Size(29, 12);
            this.SetCheckAmountColLinkLabel.TabIndex = 79;
            this.SetCheckAmountColLinkLabel.TabStop = true;
            this.SetCheckAmountColLinkLabel.Text = "获取";
            this.SetCheckAmountColLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SetCheckAmountColLinkLabel_LinkClicked);
            // 
            // SetMinCheckAmountColLinkLabel
            // 
            this.SetMinCheckAmountColLinkLabel.AutoSize = true;
            this.SetMinCheckAmountColLinkLabel.LinkColor = Color.DodgerBlue;
            this.SetMinCheckAmountColLinkLabel.Location = new Point(203, 11);
            this.SetMinCheckAmountColLinkLabel.Name = "SetMinCheckAmountColLinkLabel";
            this.SetMinCheckAmountColLinkLabel.Size = new Size(29, 12);
            this.SetMinCheckAmountColLinkLabel.TabIndex = 78;
            this.SetMinCheckAmountColLinkLabel.TabStop = true;
            this.SetMinCheckAmountColLinkLabel.Text = "获取";
            this.SetMinCheckAmountColLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SetMinCheckAmountColLinkLabel_LinkClicked);
            // 
            // SetCapacityLinkLabel
            // 
            this.SetCapacityLinkLabel.AutoSize = true;
            this.SetCapacityLinkLabel.LinkColor = Color.DodgerBlue;
            this.SetCapacityLinkLabel.Location = new Point(95, 11);
            this.SetCapacityLinkLabel.Name = "SetCapacityLinkLabel";
            this.SetCapacityLinkLabel.Size = new Size(29, 12);
            this.SetCapacityLinkLabel.TabIndex = 12;
            this.SetCapacityLinkLabel.TabStop = true;
            this.SetCapacityLinkLabel.Text = "获取";
            this.SetCapacityLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SetCapacityLinkLabel_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(443, 12);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 77;
            this.label6.Text = "结果列";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(338, 11);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 75;
            this.label5.Text = "记录列";
            // 
            // CheckRecordColumnTextBox
            // 
            this.CheckRecordColumnTextBox.Font = new Font("宋体", 7.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.CheckRecordColumnTextBox.Location = new Point(379, 8);
            this.CheckRecordColumnTextBox.Name = "CheckRecordColumnTextBox";
            this.CheckRecordColumnTextBox.ReadOnly = true;
            this.CheckRecordColumnTextBox.Size = new Size(30, 19);
            this.CheckRecordColumnTextBox.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(233, 11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 73;
            this.label4.Text = "实际列";
            // 
            // CheckResultColumnTextBox
            // 
            this.CheckResultColumnTextBox.Font = new Font("宋体", 7.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.CheckResultColumnTextBox.Location = new Point(484, 8);
            this.CheckResultColumnTextBox.Name = "CheckResultColumnTextBox";
            this.CheckResultColumnTextBox.ReadOnly = true;
            this.CheckResultColumnTextBox.Size = new Size(30, 19);
            this.CheckResultColumnTextBox.TabIndex = 5;
            // 
            // CheckAmountColumnTextBox
            // 
            this.CheckAmountColumnTextBox.Font = new Font("宋体", 7.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.CheckAmountColumnTextBox.Location = new Point(275, 8);
            this.CheckAmountColumnTextBox.Name = "CheckAmountColumnTextBox";
            this.CheckAmountColumnTextBox.ReadOnly = true;
            this.CheckAmountColumnTextBox.Size = new Size(30, 19);
            this.CheckAmountColumnTextBox.TabIndex = 3;
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.ClearButton);
            this.TopPanel.Controls.Add(this.splitLable1);
            this.TopPanel.Controls.Add(this.EnableSamplingCheckBox);
            this.TopPanel.Controls.Add(this.SetSamplingColLinkLabel);
            this.TopPanel.Controls.Add(this.SamplingColumnLabel);
            this.TopPanel.Controls.Add(this.SamplingColumnTextBox);
            this.TopPanel.Controls.Add(this.SetCheckResultColLinkLabel);
            this.TopPanel.Controls.Add(this.SetCheckRecordColLinkLabel);
            this.TopPanel.Controls.Add(this.SetCheckAmountColLinkLabel);
            this.TopPanel.Controls.Add(this.SetMinCheckAmountColLinkLabel);
            this.TopPanel.Controls.Add(this.SetCapacityLinkLabel);
            this.TopPanel.Controls.Add(this.label6);
            this.TopPanel.Controls.Add(this.CheckResultColumnTextBox);
            this.TopPanel.Controls.Add(this.label5);
            this.TopPanel.Controls.Add(this.CheckRecordColumnTextBox);
            this.TopPanel.Controls.Add(this.label4);
            this.TopPanel.Controls.Add(this.CheckAmountColumnTextBox);
            this.TopPanel.Controls.Add(this.label3);
            this.TopPanel.Controls.Add(this.MinCheckAmountColumnTextBox);
            this.TopPanel.Controls.Add(this.CapacityPositionTextBox);
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Controls.Add(this.SaveButton);
            this.TopPanel.Dock = DockStyle.Top;
            this.TopPanel.Location = new Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new Size(854, 37);
            this.TopPanel.TabIndex = 5;
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ClearButton.BackColor = Color.DarkGray;
            this.ClearButton.FlatStyle = FlatStyle.Popup;
            this.ClearButton.ForeColor = Color.Black;
            this.ClearButton.Location = new Point(786, 4);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new Size(63, 26);
            this.ClearButton.TabIndex = 88;
            this.ClearButton.Text = "清除设置";
            this.ClearButton.UseVisualStyleBackColor = false;
            this.ClearButton.Click += new EventHandler(this.ClearButton_Click);
            // 
            // splitLable1
            // 
            this.splitLable1.BorderStyle = BorderStyle.Fixed3D;
            this.splitLable1.Dock = DockStyle.Bottom;
            this.splitLable1.Location = new Point(0, 35);
            this.splitLable1.Name = "splitLable1";
            this.splitLable1.Size = new Size(854, 2);
            this.splitLable1.TabIndex = 87;
            this.splitLable1.Text = " ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(129, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 71;
            this.label3.Text = "最小列";
            // 
            // MinCheckAmountColumnTextBox
            // 
            this.MinCheckAmountColumnTextBox.Font = new Font("宋体", 7.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.MinCheckAmountColumnTextBox.Location = new Point(170, 7);
            this.MinCheckAmountColumnTextBox.Name = "MinCheckAmountColumnTextBox";
            this.MinCheckAmountColumnTextBox.ReadOnly = true;
            this.MinCheckAmountColumnTextBox.Size = new Size(30, 19);
            this.MinCheckAmountColumnTextBox.TabIndex = 2;
            // 
            // CapacityPositionTextBox
            // 
            this.CapacityPositionTextBox.Font = new Font("宋体", 7.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.CapacityPositionTextBox.ForeColor = Color.Green;
            this.CapacityPositionTextBox.Location = new Point(61, 7);
            this.CapacityPositionTextBox.Name = "CapacityPositionTextBox";
            this.CapacityPositionTextBox.ReadOnly = true;
            this.CapacityPositionTextBox.Size = new Size(30, 19);
            this.CapacityPositionTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "容量坐标";
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.SaveButton.BackColor = Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.SaveButton.FlatStyle = FlatStyle.Popup;
            this.SaveButton.ForeColor = Color.White;
            this.SaveButton.Location = new Point(720, 4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new Size(63, 26);
            this.SaveButton.TabIndex = 10;
            this.SaveButton.Text = "保存设置";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.ProjectPanel);
            this.DataPanel.Controls.Add(this.TypePanel);
            this.DataPanel.Dock = DockStyle.Fill;
            this.DataPanel.Location = new Point(0, 37);
            this.DataPanel.Name = "DataPanel";
            this.DataPanel.Padding = new Padding(5, 0, 5, 5);
            this.DataPanel.Size = new Size(854, 424);
            this.DataPanel.TabIndex = 7;
            // 
            // ProjectPanel
            // 
            this.ProjectPanel.Controls.Add(this.ProjectListPanel);
            this.ProjectPanel.Controls.Add(this.ProjectBottomPanel);
            this.ProjectPanel.Dock = DockStyle.Fill;
            this.ProjectPanel.Location = new Point(185, 0);
            this.ProjectPanel.Name = "ProjectPanel";
            this.ProjectPanel.Size = new Size(664, 419);
            this.ProjectPanel.TabIndex = 2;
            // 
            // ProjectListPanel
            // 
            this.ProjectListPanel.Controls.Add(this.ProjectGridView);
            this.ProjectListPanel.Dock = DockStyle.Fill;
            this.ProjectListPanel.Location = new Point(0, 26);
            this.ProjectListPanel.Name = "ProjectListPanel";
            this.ProjectListPanel.Size = new Size(664, 393);
            this.ProjectListPanel.TabIndex = 10;
            // 
            // ProjectGridView
            // 
            this.ProjectGridView.AllowUserToAddRows = false;
            this.ProjectGridView.AllowUserToDeleteRows = false;
            this.ProjectGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ProjectGridView.BorderStyle = BorderStyle.None;
            this.ProjectGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ProjectGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ProjectGridView.ColumnHeadersHeight = 24;
            this.ProjectGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ProjectGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.ProjectGridView_RowNumber,
            this.ProjectGridView_Type,
            this.ProjectGridView_Name,
            this.ProjectGridView_Number,
            this.ProjectGridView_CapacityType,
            this.ProjectGridView_SamplingAmount,
            this.ProjectGridView_CheckAmount,
            this.ProjectGridView_Random});
            this.ProjectGridView.Dock = DockStyle.Fill;
            this.ProjectGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.ProjectGridView.EnableHeadersVisualStyles = false;
            this.ProjectGridView.Location = new Point(0, 0);
            this.ProjectGridView.Name = "ProjectGridView";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.ProjectGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ProjectGridView.RowHeadersWidth = 21;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ProjectGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.ProjectGridView.RowTemplate.Height = 24;
            this.ProjectGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.ProjectGridView.Size = new Size(664, 393);
            this.ProjectGridView.TabIndex = 0;
            this.ProjectGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.ProjectGridView_CellFormatting);
            this.ProjectGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.ProjectGridView_CellMouseClick);
            this.ProjectGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.ProjectGridView_CellMouseDoubleClick);
            this.ProjectGridView.KeyDown += new KeyEventHandler(this.ProjectGridView_KeyDown);
            // 
            // ProjectGridView_RowNumber
            // 
            this.ProjectGridView_RowNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.BackColor = Color.WhiteSmoke;
            this.ProjectGridView_RowNumber.DefaultCellStyle = dataGridViewCellStyle4;
            this.ProjectGridView_RowNumber.FillWeight = 77.15737F;
            this.ProjectGridView_RowNumber.HeaderText = "行";
            this.ProjectGridView_RowNumber.Name = "ProjectGridView_RowNumber";
            this.ProjectGridView_RowNumber.ReadOnly = true;
            this.ProjectGridView_RowNumber.Width = 50;
            // 
            // ProjectGridView_Type
            // 
            this.ProjectGridView_Type.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.BackColor = Color.WhiteSmoke;
            this.ProjectGridView_Type.DefaultCellStyle = dataGridViewCellStyle5;
            this.ProjectGridView_Type.FillWeight = 249.7373F;
            this.ProjectGridView_Type.HeaderText = "项目类型";
            this.ProjectGridView_Type.Name = "ProjectGridView_Type";
            this.ProjectGridView_Type.ReadOnly = true;
            this.ProjectGridView_Type.Width = 80;
            // 
            // ProjectGridView_Name
            // 
            this.ProjectGridView_Name.DataPropertyName = "Name";
            this.ProjectGridView_Name.FillWeight = 99.94739F;
            this.ProjectGridView_Name.HeaderText = "名称";
            this.ProjectGridView_Name.Name = "ProjectGridView_Name";
            // 
            // ProjectGridView_Number
            // 
            this.ProjectGridView_Number.DataPropertyName = "Number";
            this.ProjectGridView_Number.FillWeight = 66.63159F;
            this.ProjectGridView_Number.HeaderText = "编号";
            this.ProjectGridView_Number.Name = "ProjectGridView_Number";
            // 
            // ProjectGridView_CapacityType
            // 
            dataGridViewCellStyle6.BackColor = Color.WhiteSmoke;
            this.ProjectGridView_CapacityType.DefaultCellStyle = dataGridViewCellStyle6;
            this.ProjectGridView_CapacityType.FillWeight = 66.63159F;
            this.ProjectGridView_CapacityType.HeaderText = "容量类型";
            this.ProjectGridView_CapacityType.Name = "ProjectGridView_CapacityType";
            this.ProjectGridView_CapacityType.ReadOnly = true;
            // 
            // ProjectGridView_SamplingAmount
            // 
            dataGridViewCellStyle7.BackColor = Color.WhiteSmoke;
            this.ProjectGridView_SamplingAmount.DefaultCellStyle = dataGridViewCellStyle7;
            this.ProjectGridView_SamplingAmount.FillWeight = 66.63159F;
            this.ProjectGridView_SamplingAmount.HeaderText = "样本数";
            this.ProjectGridView_SamplingAmount.Name = "ProjectGridView_SamplingAmount";
            this.ProjectGridView_SamplingAmount.ReadOnly = true;
            // 
            // ProjectGridView_CheckAmount
            // 
            dataGridViewCellStyle8.BackColor = Color.WhiteSmoke;
            this.ProjectGridView_CheckAmount.DefaultCellStyle = dataGridViewCellStyle8;
            this.ProjectGridView_CheckAmount.FillWeight = 66.63159F;
            this.ProjectGridView_CheckAmount.HeaderText = "抽样数";
            this.ProjectGridView_CheckAmount.Name = "ProjectGridView_CheckAmount";
            this.ProjectGridView_CheckAmount.ReadOnly = true;
            // 
            // ProjectGridView_Random
            // 
            dataGridViewCellStyle9.BackColor = Color.WhiteSmoke;
            this.ProjectGridView_Random.DefaultCellStyle = dataGridViewCellStyle9;
            this.ProjectGridView_Random.FillWeight = 66.63159F;
            this.ProjectGridView_Random.HeaderText = "随机数";
            this.ProjectGridView_Random.Name = "ProjectGridView_Random";
            this.ProjectGridView_Random.ReadOnly = true;
            // 
            // ProjectBottomPanel
            // 
            this.ProjectBottomPanel.Controls.Add(this.addCommonProjectLinkLabel);
            this.ProjectBottomPanel.Controls.Add(this.addPrimaryProjectLinkLabel);
            this.ProjectBottomPanel.Controls.Add(this.GetProjectNumberFromSelectColumnLinkLabel);
            this.ProjectBottomPanel.Controls.Add(this.label7);
            this.ProjectBottomPanel.Dock = DockStyle.Top;
            this.ProjectBottomPanel.Location = new Point(0, 0);
            this.ProjectBottomPanel.Name = "ProjectBottomPanel";
            this.ProjectBottomPanel.Size = new Size(664, 26);
            this.ProjectBottomPanel.TabIndex = 7;
            // 
            // addCommonProjectLinkLabel
            // 
            this.addCommonProjectLinkLabel.AutoSize = true;
            this.addCommonProjectLinkLabel.LinkColor = Color.DodgerBlue;
            this.addCommonProjectLinkLabel.Location = new Point(169, 8);
            this.addCommonProjectLinkLabel.Name = "addCommonProjectLinkLabel";
            this.addCommonProjectLinkLabel.Size = new Size(77, 12);
            this.addCommonProjectLinkLabel.TabIndex = 91;
            this.addCommonProjectLinkLabel.TabStop = true;
            this.addCommonProjectLinkLabel.Text = "添加一般项目";
            this.addCommonProjectLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.addCommonProjectLinkLabel_LinkClicked);
            // 
            // addPrimaryProjectLinkLabel
            // 
            this.addPrimaryProjectLinkLabel.AutoSize = true;
            this.addPrimaryProjectLinkLabel.LinkColor = Color.DodgerBlue;
            this.addPrimaryProjectLinkLabel.Location = new Point(86, 8);
            this.addPrimaryProjectLinkLabel.Name = "addPrimaryProjectLinkLabel";
            this.addPrimaryProjectLinkLabel.Size = new Size(77, 12);
            this.addPrimaryProjectLinkLabel.TabIndex = 90;
            this.addPrimaryProjectLinkLabel.TabStop = true;
            this.addPrimaryProjectLinkLabel.Text = "添加主控项目";
            this.addPrimaryProjectLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.addPrimaryProjectLinkLabel_LinkClicked);
            // 
            // GetProjectNumberFromSelectColumnLinkLabel
            // 
            this.GetProjectNumberFromSelectColumnLinkLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.GetProjectNumberFromSelectColumnLinkLabel.AutoSize = true;
            this.GetProjectNumberFromSelectColumnLinkLabel.LinkColor = Color.DodgerBlue;
            this.GetProjectNumberFromSelectColumnLinkLabel.Location = new Point(568, 8);
            this.GetProjectNumberFromSelectColumnLinkLabel.Name = "GetProjectNumberFromSelectColumnLinkLabel";
            this.GetProjectNumberFromSelectColumnLinkLabel.Size = new Size(89, 12);
            this.GetProjectNumberFromSelectColumnLinkLabel.TabIndex = 88;
            this.GetProjectNumberFromSelectColumnLinkLabel.TabStop = true;
            this.GetProjectNumberFromSelectColumnLinkLabel.Text = "选中列提取编号";
            this.GetProjectNumberFromSelectColumnLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.GetProjectNumberFromSelectColumnLinkLabel_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new Point(0, 8);
            this.label7.Name = "label7";
            this.label7.Size = new Size(83, 12);
            this.label7.TabIndex = 89;
            this.label7.Text = "验收项目设置";
            // 
            // TypePanel
            // 
            this.TypePanel.Controls.Add(this.panel2);
            this.TypePanel.Controls.Add(this.panel1);
            this.TypePanel.Dock = DockStyle.Left;
            this.TypePanel.Location = new Point(5, 0);
            this.TypePanel.Margin = new Padding(0);
            this.TypePanel.Name = "TypePanel";
            this.TypePanel.Padding = new Padding(0, 0, 5, 0);
            this.TypePanel.Size = new Size(180, 419);
            this.TypePanel.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CapacityTypeGridView);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(175, 393);
            this.panel2.TabIndex = 3;
            // 
            // CapacityTypeGridView
            // 
            this.CapacityTypeGridView.AllowUserToAddRows = false;
            this.CapacityTypeGridView.AllowUserToDeleteRows = false;
            this.CapacityTypeGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.CapacityTypeGridView.BorderStyle = BorderStyle.None;
            this.CapacityTypeGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = SystemColors.Control;
            dataGridViewCellStyle10.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            this.CapacityTypeGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.CapacityTypeGridView.ColumnHeadersHeight = 24;
            this.CapacityTypeGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.CapacityTypeGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.CapacityTypeGridView_RowIndex,
            this.CapacityTypeGridView_Name,
            this.CapacityTypeGridView_Unit});
            this.CapacityTypeGridView.Dock = DockStyle.Fill;
            this.CapacityTypeGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.CapacityTypeGridView.EnableHeadersVisualStyles = false;
            this.CapacityTypeGridView.Location = new Point(0, 0);
            this.CapacityTypeGridView.Name = "CapacityTypeGridView";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = SystemColors.Control;
            dataGridViewCellStyle11.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
            this.CapacityTypeGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.CapacityTypeGridView.RowHeadersWidth = 21;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.CapacityTypeGridView.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.CapacityTypeGridView.RowTemplate.Height = 24;
            this.CapacityTypeGridView.RowTemplate.Resizable = DataGridViewTriState.False;
            this.CapacityTypeGridView.Size = new Size(175, 393);
            this.CapacityTypeGridView.TabIndex = 1;
            this.CapacityTypeGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.CapacityTypeGridView_CellFormatting);
            this.CapacityTypeGridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.CapacityTypeGridView_CellValidating);
            this.CapacityTypeGridView.KeyDown += new KeyEventHandler(this.CapacityTypeGridView_KeyDown);
            // 
            // CapacityTypeGridView_RowIndex
            // 
            this.CapacityTypeGridView_RowIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CapacityTypeGridView_RowIndex.HeaderText = "序号";
            this.CapacityTypeGridView_RowIndex.Name = "CapacityTypeGridView_RowIndex";
            this.CapacityTypeGridView_RowIndex.ReadOnly = true;
            this.CapacityTypeGridView_RowIndex.Width = 35;
            // 
            // CapacityTypeGridView_Name
            // 
            this.CapacityTypeGridView_Name.DataPropertyName = "Name";
            this.CapacityTypeGridView_Name.HeaderText = "名称";
            this.CapacityTypeGridView_Name.Name = "CapacityTypeGridView_Name";
            // 
            // CapacityTypeGridView_Unit
            // 
            this.CapacityTypeGridView_Unit.DataPropertyName = "Unit";
            this.CapacityTypeGridView_Unit.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.CapacityTypeGridView_Unit.HeaderText = "单位";
            this.CapacityTypeGridView_Unit.Name = "CapacityTypeGridView_Unit";
            this.CapacityTypeGridView_Unit.Resizable = DataGridViewTriState.True;
            this.CapacityTypeGridView_Unit.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AddCapacityTypeLinkLabel);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(175, 26);
            this.panel1.TabIndex = 2;
            // 
            // AddCapacityTypeLinkLabel
            // 
            this.AddCapacityTypeLinkLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.AddCapacityTypeLinkLabel.AutoSize = true;
            this.AddCapacityTypeLinkLabel.LinkColor = Color.DodgerBlue;
            this.AddCapacityTypeLinkLabel.Location = new Point(93, 7);
            this.AddCapacityTypeLinkLabel.Name = "AddCapacityTypeLinkLabel";
            this.AddCapacityTypeLinkLabel.Size = new Size(29, 12);
            this.AddCapacityTypeLinkLabel.TabIndex = 13;
            this.AddCapacityTypeLinkLabel.TabStop = true;
            this.AddCapacityTypeLinkLabel.Text = "添加";
            this.AddCapacityTypeLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.AddCapacityTypeLinkLabel_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new Point(0, 7);
            this.label9.Name = "label9";
            this.label9.Size = new Size(83, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "容量类型设置";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.dataGridViewComboBoxColumn1.HeaderText = "单位";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "㎡",
            "*",
            "樘",
            "个",
            "间",
            "件"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 70;
            // 
            // Menu_AddCapacityType
            // 
            this.Menu_AddCapacityType.Name = "Menu_AddCapacityType";
            this.Menu_AddCapacityType.Size = new Size(152, 22);
            this.Menu_AddCapacityType.Text = "追加容量类型";
            this.Menu_AddCapacityType.Click += new EventHandler(this.Menu_AddCapacityType_Click);
            // 
            // JianV3SettingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(854, 461);
            this.Controls.Add(this.DataPanel);
            this.Controls.Add(this.TopPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(870, 400);
            this.Name = "JianV3SettingForm";
            this.ShowIcon = false;
            this.Text = "检验批设置";
            this.FormClosing += new FormClosingEventHandler(this.JianV3SettingForm_FormClosing);
            this.Shown += new EventHandler(this.JianV3SettingForm_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.DataPanel.ResumeLayout(false);
            this.ProjectPanel.ResumeLayout(false);
            this.ProjectListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).EndInit();
            this.ProjectBottomPanel.ResumeLayout(false);
            this.ProjectBottomPanel.PerformLayout();
            this.TypePanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CapacityTypeGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
