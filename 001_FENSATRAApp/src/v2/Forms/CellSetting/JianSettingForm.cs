/*
 * Edits, for the current sheet of an AxCell spreadsheet, a capacity cell, five shared quantity
 * columns and a list of primary and general project rows, each with amount, random-range and
 * custom-text parameters. BindJianModel loads state through GetJianModel, which reads the model
 * stored in the cell and passes it to GetJianModelByVer2. That method combines it with the sheet's
 * cell variables into _jianModel, the grid's data source. Grid handlers, dialogs and link labels
 * change only _jianModel. Saving runs WriteJianInfo, which validates, clears the old variables,
 * links and colors through ClearJianInfo, then defines new ones and saves the stored model back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.Cell;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.Link;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    public class JianSettingForm : Form
    {
        /// <summary>
        /// Used only for sending commands: the b108 and b110 link commands during WriteJianInfo and
        /// the help-page command from OnHelpButtonClicked.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// The spreadsheet control every read and write goes through: selection, cell variables,
        /// merge lookups, background colors, cell text and the stored model.
        /// </summary>
        private AxCell _cell;
        /// <summary>
        /// In-memory editing state for the current sheet. Its Projects list is the grid's
        /// DataSource, so dialogs mutate these ProjectModel objects directly. BindJianModel
        /// replaces the whole object, which discards any edits not yet written by WriteJianInfo.
        /// </summary>
        private JianModel _jianModel;
        private System.Windows.Forms.Panel DataPanel;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button AddPrimaryProjectButton;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Button AddCommonProjectButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CapacityUnitComboBox;
        private System.Windows.Forms.TextBox CapacityPositionTextBox;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditNumber;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditCheckAmount;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditRandom;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditCustomText;
        private System.Windows.Forms.TextBox MinCheckAmountColumnTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox CheckAmountColumnTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox CheckResultColumnTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CheckRecordColumnTextBox;
        private System.Windows.Forms.LinkLabel SetCapacityLinkLabel;
        private System.Windows.Forms.LinkLabel SetMinCheckAmountColLinkLabel;
        private System.Windows.Forms.LinkLabel SetCheckAmountColLinkLabel;
        private System.Windows.Forms.LinkLabel SetCheckRecordColLinkLabel;
        private System.Windows.Forms.LinkLabel SetCheckResultColLinkLabel;
        private System.Windows.Forms.LinkLabel EditNumberLinkLabel;
        private System.Windows.Forms.LinkLabel EditCheckAmountLinkLabel;
        private System.Windows.Forms.LinkLabel EditRandomLinkLabel;
        private System.Windows.Forms.LinkLabel EditCustomTextLinkLabel;
        private System.Windows.Forms.TextBox DefaultCheckTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox DefaultNumberTextBox;
        private System.Windows.Forms.LinkLabel SetSamplingColLinkLabel;
        private System.Windows.Forms.Label SamplingColumnLabel;
        private System.Windows.Forms.TextBox SamplingColumnTextBox;
        private System.Windows.Forms.LinkLabel EditSamplingAmountLinkLabel;
        private System.Windows.Forms.ToolStripMenuItem Menu_EditSamplingAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_RowNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_SamplingAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_CheckAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Random;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_CustomText;
        private System.Windows.Forms.CheckBox EnableSamplingCheckBox;
        private System.Windows.Forms.ToolStripMenuItem Menu_Delete;
        private System.Windows.Forms.LinkLabel GetProjectNumberFromSelectColumnLinkLabel;
        private System.Windows.Forms.LinkLabel SelectAllLinkLabel;
        private System.Windows.Forms.LinkLabel ClearLinkLabel;
        private HelpProvider helpProvider1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the collaborators, builds the controls, then adjusts them. Data is not loaded
        /// here: loading waits for the Shown event, CellChange or CellSheetChange, so _jianModel
        /// stays null until then.
        /// </summary>
        public JianSettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            AxCell cell)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _cell = cell;

            // Must come before every control access below, because InitializeComponent creates all
            // the control fields; touching GridView1 or the link labels earlier would hit null
            // references.
            InitializeComponent();

            // Turns on the title-bar help button; clicks on it are routed to OnHelpButtonClicked,
            // which sends a help command instead of entering the default help mode.
            helpProvider1.SetShowHelp(this, true);
            this.HelpButton = true;

            // Keeps the grid to the eight designer columns; without this, binding a
            // List<ProjectModel> would add a column for every public ProjectModel property.
            GridView1.AutoGenerateColumns = false;
            // All five edit link labels start disabled. GridView1_SelectionChanged enables each
            // one only while the selection contains a cell of its column.
            EditNumberLinkLabel.Enabled = false;
            EditRandomLinkLabel.Enabled = false;
            EditSamplingAmountLinkLabel.Enabled = false;
            EditCheckAmountLinkLabel.Enabled = false;
            EditCustomTextLinkLabel.Enabled = false;

            // Each character of the literal becomes one separate combo item, because the string is
            // split with ToCharArray and every char is turned into its own string. The user can
            // still type free text, and CapacityUnitComboBox_TextChanged copies it into
            // _jianModel.
            CapacityUnitComboBox.DataSource = ("㎡\uE02A樘个间件".ToCharArray())
                .Mapping2(m => m.ToString());
        }

        private bool SplitRandomString(string random, out double v1, out double v2, out double v3, out double v4)
        {
            string[] arr = (random ?? string.Empty).Split(";".ToCharArray());
            if (arr?.Length == 4)
            {
                if (double.TryParse(arr[0], out v1)
                    && double.TryParse(arr[1], out v2)
                    && double.TryParse(arr[2], out v3)
                    && double.TryParse(arr[3], out v4))
                {
                    return true;
                }
            }

            v1 = v2 = v3 = v4 = 0;
            return false;
        }

        /// <summary>
        /// Builds the random column's display text for GridView1_CellFormatting. All four values
        /// must be present or the result is empty, so a partly set range shows nothing. Example: 1,
        /// 5, 0, 10 gives "1;5;0;10".
        /// </summary>
        private string ComposeRandomString(double? v1, double? v2, double? v3, double? v4)
        {
            if (v1 != null && v2 != null && v3 != null && v4 != null)
            {
                return string.Format("{0};{1};{2};{3}", v1, v2, v3, v4);
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns the stored model plus the sheet's cell variables into the form's editable
        /// JianModel. Project names and types come from variables on the given sheet. Per-project
        /// parameters come from data.ProjectSettings, matched by variable name. The five shared
        /// columns come from the positions of per-project column variables. A project whose
        /// variable has no position or no stored setting is dropped.
        /// </summary>
        private JianModel GetJianModelByVer2(AxCell cell, int sheet, WELMEREL.Cell.Jian.JianModel data)
        {
            // The capacity cell is found by its variable name alone; a null result leaves
            // CapacityPosition null, which BindJianModel shows as an empty box and WriteJianInfo
            // rejects.
            var capacityPosition = cell.GetCellPositionByCellVar("检验批容量[]");
            var capacityUnit = data.CapacityUnit;

            var projects = new List<ProjectModel>();

            int? samplingColumn = null;
            int? minCheckAmountColumn = null;
            int? checkAmountColumn = null;
            int? checkRecordColumn = null;
            int? checkResultColumn = null;

            //获取内部变量
            var varInfos = cell.GetVarInfos();
            //===============1 获取项目名称及类型
            var nameAndTypes = new Dictionary<string, bool>();
            // Step 1 collects each distinct project name with its type. Only ClientData variables
            // on this sheet whose bracketed item is one of the two project labels count. Example:
            // a variable "Beam[主控项目]" gives name "Beam", item "主控项目", so the entry is Beam → true.
            foreach (VarInfo varInfo in varInfos)
            {
                if (varInfo.Type != VarType.ClientData)
                    continue;
                var valPosition = cell.GetCellPositionByCellVar(varInfo.Name);
                // Variables on other sheets are skipped, so the grid only ever lists projects of
                // the sheet passed in.
                if (valPosition?.Sheet != sheet)
                    continue;

                // Names that TrySplitVarName cannot split, or that have an empty part before the
                // brackets, are ignored.
                if (!NyCellUtils.TrySplitVarName(varInfo.Name, out var name, out var item))
                    continue;
                if (string.IsNullOrEmpty(name))
                    continue;
                // The first variable seen for a name decides its type; a second variable with the
                // same name under the other label is ignored.
                if (nameAndTypes.ContainsKey(name))
                    continue;
                // Any other item text leaves the name out of the dictionary entirely, so column
                // variables such as "样本容量[Beam]" never become projects here.
                if (item == "主控项目")
                {
                    nameAndTypes.Add(name, true);
                }
                else if (item == "一般项目")
                {
                    nameAndTypes.Add(name, false);
                }
            }
            //===========2============================
            foreach (KeyValuePair<String, bool> kv in nameAndTypes)
            {
                var name = kv.Key;
                var isPrimary = kv.Value;
                // Rebuilds the full variable name from name and type; it must match the VarName
                // that WriteJianInfo stores in ProjectSettings, or the lookup below finds nothing.
                var projectVarName = string.Format("{0}[{1}]", name, isPrimary ? "主控项目" : "一般项目");
                var position = cell.GetCellPositionByCellVar(projectVarName);
                if (position == null)
                    continue;

                // Without a stored setting the project is skipped even though its cell variable
                // exists, so settings and variables must be kept in step by WriteJianInfo.
                var projectSetting = data.ProjectSettings?.Find(m => m.VarName == projectVarName);
                if (projectSetting == null)
                    continue;

                // IsPrimary and Name are taken from the stored setting, not from the variable.
                // Both amount parameters are always created non-null, so editors and formatting
                // can fill them without null checks on the parameter object itself.
                var project = new ProjectModel()
                {
                    IsPrimary = projectSetting.IsPrimary,
                    Name = projectSetting.Name,
                    Number = projectSetting.Number,
                    Position = position,
                    RandomStartValue = projectSetting.RandomParameter?.StartValue,
                    RandomEndValue = projectSetting.RandomParameter?.EndValue,
                    RandomMinValue = projectSetting.RandomParameter?.MinValue,
                    RandomMaxValue = projectSetting.RandomParameter?.MaxValue,
                    NoPassCustomTexts = projectSetting.CheckTextParameter?.NoPassTexts?.ToArray(),
                    PassCustomTexts = projectSetting.CheckTextParameter?.PassTexts?.ToArray(),
                    CheckAmountParameter = new AmountParameter(),
                    SamplingAmountParameter = new AmountParameter()
                };
                // Maps the stored type onto the form's flags. Full sets IsCheckFull, Number sets
                // CheckNumber, AmountCommon sets CheckMultiple and MinCheckNumber. Any other type
                // leaves every field null, which displays as an empty cell.
                if (projectSetting.CheckAmountParameter != null)
                {
                    switch (projectSetting.CheckAmountParameter.Type)
                    {
                        case AmountParameterType.Full:
                            {
                                project.CheckAmountParameter.IsCheckFull = true;
                                break;
                            }
                        case AmountParameterType.Number:
                            {
                                project.CheckAmountParameter.CheckNumber = projectSetting.CheckAmountParameter.Amount;
                                break;
                            }
                        case AmountParameterType.AmountCommon:
                            {
                                project.CheckAmountParameter.CheckMultiple =
                                    projectSetting.CheckAmountParameter.Multiple;
                                project.CheckAmountParameter.MinCheckNumber =
                                    projectSetting.CheckAmountParameter.MinAmount;
                                break;
                            }
                        default:
                            break;
                    }
                }

                // Same mapping as the check amount above, applied to the sampling amount.
                if (projectSetting.SamplingAmountParameter != null)
                {
                    switch (projectSetting.SamplingAmountParameter.Type)
                    {
                        case AmountParameterType.Full:
                            {
                                project.SamplingAmountParameter.IsCheckFull = true;
                                break;
                            }
                        case AmountParameterType.Number:
                            {
                                project.SamplingAmountParameter.CheckNumber = projectSetting.SamplingAmountParameter.Amount;
                                break;
                            }
                        case AmountParameterType.AmountCommon:
                            {
                                project.SamplingAmountParameter.CheckMultiple =
                                    projectSetting.SamplingAmountParameter.Multiple;
                                project.SamplingAmountParameter.MinCheckNumber =
                                    projectSetting.SamplingAmountParameter.MinAmount;
                                break;
                            }
                        default:
                            break;
                    }
                }

                // The five shared columns are filled from the first project that has each column
                // variable. Once all five are known, this search is skipped for the remaining
                // projects.
                if (samplingColumn == null ||
                    minCheckAmountColumn == null ||
                    checkAmountColumn == null ||
                    checkRecordColumn == null ||
                    checkResultColumn == null)
                {
                    //尝试获取列信息
                    foreach (VarInfo varInfo in varInfos)
                    {
                        if (varInfo.Type != VarType.ClientData)
                            continue;
                        if (!NyCellUtils.TrySplitVarName(varInfo.Name, out var varName, out var name4Item))
                            continue;
                        if (string.IsNullOrEmpty(varName))
                            continue;
                        // Column variables carry the project name in brackets, such as
                        // "检查记录[Beam]", so name4Item is compared with the project name and varName
                        // names the column.
                        if (name4Item != name)
                            continue;
                        var valPosition = cell.GetCellPositionByCellVar(varInfo.Name);
                        if (valPosition == null)
                            continue;
                        // The null checks make the first position found win; a later project whose
                        // variable sits in a different column does not change the result.
                        if (varName == "样本容量" && samplingColumn == null)
                        {
                            samplingColumn = valPosition.Col;
                        }
                        else if (varName == "最小抽样数量" && minCheckAmountColumn == null)
                        {
                            minCheckAmountColumn = valPosition.Col;
                        }
                        else if (varName == "实际抽样数量" && checkAmountColumn == null)
                        {
                            checkAmountColumn = valPosition.Col;
                        }
                        else if (varName == "检查记录" && checkRecordColumn == null)
                        {
                            checkRecordColumn = valPosition.Col;
                        }
                        else if (varName == "检查结果" && checkResultColumn == null)
                        {
                            checkResultColumn = valPosition.Col;
                        }
                        // Stops scanning variables as soon as all five columns are known.
                        if (samplingColumn != null &&
                            minCheckAmountColumn != null &&
                            checkAmountColumn != null &&
                            checkRecordColumn != null &&
                            checkResultColumn != null)
                        {
                            break;
                        }
                    }
                }

                projects.Add(project);
            }


            // Missing columns stay null here; BindJianModel shows them as empty boxes and
            // WriteJianInfo refuses to save until they are set.
            var result = new JianModel()
            {
                CapacityPosition = capacityPosition,
                CapacityUnit = capacityUnit,
                Projects = projects,
                Sheet = sheet,
                SamplingColumn = samplingColumn,
                MinCheckAmountColumn = minCheckAmountColumn,
                CheckAmountColumn = checkAmountColumn,
                CheckRecordColumn = checkRecordColumn,
                CheckResultColumn = checkResultColumn
            };
            return result;
        }

        /// <summary>
        /// Picks the source of stored data. A sheet that IsJian accepts is read directly when IsV2,
        /// otherwise converted from the older format by GetJianDataFromV1. A non-Jian sheet gets an
        /// empty model. Every path then goes through GetJianModelByVer2, so callers always receive
        /// the form's own JianModel.
        /// </summary>
        private JianModel GetJianModel(AxCell cell, int sheet)
        {
            WELMEREL.Cell.Jian.JianModel data;
            if (WELMEREL.Cell.Jian.JianModel.IsJian(cell))
            {
                if (WELMEREL.Cell.Jian.JianModel.IsV2(cell))
                {
                    data = WELMEREL.Cell.Jian.JianModel.GetJianModel(cell);
                }
                else
                {
                    data = WELMEREL.Cell.Ver1.JianUtils.GetJianDataFromV1(cell);
                }
            }
            else
            {
                // With an empty stored model, ProjectSettings is null and no projects survive the
                // settings lookup, so the result has no projects.
                data = new WELMEREL.Cell.Jian.JianModel();
            }
            return GetJianModelByVer2(cell, sheet, data);
        }

        /// <summary>
        /// Undoes a previous save on this sheet. For the capacity cell, and for each project cell
        /// plus its cell in each known column, it deletes the link, deletes the variable and
        /// restores the default background. Positions come from the cell itself, not from
        /// _jianModel, so exactly what was last written is cleared.
        /// </summary>
        private void ClearJianInfo(AxCell cell, int sheet)
        {
            // Reads the current stored state, so this must run before WriteJianInfo defines
            // anything new; afterwards the new definitions would be what gets cleared.
            var jian = GetJianModel(cell, sheet);
            if (jian.CapacityPosition != null)
            {
                //清除链接
                LinkUtils.DeleteCellLinkModel(cell, jian.CapacityPosition);
                //清除变量
                cell.DeleteCellVar(jian.CapacityPosition);
                //颜色
                cell.SetBackgroundColor(jian.CapacityPosition, CellColors.DefaultBackgroundColor);
            }

            if (jian.Projects != null)
            {
                foreach (ProjectModel project in jian.Projects)
                {
                    // Column cells are resolved through GetMergeRangePostion with the project's
                    // sheet and row, the same lookup WriteJianInfo uses, so clearing reaches the
                    // positions that were defined. A null column means nothing was defined there
                    // and nothing is cleared.
                    if (jian.SamplingColumn != null)
                    {
                        var cellPosition = cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jian.SamplingColumn.Value
                        });
                        //清除链接
                        LinkUtils.DeleteCellLinkModel(cell, cellPosition);
                        //清除变量
                        cell.DeleteCellVar(cellPosition);
                        //颜色
                        cell.SetBackgroundColor(cellPosition, CellColors.DefaultBackgroundColor);
                    }

                    if (jian.MinCheckAmountColumn != null)
                    {
                        var cellPosition = cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jian.MinCheckAmountColumn.Value
                        });
                        //清除链接
                        LinkUtils.DeleteCellLinkModel(cell, cellPosition);
                        //清除变量
                        cell.DeleteCellVar(cellPosition);
                        //颜色
                        cell.SetBackgroundColor(cellPosition, CellColors.DefaultBackgroundColor);
                    }
                    if (jian.CheckAmountColumn != null)
                    {
                        var cellPosition = cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jian.CheckAmountColumn.Value
                        });
                        //清除链接
                        LinkUtils.DeleteCellLinkModel(cell, cellPosition);
                        //清除变量
                        cell.DeleteCellVar(cellPosition);
                        //颜色
                        cell.SetBackgroundColor(cellPosition, CellColors.DefaultBackgroundColor);
                    }
                    if (jian.CheckRecordColumn != null)
                    {
                        var cellPosition = cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jian.CheckRecordColumn.Value
                        });
                        //清除链接
                        LinkUtils.DeleteCellLinkModel(cell, cellPosition);
                        //清除变量
                        cell.DeleteCellVar(cellPosition);
                        //颜色
                        cell.SetBackgroundColor(cellPosition, CellColors.DefaultBackgroundColor);
                    }
                    if (jian.CheckResultColumn != null)
                    {
                        var cellPosition = cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jian.CheckResultColumn.Value
                        });
                        //清除链接
                        LinkUtils.DeleteCellLinkModel(cell, cellPosition);
                        //清除变量
                        cell.DeleteCellVar(cellPosition);
                        //颜色
                        cell.SetBackgroundColor(cellPosition, CellColors.DefaultBackgroundColor);
                    }
                    //清除链接
                    LinkUtils.DeleteCellLinkModel(cell, project.Position);
                    //清除变量
                    cell.DeleteCellVar(project.Position);
                    //颜色
                    cell.SetBackgroundColor(project.Position, CellColors.DefaultBackgroundColor);
                }
            }
        }

        /// <summary>
        /// Validates, clears and rewrites the sheet's definitions, then persists the stored model.
        /// Returns false with a message box on the first missing setting. The order is capacity,
        /// sampling column (only while EnableSamplingCheckBox is checked), minimum, actual, record,
        /// then result column. Returns true once SaveJianModel has run.
        /// </summary>
        private bool WriteJianInfo(AxCell cell, JianModel jianModel)
        {
            if (jianModel == null)
                return false;
            if (jianModel.CapacityPosition == null)
            {
                MessageBox.Show(this, "请先获取容量坐标");
                return false;
            }
            // The sampling column is optional: when sampling is disabled a null column passes, and
            // no sampling variables are defined later.
            if (!jianModel.SamplingColumn.HasValue)
            {
                if (this.EnableSamplingCheckBox.Checked)
                {
                    MessageBox.Show(this, "请先获取样本列");
                    return false;
                }
            }
            if (!jianModel.MinCheckAmountColumn.HasValue)
            {
                MessageBox.Show(this, "请先获取最小列");
                return false;
            }
            if (!jianModel.CheckAmountColumn.HasValue)
            {
                MessageBox.Show(this, "请先获取实际列");
                return false;
            }
            if (!jianModel.CheckRecordColumn.HasValue)
            {
                MessageBox.Show(this, "请先获取记录列");
                return false;
            }
            if (!jianModel.CheckResultColumn.HasValue)
            {
                MessageBox.Show(this, "请先获取结果列");
                return false;
            }
            //清除记录
            ClearJianInfo(cell, jianModel.Sheet);
            //定义变量
            //容量
            cell.DefineCellVar("检验批容量[]", jianModel.CapacityPosition);
            //背景颜色
            cell.SetBackgroundColor(jianModel.CapacityPosition, CellColors.JianCapacityBackgroundColor);
            // The stored model is reloaded rather than rebuilt, so settings for projects removed
            // from the grid remain in ProjectSettings. The loop below only updates or appends
            // entries.
            var jian = WELMEREL.Cell.Jian.JianModel.GetJianModel(cell) ?? new WELMEREL.Cell.Jian.JianModel();
            if (jian.ProjectSettings == null)
            {
                jian.ProjectSettings = new List<ProjectSettingModel>();
            }

            jian.CapacityUnit = jianModel.CapacityUnit;

            if (jianModel.Projects != null)
            {
                foreach (ProjectModel project in jianModel.Projects)
                {
                    // Same name format GetJianModelByVer2 builds, which lets the saved setting be
                    // found again on the next load.
                    var projectVarName = string.Format("{0}[{1}]", project.Name, project.IsPrimary ? "主控项目" : "一般项目");
                    //背景颜色
                    cell.SetBackgroundColor(project.Position, CellColors.JianProjectBackgroundColor);
                    //定义变量
                    cell.DefineCellVar(projectVarName, project.Position);

                    //定义列
                    var setting = jian.ProjectSettings?.Find(m => m.VarName == projectVarName);
                    // A project without a stored setting gets a new entry keyed by its variable
                    // name.
                    if (setting == null)
                    {
                        setting = new ProjectSettingModel() { VarName = projectVarName };
                        if (jian.ProjectSettings == null)
                        {
                            jian.ProjectSettings = new List<ProjectSettingModel>();
                        }

                        jian.ProjectSettings.Add(setting);
                    }

                    // Name, type and number are overwritten from the grid every time, even when
                    // the setting already existed.
                    setting.Name = project.Name;
                    setting.IsPrimary = project.IsPrimary;
                    setting.Number = project.Number;
                    //定义列
                    if (project.RandomEndValue != null
                        && project.RandomStartValue != null
                        && project.RandomMinValue != null
                        && project.RandomMaxValue != null)
                    {
                        // Bounds are ordered so start ≤ end and min ≤ max whatever order was
                        // typed. Example: start 8, end 3, min 10, max 2 is stored as start 3, end
                        // 8, min 2, max 10.
                        setting.RandomParameter = new RandomParameter()
                        {
                            StartValue = Math.Min(project.RandomStartValue.Value, project.RandomEndValue.Value),
                            EndValue = Math.Max(project.RandomStartValue.Value, project.RandomEndValue.Value),
                            MinValue = Math.Min(project.RandomMinValue.Value, project.RandomMaxValue.Value),
                            MaxValue = Math.Max(project.RandomMinValue.Value, project.RandomMaxValue.Value),
                        };
                    }
                    else
                    {
                        // A partly filled range is not kept: any missing value removes the whole
                        // random parameter.
                        setting.RandomParameter = null;
                    }
                    // The check-text object is reused if present; both lists are then replaced,
                    // with a null array stored as an empty list.
                    if (setting.CheckTextParameter == null)
                    {
                        setting.CheckTextParameter = new CheckTextParameter();
                    }

                    setting.CheckTextParameter.PassTexts = new List<string>(project.PassCustomTexts ?? new string[] { });
                    setting.CheckTextParameter.NoPassTexts = new List<string>(project.NoPassCustomTexts ?? new string[] { });
                    // A null SamplingAmountParameter leaves the stored value untouched. A non-null
                    // one is converted with Full first, then a fixed number, then multiple with
                    // minimum. With none of these set, null is stored.
                    if (project.SamplingAmountParameter != null)
                    {
                        WELMEREL.Cell.Jian.AmountParameter samplingAmountParameter;
                        // The == true test treats null like false, so a cleared parameter falls
                        // through to the number and multiple checks.
                        if (project.SamplingAmountParameter.IsCheckFull == true)
                        {
                            samplingAmountParameter = new WELMEREL.Cell.Jian.AmountParameter()
                            {
                                Type = AmountParameterType.Full,
                            };
                        }
                        else
                        {
                            if (project.SamplingAmountParameter.CheckNumber != null)
                            {
                                samplingAmountParameter = new WELMEREL.Cell.Jian.AmountParameter()
                                {
                                    Type = AmountParameterType.Number,
                                    Amount = project.SamplingAmountParameter.CheckNumber.Value
                                };
                            }
                            else if (project.SamplingAmountParameter.CheckMultiple != null)
                            {
                                // MinAmount is copied as is and may be null, while Multiple must
                                // be present to choose this type. Example: CheckMultiple 0.1 with
                                // MinCheckNumber 5 gives AmountCommon, Multiple 0.1, MinAmount 5.
                                samplingAmountParameter = new WELMEREL.Cell.Jian.AmountParameter()
                                {
                                    Type = AmountParameterType.AmountCommon,
                                    Multiple = project.SamplingAmountParameter.CheckMultiple.Value,
                                    MinAmount = project.SamplingAmountParameter.MinCheckNumber
                                };
                            }
                            else
                            {
                                samplingAmountParameter = null;
                            }
                        }
                        setting.SamplingAmountParameter = samplingAmountParameter;
                    }
                    // Same conversion and priority as the sampling amount above, stored as
                    // CheckAmountParameter.
                    if (project.CheckAmountParameter != null)
                    {
                        WELMEREL.Cell.Jian.AmountParameter checkAmountParameter;
                        if (project.CheckAmountParameter.IsCheckFull == true)
                        {
                            checkAmountParameter = new WELMEREL.Cell.Jian.AmountParameter()
                            {
                                Type = AmountParameterType.Full,
                            };
                        }
                        else
                        {
                            if (project.CheckAmountParameter.CheckNumber != null)
                            {
                                checkAmountParameter = new WELMEREL.Cell.Jian.AmountParameter()
                                {
                                    Type = AmountParameterType.Number,
                                    Amount = project.CheckAmountParameter.CheckNumber.Value
                                };
                            }
                            else if (project.CheckAmountParameter.CheckMultiple != null)
                            {
                                checkAmountParameter = new WELMEREL.Cell.Jian.AmountParameter()
                                {
                                    Type = AmountParameterType.AmountCommon,
                                    Multiple = project.CheckAmountParameter.CheckMultiple.Value,
                                    MinAmount = project.CheckAmountParameter.MinCheckNumber
                                };
                            }
                            else
                            {
                                checkAmountParameter = null;
                            }
                        }
                        setting.CheckAmountParameter = checkAmountParameter;
                    }
                    //定义变量
                    var samplingPosition = jianModel.SamplingColumn != null
                        ? cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jianModel.SamplingColumn.Value
                        })
                        : null;
                    // Each column cell is found in the project's row on the project's sheet; a
                    // null column gives a null position, and the matching variable is then not
                    // defined.
                    var minCheckAmountPosition = jianModel.MinCheckAmountColumn != null
                        ? cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jianModel.MinCheckAmountColumn.Value
                        })
                        : null;
                    var checkAmountPosition = jianModel.CheckAmountColumn != null
                        ? cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jianModel.CheckAmountColumn.Value
                        })
                        : null;
                    var checkRecordPosition = jianModel.CheckRecordColumn != null
                        ? cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jianModel.CheckRecordColumn.Value
                        })
                        : null;
                    var checkResultPosition = jianModel.CheckResultColumn != null
                        ? cell.GetMergeRangePostion(new CellPosition()
                        {
                            Sheet = project.Position.Sheet,
                            Row = project.Position.Row,
                            Col = jianModel.CheckResultColumn.Value
                        })
                        : null;
                    // Column variables are named "<column label>[<project name>]", the form
                    // GetJianModelByVer2 splits to recover the columns on the next load.
                    if (samplingPosition != null)
                    {
                        cell.DefineCellVar(string.Format("样本容量[{0}]", project.Name), samplingPosition);
                    }
                    if (minCheckAmountPosition != null)
                    {
                        cell.DefineCellVar(string.Format("最小抽样数量[{0}]", project.Name), minCheckAmountPosition);
                    }
                    if (checkAmountPosition != null)
                    {
                        cell.DefineCellVar(string.Format("实际抽样数量[{0}]", project.Name), checkAmountPosition);
                    }
                    if (checkRecordPosition != null)
                    {
                        cell.DefineCellVar(string.Format("检查记录[{0}]", project.Name), checkRecordPosition);
                    }
                    if (checkResultPosition != null)
                    {
                        cell.DefineCellVar(string.Format("检查结果[{0}]", project.Name), checkResultPosition);
                    }
                    //添加定义记录链接
                    if (setting.CheckAmountParameter == null
                        || setting.CheckAmountParameter.Type == AmountParameterType.Full)
                    {
                        // The record-cell link is sent only when the check amount is unset or
                        // Full. Projects with a fixed number or a multiple get no b108 link.
                        if (checkRecordPosition != null)
                        {
                            this._commandSender.Send(new SetLinkToCellCommand()
                            {
                                Cell = cell,
                                LinkNodeCode = "b108",
                                Position = checkRecordPosition
                            });
                        }
                    }
                    //添加定义结果链接
                    if (checkResultPosition != null)
                    {
                        // Every project with a result column gets the b110 link, whatever its
                        // amount settings.
                        this._commandSender.Send(new SetLinkToCellCommand()
                        {
                            Cell = cell,
                            LinkNodeCode = "b110",
                            Position = checkResultPosition
                        });
                    }
                }
            }
            // Persisting happens last, after every variable and link for all projects has been
            // written.
            WELMEREL.Cell.Jian.JianModel.SaveJianModel(cell, jian);
            return true;
        }

        private string GetPositionName(CellPosition cellPosition)
        {
            var str = cellPosition != null
                ? string.Format("{0}{1}", CellUtils.GetExcelColumnName(cellPosition.Col), cellPosition.Row)
                : "-";
            if (cellPosition != null)
            {
                if (cellPosition.Sheet > 0)
                {
                    str = string.Format("[第{0}页]", cellPosition.Sheet + 1) + str;
                }
            }

            return str;
        }
        /// <summary>
        /// Sorts the list in place and binds it. Because the list passed in is _jianModel.Projects,
        /// the model's own order changes too. An empty or null list unbinds the grid.
        /// </summary>
        private void BindProjects(List<ProjectModel> list)
        {
            if (list.HasLength())
            {
                // Order: primary projects first, then by row, then by column. Example: general at
                // row 3, primary at row 9 and primary at row 4 sort as primary row 4, primary row
                // 9, general row 3.
                list.Sort(delegate (ProjectModel x, ProjectModel y)
                {
                    if (x.IsPrimary == y.IsPrimary)
                    {
                        if (x.Position.Row == y.Position.Row)
                        {
                            return (x.Position.Col - y.Position.Col);
                        }
                        else
                        {
                            return (x.Position.Row - y.Position.Row);
                        }
                    }
                    else
                    {
                        if (x.IsPrimary == y.IsPrimary)
                        {
                            return 0;
                        }
                        else
                        {
                            return (x.IsPrimary ? -1 : 1);
                        }
                    }
                });
                // The plain List gives no change notifications, so callers set DataSource to null
                // before changing the list and bind again afterwards.
                GridView1.DataSource = list;
            }
            else
            {
                GridView1.DataSource = null;
            }

            GridView1.Refresh();
        }

        /// <summary>
        /// Reloads the current sheet from the cell and pushes every value into the controls and
        /// grid. Unsaved edits in the previous _jianModel are lost.
        /// </summary>
        private void BindJianModel()
        {
            var curSheet = _cell.GetCurSheet();
            _jianModel = GetJianModel(_cell, curSheet);

            if (_jianModel.CapacityPosition != null)
            {
                // Shows column letter plus row without the sheet number.
                this.CapacityPositionTextBox.Text =
                    string.Format("{0}{1}", CellUtils.GetExcelColumnName(_jianModel.CapacityPosition.Col),
                        _jianModel.CapacityPosition.Row);
            }
            else
            {
                this.CapacityPositionTextBox.Text = string.Empty;
            }

            // Setting Text raises CapacityUnitComboBox_TextChanged, which writes the same value
            // back into the freshly loaded _jianModel.
            this.CapacityUnitComboBox.Text = _jianModel.CapacityUnit;

            this.MinCheckAmountColumnTextBox.Text = _jianModel.MinCheckAmountColumn.HasValue
                ? _jianModel.MinCheckAmountColumn.Value.ToString()
                : string.Empty;

            this.CheckAmountColumnTextBox.Text = _jianModel.CheckAmountColumn.HasValue
                ? _jianModel.CheckAmountColumn.Value.ToString()
                : string.Empty;

            this.CheckRecordColumnTextBox.Text = _jianModel.CheckRecordColumn.HasValue
                ? _jianModel.CheckRecordColumn.Value.ToString()
                : string.Empty;

            this.CheckResultColumnTextBox.Text = _jianModel.CheckResultColumn.HasValue
                ? _jianModel.CheckResultColumn.Value.ToString()
                : string.Empty;

            this.SamplingColumnTextBox.Text = _jianModel.SamplingColumn.HasValue
                ? _jianModel.SamplingColumn.Value.ToString()
                : string.Empty;
            // Sampling is shown as enabled exactly when a sampling column was found. Unchecking
            // raises EnableSamplingCheckBox_CheckedChanged, which keeps the column null.
            this.EnableSamplingCheckBox.Checked = _jianModel.SamplingColumn.HasValue;
            BindProjects(_jianModel?.Projects);
        }

        /// <summary>
        /// Sets one number for every selected project. The selection is first narrowed to the
        /// number column of the first selected cell's row. The dialog is prefilled with the first
        /// remaining cell's value, and its result is written into each remaining cell.
        /// </summary>
        private void EditSelectedNumber()
        {
            var firstCell = GridView1.SelectedCells.GetFirstOrDefault();
            if (firstCell == null)
                return;
            //选中的项目
            var numberColIndex = firstCell.OwningRow.Cells[GridView_Number.Name].ColumnIndex;
            // Cells in other columns are deselected so the loop below writes only number cells;
            // without this, a typed number would land in name or read-only cells.
            foreach (DataGridViewCell dataGridViewCell in GridView1.SelectedCells)
            {
                if (numberColIndex != dataGridViewCell.ColumnIndex)
                {
                    dataGridViewCell.Selected = false;
                }
            }
            var name = GridView1.SelectedCells.GetFirstOrDefault()?.Value?.ToString();
            // The title gains a batch prefix when more than one cell stays selected.
            using (var dialog = new EditTextDialog(
                string.Format("{0}修改编号", this.GridView1.SelectedCells.Count > 1 ? "批量" : ""),
            "编号",
            name))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    var projectNumber = dialog.Content;
                    foreach (DataGridViewCell dataGridViewCell in GridView1.SelectedCells)
                    {
                        // Written through the cell's Value; the number column is bound to
                        // ProjectModel.Number.
                        dataGridViewCell.Value = projectNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the check amount for every selected project. The selection is narrowed to the
        /// check-amount column, the dialog is prefilled from the first project, and all four dialog
        /// values go onto each selected project.
        /// </summary>
        private void EditSelectedCheckAmount()
        {
            if (this.GridView1.SelectedCells.Count == 0)
                return;
            // The column index is read from the first selected cell's row; all rows share the same
            // columns, so any row would give the same index.
            var kindColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_CheckAmount.Name].ColumnIndex;
            foreach (DataGridViewCell dataGridViewCell in this.GridView1.SelectedCells)
            {
                if (kindColIndex != dataGridViewCell.ColumnIndex)
                {
                    dataGridViewCell.Selected = false;
                }
            }
            //选中的项目
            var firstCell = GridView1.SelectedCells.GetFirstOrDefault();
            if (firstCell == null)
                return;
            // The bound item is the ProjectModel itself, so the edits below change _jianModel
            // directly.
            var firstSelectProject = (ProjectModel)firstCell.OwningRow.DataBoundItem;
            using (var dialog = new JianPageCheckNumberEditDialog(
                firstSelectProject.CheckAmountParameter?.IsCheckFull,
                firstSelectProject.CheckAmountParameter?.CheckMultiple,
                firstSelectProject.CheckAmountParameter?.MinCheckNumber,
                firstSelectProject.CheckAmountParameter?.CheckNumber))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (DataGridViewCell dataGridViewCell in GridView1.SelectedCells)
                    {
                        var project = (ProjectModel)dataGridViewCell.OwningRow.DataBoundItem;
                        // The parameter object is created if missing, and all four fields are
                        // overwritten, so earlier modes are replaced rather than mixed.
                        if (project.CheckAmountParameter == null)
                        {
                            project.CheckAmountParameter = new AmountParameter();
                        }
                        project.CheckAmountParameter.IsCheckFull = dialog.IsCheckFull;
                        project.CheckAmountParameter.CheckMultiple = dialog.CheckMultiple;
                        project.CheckAmountParameter.MinCheckNumber = dialog.MinCheckNumber;
                        project.CheckAmountParameter.CheckNumber = dialog.CheckNumber;
                    }
                    // Refresh is needed because the amount column is not bound to a property;
                    // GridView1_CellFormatting rebuilds its text from the project on repaint.
                    this.GridView1.Refresh();
                }
            }
        }

        /// <summary>
        /// Same flow as EditSelectedCheckAmount, applied to the sampling-amount column and
        /// SamplingAmountParameter.
        /// </summary>
        private void EditSelectedSamplingAmount()
        {
            if (this.GridView1.SelectedCells.Count == 0)
                return;
            var kindColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_SamplingAmount.Name].ColumnIndex;
            foreach (DataGridViewCell dataGridViewCell in this.GridView1.SelectedCells)
            {
                if (kindColIndex != dataGridViewCell.ColumnIndex)
                {
                    dataGridViewCell.Selected = false;
                }
            }
            //选中的项目
            var firstCell = GridView1.SelectedCells.GetFirstOrDefault();
            if (firstCell == null)
                return;
            var firstSelectProject = (ProjectModel)firstCell.OwningRow.DataBoundItem;
            using (var dialog = new JianPageCheckNumberEditDialog(
                firstSelectProject.SamplingAmountParameter?.IsCheckFull,
                firstSelectProject.SamplingAmountParameter?.CheckMultiple,
                firstSelectProject.SamplingAmountParameter?.MinCheckNumber,
                firstSelectProject.SamplingAmountParameter?.CheckNumber))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (DataGridViewCell dataGridViewCell in GridView1.SelectedCells)
                    {
                        var project = (ProjectModel)dataGridViewCell.OwningRow.DataBoundItem;
                        if (project.SamplingAmountParameter == null)
                        {
                            project.SamplingAmountParameter = new AmountParameter();
                        }
                        project.SamplingAmountParameter.IsCheckFull = dialog.IsCheckFull;
                        project.SamplingAmountParameter.CheckMultiple = dialog.CheckMultiple;
                        project.SamplingAmountParameter.MinCheckNumber = dialog.MinCheckNumber;
                        project.SamplingAmountParameter.CheckNumber = dialog.CheckNumber;
                    }
                    this.GridView1.Refresh();
                }
            }
        }

        /// <summary>
        /// Same narrowing and prefill pattern for the random column; the dialog's four bounds are
        /// copied onto every selected project. Order is not checked here, because WriteJianInfo
        /// sorts them with Math.Min and Math.Max when saving.
        /// </summary>
        private void EditSelectedRandom()
        {
            if (this.GridView1.SelectedCells.Count == 0)
                return;
            var kindColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_Random.Name].ColumnIndex;
            foreach (DataGridViewCell dataGridViewCell in this.GridView1.SelectedCells)
            {
                if (kindColIndex != dataGridViewCell.ColumnIndex)
                {
                    dataGridViewCell.Selected = false;
                }
            }
            var firstCell = GridView1.SelectedCells.GetFirstOrDefault();
            if (firstCell == null)
                return;
            var firstSelectProject = (ProjectModel)firstCell.OwningRow.DataBoundItem;
            using (var dialog = new JianPageRandomEditDialog(
                firstSelectProject.RandomStartValue,
                firstSelectProject.RandomEndValue,
                firstSelectProject.RandomMinValue,
                firstSelectProject.RandomMaxValue))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (DataGridViewCell dataGridViewCell in GridView1.SelectedCells)
                    {
                        var project = (ProjectModel)dataGridViewCell.OwningRow.DataBoundItem;
                        project.RandomStartValue = dialog.StartValue;
                        project.RandomEndValue = dialog.EndValue;
                        project.RandomMinValue = dialog.MinValue;
                        project.RandomMaxValue = dialog.MaxValue;
                    }
                    this.GridView1.Refresh();
                }
            }
        }

        /// <summary>
        /// Same pattern for the custom-text column; the dialog's two text arrays replace both lists
        /// on every selected project.
        /// </summary>
        private void EditSelectedCustomText()
        {
            if (this.GridView1.SelectedCells.Count == 0)
                return;
            var kindColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_CustomText.Name].ColumnIndex;
            foreach (DataGridViewCell dataGridViewCell in this.GridView1.SelectedCells)
            {
                if (kindColIndex != dataGridViewCell.ColumnIndex)
                {
                    dataGridViewCell.Selected = false;
                }
            }
            var firstCell = GridView1.SelectedCells.GetFirstOrDefault();
            if (firstCell == null)
                return;
            var firstSelectProject = (ProjectModel)firstCell.OwningRow.DataBoundItem;
            using (var dialog = new JianPageCustomTextEditDialog(
                firstSelectProject.PassCustomTexts,
                firstSelectProject.NoPassCustomTexts))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (DataGridViewCell dataGridViewCell in GridView1.SelectedCells)
                    {
                        var project = (ProjectModel)dataGridViewCell.OwningRow.DataBoundItem;
                        project.PassCustomTexts = dialog.PassTexts;
                        project.NoPassCustomTexts = dialog.NoPassTexts;
                    }
                    this.GridView1.Refresh();
                }
            }
        }

        /// <summary>
        /// Clears values according to the column of each selected cell. Name and number become
        /// empty, random bounds and amount fields become null, and texts become null. A selected
        /// type or row-number cell marks its whole project for removal from _jianModel.
        /// </summary>
        private void ClearSelected()
        {
            if (GridView1.SelectedCells.Count == 0)
                return;

            // Column indexes are read once from the first selected cell's row and compared with
            // each cell's ColumnIndex.
            var nameColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_Name.Name].ColumnIndex;
            var numberColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_Number.Name].ColumnIndex;
            var randomColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_Random.Name].ColumnIndex;
            var samplingColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_SamplingAmount.Name].ColumnIndex;
            var checkAmountColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_CheckAmount.Name].ColumnIndex;
            var customTextColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_CustomText.Name].ColumnIndex;
            var rowNumberColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_RowNumber.Name].ColumnIndex;
            var varColIndex = this.GridView1.SelectedCells[0].OwningRow.Cells[GridView_Type.Name].ColumnIndex;
            var removes = new List<ProjectModel>();
            foreach (DataGridViewCell dataGridViewCell in this.GridView1.SelectedCells)
            {
                var project = ((ProjectModel)dataGridViewCell.OwningRow.DataBoundItem);
                if (dataGridViewCell.ColumnIndex == nameColIndex)
                {
                    project.Name = string.Empty;
                }
                else if (dataGridViewCell.ColumnIndex == numberColIndex)
                {
                    project.Number = string.Empty;
                }
                else if (dataGridViewCell.ColumnIndex == randomColIndex)
                {
                    project.RandomStartValue = null;
                    project.RandomEndValue = null;
                    project.RandomMinValue = null;
                    project.RandomMaxValue = null;
                }
                else if (dataGridViewCell.ColumnIndex == checkAmountColIndex)
                {
                    // A missing parameter object is left null; an existing one keeps its object
                    // but has every field nulled, which displays as empty and saves as a null
                    // parameter.
                    if (project.CheckAmountParameter != null)
                    {
                        project.CheckAmountParameter.IsCheckFull = null;
                        project.CheckAmountParameter.CheckMultiple = null;
                        project.CheckAmountParameter.MinCheckNumber = null;
                        project.CheckAmountParameter.CheckNumber = null;
                    }
                }
                else if (dataGridViewCell.ColumnIndex == samplingColIndex)
                {
                    if (project.SamplingAmountParameter != null)
                    {
                        project.SamplingAmountParameter.IsCheckFull = null;
                        project.SamplingAmountParameter.CheckMultiple = null;
                        project.SamplingAmountParameter.MinCheckNumber = null;
                        project.SamplingAmountParameter.CheckNumber = null;
                    }
                }
                else if (dataGridViewCell.ColumnIndex == customTextColIndex)
                {
                    project.NoPassCustomTexts = null;
                    project.PassCustomTexts = null;
                }
                else if (dataGridViewCell.ColumnIndex == varColIndex
                    || dataGridViewCell.ColumnIndex == rowNumberColIndex)
                {
                    // Each project is recorded once, even when both its type and row-number cells
                    // are selected.
                    if (!removes.Contains(project))
                    {
                        removes.Add(project);
                    }
                }

            }
            if (removes.HasLength())
            {
                // The grid is unbound before projects are removed from the list it displays, then
                // rebound by BindProjects.
                GridView1.DataSource = null;
                foreach (ProjectModel project in removes)
                {
                    _jianModel.Projects.Remove(project);
                }
                BindProjects(_jianModel?.Projects);
            }
            GridView1.Refresh();
        }

        /// <summary>
        /// Builds one entry per distinct row of the spreadsheet selection. The key is the
        /// merge-resolved position of the row's last selected column. The value is the text of the
        /// selected columns in that row, with merged duplicates skipped and newlines removed. A
        /// null selection gives an empty result.
        /// </summary>
        private Dictionary<CellPosition, string> GetSelectPostionAndName(AxCell cell)
        {
            var selectArea = cell.GetSelectedArea();
            List<CellPosition> vCellPositions = new List<CellPosition>();
            if (selectArea != null)
            {
                // Example: a selection of A3:C4 gives keys from C3 and C4. If C3:C4 is one merged
                // block and both rows resolve to the same position, only one key is kept.
                for (var iRow = selectArea.StartRow; iRow <= selectArea.EndRow; iRow++)
                {
                    var eCol = selectArea.EndCol;
                    var position = cell.GetMergeRangePostion(new CellPosition()
                    {
                        Col = eCol,
                        Row = iRow,
                        Sheet = selectArea.Sheet
                    });
                    if (!vCellPositions.Exists(m => m.Sheet == position.Sheet && m.Row == position.Row && m.Col == position.Col))
                    {
                        vCellPositions.Add(position);
                    }
                }
            }

            var result = new Dictionary<CellPosition, string>();
            foreach (CellPosition row in vCellPositions)
            {
                var vCrossCellPostions = new List<CellPosition>();
                // The name joins the text of every distinct position across the selected columns;
                // a merged block spanning A3:B3 is read once, not twice.
                for (var i = selectArea.StartCol; i <= selectArea.EndCol; i++)
                {
                    var position = cell.GetMergeRangePostion(new CellPosition()
                    {
                        Col = i,
                        Row = row.Row,
                        Sheet = row.Sheet
                    });
                    if (!vCrossCellPostions.Exists(m => m.Sheet == position.Sheet && m.Row == position.Row && m.Col == position.Col))
                    {
                        vCrossCellPostions.Add(position);
                    }
                }
                var name = string.Empty;
                foreach (CellPosition cellPosition in vCrossCellPostions)
                {
                    name += cell.GetCellString(cellPosition);
                }
                name = name.Replace(Environment.NewLine, string.Empty);
                // Dictionary.Add throws if the same key object is added twice; the Exists check
                // above keeps vCellPositions free of matching positions.
                result.Add(row, name);
            }

            return result;
        }

        /// <summary>
        /// Adds or updates one project per selected spreadsheet row, with the given type. Each
        /// project takes its name from the row text, its number from DefaultNumberTextBox, and a
        /// check amount parsed from DefaultCheckTextBox. A row whose position matches an existing
        /// project updates that project instead of adding a duplicate.
        /// </summary>
        private void AddProject(bool isPrimary)
        {
            //行列信息和名称
            var positionAndNames = GetSelectPostionAndName(_cell);
            bool? isCheckAll = null;
            double? checkMultiple = null;
            double? minCheckNumber = null;
            double? checkNumber = null;
            // An empty default text leaves all four amount fields null, so new projects start with
            // an empty check amount.
            if (!string.IsNullOrEmpty(this.DefaultCheckTextBox.Text))
            {
                var checkStr = this.DefaultCheckTextBox.Text;
                // Text starting with "全" means a full check and is not parsed further.
                if (checkStr.StartsWith("全"))
                {
                    isCheckAll = true;
                }
                else
                {
                    // A plain number is a fixed amount. Example: "3" gives CheckNumber 3.
                    if (double.TryParse(checkStr, out var intTemp))
                    {
                        checkNumber = intTemp;
                    }
                    else
                    {
                        // Otherwise "<multiple><<minimum>" is accepted. Example: "0.1<5" splits
                        // into 0.1 and 5, giving CheckMultiple 0.1 and MinCheckNumber 5. Any other
                        // text leaves the amount unset.
                        if (checkStr.IndexOf("<") >= 0)
                        {
                            var arr = checkStr.Split("<".ToCharArray());
                            if (arr.Length == 2)
                            {
                                if (double.TryParse(arr[0], out var mulTemp)
                                    && double.TryParse(arr[1], out var mulCheckTemp))
                                {
                                    checkMultiple = mulTemp;
                                    minCheckNumber = mulCheckTemp;
                                }
                            }
                        }
                    }
                }
            }

            var defineName = DefaultNumberTextBox.Text;

            // The grid is unbound while Projects changes, then rebound at the end.
            this.GridView1.DataSource = null;
            foreach (KeyValuePair<CellPosition, string> kv in positionAndNames)
            {
                var position = kv.Key;
                var name = kv.Value;
                var defName = defineName;
                // A match needs the same sheet, row and column, so a merge-resolved key lines up
                // with positions loaded from cell variables.
                var project = _jianModel.Projects.GetFirstOrDefault(m => m.Position.Sheet == position.Sheet && m.Position.Row == position.Row && m.Position.Col == position.Col);
                if (project == null)
                {
                    _jianModel.Projects.Add(new ProjectModel()
                    {
                        Position = position,
                        Name = name,
                        IsPrimary = isPrimary,
                        Number = defName,
                        CheckAmountParameter = new AmountParameter()
                        {
                            IsCheckFull = isCheckAll,
                            CheckMultiple = checkMultiple,
                            MinCheckNumber = minCheckNumber,
                            CheckNumber = checkNumber,
                        },
                        SamplingAmountParameter = new AmountParameter()
                    });
                }
                else
                {
                    // Updating an existing project overwrites its type, name, number and check
                    // amount but leaves its sampling amount, random range and texts as they were.
                    project.Name = name;
                    project.IsPrimary = isPrimary;
                    project.Number = defName;
                    project.CheckAmountParameter.IsCheckFull = isCheckAll;
                    project.CheckAmountParameter.CheckMultiple = checkMultiple;
                    project.CheckAmountParameter.MinCheckNumber = minCheckNumber;
                    project.CheckAmountParameter.CheckNumber = checkNumber;
                }
            }

            BindProjects(_jianModel?.Projects);
        }
        /// <summary>
        /// Stores a column index in _jianModel and shows it. SetCheckAmountCol, SetCheckRecordCol
        /// and SetCheckResultCol below follow the same pattern for their columns. Nothing reaches
        /// the cell until WriteJianInfo.
        /// </summary>
        private void SetMinCheckAmountCol(int col)
        {
            this._jianModel.MinCheckAmountColumn = col;
            this.MinCheckAmountColumnTextBox.Text = this._jianModel.MinCheckAmountColumn.Value.ToString();
        }

        private void SetCheckAmountCol(int col)
        {
            this._jianModel.CheckAmountColumn = col;
            this.CheckAmountColumnTextBox.Text = this._jianModel.CheckAmountColumn.Value.ToString();
        }

        private void SetCheckRecordCol(int col)
        {
            this._jianModel.CheckRecordColumn = col;
            this.CheckRecordColumnTextBox.Text = this._jianModel.CheckRecordColumn.Value.ToString();
        }

        private void SetCheckResultCol(int col)
        {
            this._jianModel.CheckResultColumn = col;
            this.CheckResultColumnTextBox.Text = this._jianModel.CheckResultColumn.Value.ToString();
        }

        /// <summary>
        /// Stores the capacity cell and shows it as column letter plus row, the same text
        /// BindJianModel uses.
        /// </summary>
        private void SetCapacity(CellPosition position)
        {
            this._jianModel.CapacityPosition = position;
            this.CapacityPositionTextBox.Text =
                string.Format("{0}{1}", CellUtils.GetExcelColumnName(_jianModel.CapacityPosition.Col),
                    _jianModel.CapacityPosition.Row);
        }
        /// <summary>
        /// First load happens after the form is shown, so the grid and controls exist before
        /// BindJianModel fills them; UpdateState then applies the sampling checkbox state.
        /// </summary>
        private void JianSettingForm_Shown(object sender, EventArgs e)
        {
            BindJianModel();
            UpdateState();
        }

        /// <summary>
        /// Supplies the display text of the unbound or derived columns from each row's
        /// ProjectModel; the Name and Number columns are left to data binding.
        /// </summary>
        private void GridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var row_Project = (ProjectModel)row.DataBoundItem;
            // A row without a bound project, such as during a rebind, keeps its default text.
            if (row_Project == null)
            {
                return;
            }
            if (e.ColumnIndex == row.Cells[GridView_CheckAmount.Name].ColumnIndex)
            {
                var str = string.Empty;
                if (row_Project.CheckAmountParameter != null)
                {
                    // Display follows the same priority WriteJianInfo uses when saving: full
                    // first, then fixed number, then multiple with minimum.
                    if (row_Project.CheckAmountParameter.IsCheckFull == true)
                    {
                        str = "全";
                    }
                    else if (row_Project.CheckAmountParameter.CheckNumber != null)
                    {
                        str = row_Project.CheckAmountParameter.CheckNumber.Value.ToString();
                    }
                    else if (row_Project.CheckAmountParameter.CheckMultiple != null
                        && row_Project.CheckAmountParameter.MinCheckNumber != null)
                    {
                        // A multiple is shown only with its minimum. Example: multiple 0.1 and
                        // minimum 5 display as "0.1倍,不小于5"; a multiple with no minimum shows an
                        // empty cell, although WriteJianInfo would still save it.
                        str = string.Format("{0}倍,不小于{1}",
                            row_Project.CheckAmountParameter.CheckMultiple,
                            row_Project.CheckAmountParameter.MinCheckNumber);
                    }
                }

                e.Value = str;
            }
            else if (e.ColumnIndex == row.Cells[GridView_SamplingAmount.Name].ColumnIndex)
            {
                var str = string.Empty;
                if (row_Project.SamplingAmountParameter != null)
                {
                    if (row_Project.SamplingAmountParameter.IsCheckFull == true)
                    {
                        str = "全";
                    }
                    else if (row_Project.SamplingAmountParameter.CheckNumber != null)
                    {
                        str = row_Project.SamplingAmountParameter.CheckNumber.Value.ToString();
                    }
                    else if (row_Project.SamplingAmountParameter.CheckMultiple != null
                        && row_Project.SamplingAmountParameter.MinCheckNumber != null)
                    {
                        str = string.Format("{0}倍,不小于{1}",
                            row_Project.SamplingAmountParameter.CheckMultiple,
                            row_Project.SamplingAmountParameter.MinCheckNumber);
                    }
                }

                e.Value = str;
            }
            else if (e.ColumnIndex == row.Cells[GridView_Random.Name].ColumnIndex)
            {
                // Empty unless all four bounds are set, as ComposeRandomString requires.
                var str = ComposeRandomString(row_Project.RandomStartValue, row_Project.RandomEndValue, row_Project.RandomMinValue, row_Project.RandomMaxValue);
                e.Value = str;
            }
            else if (e.ColumnIndex == row.Cells[GridView_CustomText.Name].ColumnIndex)
            {
                var str = string.Empty;
                // Pass texts come first, then no-pass texts, each list joined with spaces.
                // Example: pass {"A","B"} and no-pass {"C"} give "合格：A B不合格：C".
                if (row_Project.NoPassCustomTexts.HasLength() || row_Project.PassCustomTexts.HasLength())
                {
                    if (row_Project.PassCustomTexts.HasLength())
                    {
                        str += string.Format("合格：{0}", string.Join(" ", row_Project.PassCustomTexts));
                    }
                    if (row_Project.NoPassCustomTexts.HasLength())
                    {
                        str += string.Format("不合格：{0}", string.Join(" ", row_Project.NoPassCustomTexts));
                    }
                }

                e.Value = str;
            }
            else if (e.ColumnIndex == row.Cells[GridView_RowNumber.Name].ColumnIndex)
            {
                // Shows the spreadsheet row of the project cell, not the grid row index.
                e.Value = row_Project.Position.Row.ToString();
            }
            else if (e.ColumnIndex == row.Cells[GridView_Type.Name].ColumnIndex)
            {
                // The type column shows the same two labels used in the cell variable names.
                e.Value = row_Project.IsPrimary ? "主控项目" : "一般项目";
            }

        }

        /// <summary>
        /// Opens the context menu on right-click over a data cell. If the clicked cell is outside
        /// the current selection, the selection is replaced by that cell first, so the menu acts on
        /// what was clicked.
        /// </summary>
        private void GridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var grid = (DataGridView)sender;
            if (e.Button == System.Windows.Forms.MouseButtons.Right
                && e.ColumnIndex > -1
                && e.RowIndex > -1)
            {
                var row = grid.Rows[e.RowIndex];
                var clickCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!grid.SelectedCells.Contains(clickCell))
                {
                    foreach (DataGridViewCell dataGridViewCell in grid.SelectedCells)
                    {
                        dataGridViewCell.Selected = false;
                    }
                    clickCell.Selected = true;
                }


                // Only the edit item for the clicked column is visible; Menu_Delete is never
                // hidden, so clearing is offered in every column.
                this.Menu_EditNumber.Visible = e.ColumnIndex == row.Cells[GridView_Number.Name].ColumnIndex;
                this.Menu_EditSamplingAmount.Visible = e.ColumnIndex == row.Cells[GridView_SamplingAmount.Name].ColumnIndex;
                this.Menu_EditCheckAmount.Visible = e.ColumnIndex == row.Cells[GridView_CheckAmount.Name].ColumnIndex;
                this.Menu_EditRandom.Visible = e.ColumnIndex == row.Cells[GridView_Random.Name].ColumnIndex;
                this.Menu_EditCustomText.Visible = e.ColumnIndex == row.Cells[GridView_CustomText.Name].ColumnIndex;
                this.contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            }
        }
        /// <summary>
        /// Enables each edit link label while at least one selected cell lies in its column. With
        /// nothing selected the method returns early and the labels keep their previous state.
        /// </summary>
        private void GridView1_SelectionChanged(object sender, EventArgs e)
        {
            var grid = (DataGridView)sender;
            var firstCell = grid.SelectedCells.GetFirstOrDefault();
            if (firstCell == null)
                return;
            var row = firstCell.OwningRow;

            EditNumberLinkLabel.Enabled =
                grid.SelectedCells.AnyObject(m => ((DataGridViewCell)m).ColumnIndex == row.Cells[GridView_Number.Name].ColumnIndex);
            EditRandomLinkLabel.Enabled =
                grid.SelectedCells.AnyObject(m => ((DataGridViewCell)m).ColumnIndex == row.Cells[GridView_Random.Name].ColumnIndex);
            EditSamplingAmountLinkLabel.Enabled =
                grid.SelectedCells.AnyObject(m => ((DataGridViewCell)m).ColumnIndex == row.Cells[GridView_SamplingAmount.Name].ColumnIndex);
            EditCheckAmountLinkLabel.Enabled =
                grid.SelectedCells.AnyObject(m => ((DataGridViewCell)m).ColumnIndex == row.Cells[GridView_CheckAmount.Name].ColumnIndex);
            EditCustomTextLinkLabel.Enabled =
                grid.SelectedCells.AnyObject(m => ((DataGridViewCell)m).ColumnIndex == row.Cells[GridView_CustomText.Name].ColumnIndex);
        }

        /// <summary>
        /// Clicking the type, row-number or random column of a row scrolls the spreadsheet to that
        /// project's cell and selects it.
        /// </summary>
        private void GridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var grid = (DataGridView)sender;
            var row = grid.Rows[e.RowIndex];
            var row_Project = (ProjectModel)row.DataBoundItem;

            if (e.ColumnIndex == row.Cells[GridView_Type.Name].ColumnIndex
                || e.ColumnIndex == row.Cells[GridView_RowNumber.Name].ColumnIndex
                || e.ColumnIndex == row.Cells[GridView_Random.Name].ColumnIndex)
            {
                var pos = row_Project.Position;
                //跳转
                _cell.Goto(pos);
                _cell.SelectRange(pos);
                // Focus goes back to the grid after the jump, so further keys such as Delete reach
                // GridView1_KeyDown.
                GridView1.Focus();
            }
        }

        private void GridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }
        /// <summary>
        /// The five context-menu handlers below each call the editor for their column; the grid
        /// selection at that moment decides which projects change.
        /// </summary>
        private void Menu_EditNumber_Click(object sender, EventArgs e)
        {
            EditSelectedNumber();
        }
        private void Menu_EditSamplingAmount_Click(object sender, EventArgs e)
        {
            EditSelectedSamplingAmount();
        }

        private void Menu_EditCheckAmount_Click(object sender, EventArgs e)
        {
            EditSelectedCheckAmount();
        }

        private void Menu_EditRandom_Click(object sender, EventArgs e)
        {
            EditSelectedRandom();
        }

        private void Menu_EditCustomText_Click(object sender, EventArgs e)
        {
            EditSelectedCustomText();
        }

        /// <summary>
        /// Both add buttons call AddProject and differ only in the type given to new or updated
        /// projects.
        /// </summary>
        private void AddPrimaryProjectButton_Click(object sender, EventArgs e)
        {
            AddProject(true);
        }

        private void AddCommonProjectButton_Click(object sender, EventArgs e)
        {
            AddProject(false);
        }

        private void SetMinCheckAmountCellButton_Click(object sender, EventArgs e)
        {
        }

        private void SetCheckAmountCellButton_Click(object sender, EventArgs e)
        {
        }

        private void SetCheckRecordCellButton_Click(object sender, EventArgs e)
        {
        }

        private void SetCheckResultCellButton_Click(object sender, EventArgs e)
        {
        }

        private void SetCapacityButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the typed or chosen unit in _jianModel; the null check covers text changes before
        /// the first BindJianModel.
        /// </summary>
        private void CapacityUnitComboBox_TextChanged(object sender, EventArgs e)
        {
            var cb = (ComboBox)sender;
            if (_jianModel != null)
            {
                _jianModel.CapacityUnit = cb.Text;
            }
        }

        /// <summary>
        /// All in-memory edits reach the spreadsheet only here; on a validation failure
        /// WriteJianInfo has already shown its message.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (WriteJianInfo(_cell, _jianModel))
            {
                MessageBox.Show(this, "保存成功");
            }
        }

        private void RemoveProjectButton_Click(object sender, EventArgs e)
        {
        }

        private void EditNumberButton_Click(object sender, EventArgs e)
        {
        }

        private void EditParameterButton_Click(object sender, EventArgs e)
        {
        }

        private void EditRandomButton_Click(object sender, EventArgs e)
        {
        }

        private void EditCustomTextButton_Click(object sender, EventArgs e)
        {
        }

        private void GridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking a parameter column opens that column's editor. Name and number are not
        /// handled here because those columns are editable in place.
        /// </summary>
        private void GridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var dataGridView = (DataGridView)sender;
            var clickCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Each editor narrows the selection to its own column before opening, so the
            // double-clicked cell's column decides which projects change.
            if (clickCell.OwningRow.Cells[GridView_Random.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedRandom();
            }
            else if (clickCell.OwningRow.Cells[GridView_CheckAmount.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedCheckAmount();
            }
            else if (clickCell.OwningRow.Cells[GridView_SamplingAmount.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedSamplingAmount();
            }
            else if (clickCell.OwningRow.Cells[GridView_CustomText.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedCustomText();
            }
        }

        private void ClearContent_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the first position of the spreadsheet selection as the capacity cell. An empty
        /// selection, or one whose first position is row 1, column 1, raises BizException instead
        /// of storing anything.
        /// </summary>
        private void SetCapacityLinkLabel_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetCapacity(posList[0]);
        }

        /// <summary>
        /// Same selection check as SetCapacityLinkLabel_LinkClicked, but only the column index of
        /// the first selected position is kept. The record, result and actual-amount link labels
        /// below do the same for their columns.
        /// </summary>
        private void SetMinCheckAmountColLinkLabel_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetMinCheckAmountCol(posList[0].Col);
        }

        private void SetCheckAmountColLinkLabel_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetCheckAmountCol(posList[0].Col);
        }

        private void SetCheckRecordColLinkLabel_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetCheckRecordCol(posList[0].Col);
        }

        private void SetCheckResultColLinkLabel_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            SetCheckResultCol(posList[0].Col);
        }

        private void EditNumberLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditSelectedNumber();
        }
        private void EditSamplingLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditSelectedSamplingAmount();
        }

        private void EditParameterLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditSelectedCheckAmount();
        }

        private void EditRandomLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditSelectedRandom();
        }

        private void EditCustomTextLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditSelectedCustomText();
        }

        /// <summary>
        /// Same selection check as the other column link labels. The column is written straight
        /// into _jianModel, and it is kept only while EnableSamplingCheckBox stays checked.
        /// </summary>
        private void SetSamplingColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.SamplingColumn = posList[0].Col;
            this.SamplingColumnTextBox.Text = _jianModel.SamplingColumn.Value.ToString();
        }

        /// <summary>
        /// Shows the sampling column controls and the grid's sampling-amount column only while
        /// sampling is enabled. Hiding them does not clear project sampling parameters.
        /// </summary>
        private void UpdateState()
        {
            var isEnableSampling = this.EnableSamplingCheckBox.Checked;
            SamplingColumnLabel.Visible = isEnableSampling;
            SamplingColumnTextBox.Visible = isEnableSampling;
            SetSamplingColLinkLabel.Visible = isEnableSampling;

            this.GridView_SamplingAmount.Visible = isEnableSampling;
        }

        /// <summary>
        /// Unchecking drops the chosen sampling column, so WriteJianInfo skips its check and
        /// defines no sampling variables. Checking again requires picking the column anew.
        /// </summary>
        private void EnableSamplingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!EnableSamplingCheckBox.Checked)
            {
                _jianModel.SamplingColumn = null;
                this.SamplingColumnTextBox.Text = string.Empty;
            }
            UpdateState();
        }

        private void Menu_Delete_Click(object sender, EventArgs e)
        {
            ClearSelected();
        }

        /// <summary>
        /// Delete in the grid does the same as the clear link label and menu item: ClearSelected on
        /// the current selection.
        /// </summary>
        private void GridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ClearSelected();
            }
        }

        /// <summary>
        /// Copies text from one spreadsheet column into every project's number. The column comes
        /// from the first selected position, and each project reads its own row on its own sheet.
        /// Example: selecting any cell in column D sets a project at row 7 to the text of D7.
        /// </summary>
        private void GetProjectNumberFromSelectColumnLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no projects there is nothing to fill, so the selection is not even checked.
            if (!_jianModel.Projects.HasLength())
                return;
            var posList = _cell.GetCellPositions(_cell.GetSelectedArea());
            if (posList.Count > 0 && posList[0].Row == 1 && posList[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (posList.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }

            var col = posList[0].Col;

            // The grid is unbound while numbers change, then rebound, which also re-sorts the
            // list.
            this.GridView1.DataSource = null;
            foreach (ProjectModel project in _jianModel.Projects)
            {
                var cellPos = _cell.GetMergeRangePostion(new CellPosition()
                {
                    Sheet = project.Position.Sheet,
                    Row = project.Position.Row,
                    Col = col
                });
                var number = _cell.GetCellString(cellPos);
                project.Number = number;
            }
            BindProjects(_jianModel?.Projects);
        }

        /// <summary>
        /// Selects every grid cell and focuses the grid, so ClearSelected or the edit labels can
        /// act on all rows.
        /// </summary>
        private void SelectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GridView1.SelectAll();
            GridView1.Focus();
        }

        private void ClearLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClearSelected();
        }

        /// <summary>
        /// Public entry for the host to call when the spreadsheet content changes; it reloads from
        /// the cell, discarding unsaved edits, and reapplies the sampling state.
        /// </summary>
        public void CellChange()
        {
            BindJianModel();
            this.UpdateState();
        }

        /// <summary>
        /// Same reload as CellChange for a sheet switch; BindJianModel reads GetCurSheet, so the
        /// grid then shows the new sheet's projects.
        /// </summary>
        public void CellSheetChange()
        {
            BindJianModel();
            this.UpdateState();
        }
        /// <summary>
        /// Escape closes the form; the key is still passed to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Sends the help-page command for this form, and sets Cancel so WinForms does not enter
        /// its built-in help mode.
        /// </summary>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            this._commandSender.Send(new WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand(this, WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand.PageType.Page108));
            e.Cancel = true;
        }
        /// <summary>
        /// Disposes designer-created components such as the context menu before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: top panel for capacity and column settings, the fill grid, and a bottom
        /// panel for adding and editing. Name and Number are the only bound, editable grid columns.
        /// The other columns are read-only and get their text in GridView1_CellFormatting. All
        /// grid, menu, link and button events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DataPanel = new System.Windows.Forms.Panel();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.GridView_RowNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_SamplingAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_CheckAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Random = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_CustomText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaveButton = new System.Windows.Forms.Button();
            this.AddPrimaryProjectButton = new System.Windows.Forms.Button();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.EnableSamplingCheckBox = new System.Windows.Forms.CheckBox();
            this.SetSamplingColLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SamplingColumnLabel = new System.Windows.Forms.Label();
            this.SamplingColumnTextBox = new System.Windows.Forms.TextBox();
            this.SetCheckResultColLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetCheckRecordColLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetCheckAmountColLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetMinCheckAmountColLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetCapacityLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.CheckResultColumnTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CheckRecordColumnTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CheckAmountColumnTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.MinCheckAmountColumnTextBox = new System.Windows.Forms.TextBox();
            this.CapacityPositionTextBox = new System.Windows.Forms.TextBox();
            this.CapacityUnitComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.AddCommonProjectButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_EditNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EditSamplingAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EditCheckAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EditRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EditCustomText = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.ClearLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SelectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.GetProjectNumberFromSelectColumnLinkLabel = new System.Windows.Forms.LinkLabel();
            this.EditSamplingAmountLinkLabel = new System.Windows.Forms.LinkLabel();
            this.DefaultNumberTextBox = new System.Windows.Forms.TextBox();
            this.DefaultCheckTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.EditCustomTextLinkLabel = new System.Windows.Forms.LinkLabel();
            this.EditRandomLinkLabel = new System.Windows.Forms.LinkLabel();
            this.EditCheckAmountLinkLabel = new System.Windows.Forms.LinkLabel();
            this.EditNumberLinkLabel = new System.Windows.Forms.LinkLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.DataPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.TopPanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.GridView1);
            this.DataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataPanel.Location = new System.Drawing.Point(0, 58);
            this.DataPanel.Name = "DataPanel";
            this.DataPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.DataPanel.Size = new System.Drawing.Size(664, 243);
            this.DataPanel.TabIndex = 1;
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.GridView1.ColumnHeadersHeight = 24;
            this.GridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView_RowNumber,
            this.GridView_Type,
            this.GridView_Name,
            this.GridView_Number,
            this.GridView_SamplingAmount,
            this.GridView_CheckAmount,
            this.GridView_Random,
            this.GridView_CustomText});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GridView1.EnableHeadersVisualStyles = false;
            this.GridView1.Location = new System.Drawing.Point(5, 0);
            this.GridView1.Name = "GridView1";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.GridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.GridView1.RowTemplate.Height = 24;
            this.GridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView1.Size = new System.Drawing.Size(654, 243);
            this.GridView1.TabIndex = 0;
            this.GridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellClick);
            this.GridView1.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellContentDoubleClick);
            this.GridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridView1_CellFormatting);
            this.GridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridView1_CellMouseClick);
            this.GridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridView1_CellMouseDoubleClick);
            this.GridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GridView1_CellValidating);
            this.GridView1.SelectionChanged += new System.EventHandler(this.GridView1_SelectionChanged);
            this.GridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView1_KeyDown);
            // 
            // GridView_RowNumber
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GridView_RowNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.GridView_RowNumber.FillWeight = 30F;
            this.GridView_RowNumber.HeaderText = "行";
            this.GridView_RowNumber.Name = "GridView_RowNumber";
            this.GridView_RowNumber.ReadOnly = true;
            // 
            // GridView_Type
            // 
            this.GridView_Type.DataPropertyName = "Type";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GridView_Type.DefaultCellStyle = dataGridViewCellStyle4;
            this.GridView_Type.FillWeight = 80F;
            this.GridView_Type.HeaderText = "类型";
            this.GridView_Type.Name = "GridView_Type";
            this.GridView_Type.ReadOnly = true;
            // 
            // GridView_Name
            // 
            this.GridView_Name.DataPropertyName = "Name";
            this.GridView_Name.FillWeight = 150F;
            this.GridView_Name.HeaderText = "名称";
            this.GridView_Name.Name = "GridView_Name";
            // 
            // GridView_Number
            // 
            this.GridView_Number.DataPropertyName = "Number";
            this.GridView_Number.HeaderText = "编号";
            this.GridView_Number.Name = "GridView_Number";
            // 
            // GridView_SamplingAmount
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GridView_SamplingAmount.DefaultCellStyle = dataGridViewCellStyle5;
            this.GridView_SamplingAmount.HeaderText = "样本数";
            this.GridView_SamplingAmount.Name = "GridView_SamplingAmount";
            this.GridView_SamplingAmount.ReadOnly = true;
            // 
            // GridView_CheckAmount
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GridView_CheckAmount.DefaultCellStyle = dataGridViewCellStyle6;
            this.GridView_CheckAmount.HeaderText = "抽样数";
            this.GridView_CheckAmount.Name = "GridView_CheckAmount";
            this.GridView_CheckAmount.ReadOnly = true;
            // 
            // GridView_Random
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GridView_Random.DefaultCellStyle = dataGridViewCellStyle7;
            this.GridView_Random.HeaderText = "随机数";
            this.GridView_Random.Name = "GridView_Random";
            this.GridView_Random.ReadOnly = true;
            // 
            // GridView_CustomText
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.GridView_CustomText.DefaultCellStyle = dataGridViewCellStyle8;
            this.GridView_CustomText.HeaderText = "自定义文本";
            this.GridView_CustomText.Name = "GridView_CustomText";
            this.GridView_CustomText.ReadOnly = true;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveButton.ForeColor = System.Drawing.Color.White;
            this.SaveButton.Location = new System.Drawing.Point(580, 12);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 35);
            this.SaveButton.TabIndex = 4;
            this.SaveButton.Text = "保存设置";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // AddPrimaryProjectButton
            // 
            this.AddPrimaryProjectButton.AutoSize = true;
            this.AddPrimaryProjectButton.Location = new System.Drawing.Point(12, 6);
            this.AddPrimaryProjectButton.Name = "AddPrimaryProjectButton";
            this.AddPrimaryProjectButton.Size = new System.Drawing.Size(87, 23);
            this.AddPrimaryProjectButton.TabIndex = 0;
            this.AddPrimaryProjectButton.Text = "添加主控项目";
            this.AddPrimaryProjectButton.UseVisualStyleBackColor = true;
            this.AddPrimaryProjectButton.Click += new System.EventHandler(this.AddPrimaryProjectButton_Click);
            // 
            // TopPanel
            // 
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
            this.TopPanel.Controls.Add(this.CapacityUnitComboBox);
            this.TopPanel.Controls.Add(this.label2);
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Controls.Add(this.SaveButton);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(664, 58);
            this.TopPanel.TabIndex = 2;
            // 
            // EnableSamplingCheckBox
            // 
            this.EnableSamplingCheckBox.AutoSize = true;
            this.EnableSamplingCheckBox.Location = new System.Drawing.Point(238, 9);
            this.EnableSamplingCheckBox.Name = "EnableSamplingCheckBox";
            this.EnableSamplingCheckBox.Size = new System.Drawing.Size(96, 16);
            this.EnableSamplingCheckBox.TabIndex = 86;
            this.EnableSamplingCheckBox.Text = "启用样本容量";
            this.EnableSamplingCheckBox.UseVisualStyleBackColor = true;
            this.EnableSamplingCheckBox.CheckedChanged += new System.EventHandler(this.EnableSamplingCheckBox_CheckedChanged);
            // 
            // SetSamplingColLinkLabel
            // 
            this.SetSamplingColLinkLabel.AutoSize = true;
            this.SetSamplingColLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetSamplingColLinkLabel.Location = new System.Drawing.Point(410, 12);
            this.SetSamplingColLinkLabel.Name = "SetSamplingColLinkLabel";
            this.SetSamplingColLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SetSamplingColLinkLabel.TabIndex = 84;
            this.SetSamplingColLinkLabel.TabStop = true;
            this.SetSamplingColLinkLabel.Text = "获取";
            this.SetSamplingColLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetSamplingColLinkLabel_LinkClicked);
            // 
            // SamplingColumnLabel
            // 
            this.SamplingColumnLabel.AutoSize = true;
            this.SamplingColumnLabel.Location = new System.Drawing.Point(336, 11);
            this.SamplingColumnLabel.Name = "SamplingColumnLabel";
            this.SamplingColumnLabel.Size = new System.Drawing.Size(41, 12);
            this.SamplingColumnLabel.TabIndex = 83;
            this.SamplingColumnLabel.Text = "样本列";
            // 
            // SamplingColumnTextBox
            // 
            this.SamplingColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SamplingColumnTextBox.Location = new System.Drawing.Point(377, 8);
            this.SamplingColumnTextBox.Name = "SamplingColumnTextBox";
            this.SamplingColumnTextBox.ReadOnly = true;
            this.SamplingColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.SamplingColumnTextBox.TabIndex = 82;
            // 
            // SetCheckResultColLinkLabel
            // 
            this.SetCheckResultColLinkLabel.AutoSize = true;
            this.SetCheckResultColLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetCheckResultColLinkLabel.Location = new System.Drawing.Point(410, 37);
            this.SetCheckResultColLinkLabel.Name = "SetCheckResultColLinkLabel";
            this.SetCheckResultColLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SetCheckResultColLinkLabel.TabIndex = 81;
            this.SetCheckResultColLinkLabel.TabStop = true;
            this.SetCheckResultColLinkLabel.Text = "获取";
            this.SetCheckResultColLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetCheckResultColLinkLabel_LinkClicked);
            // 
            // SetCheckRecordColLinkLabel
            // 
            this.SetCheckRecordColLinkLabel.AutoSize = true;
            this.SetCheckRecordColLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetCheckRecordColLinkLabel.Location = new System.Drawing.Point(302, 38);
            this.SetCheckRecordColLinkLabel.Name = "SetCheckRecordColLinkLabel";
            this.SetCheckRecordColLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SetCheckRecordColLinkLabel.TabIndex = 80;
            this.SetCheckRecordColLinkLabel.TabStop = true;
            this.SetCheckRecordColLinkLabel.Text = "获取";
            this.SetCheckRecordColLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetCheckRecordColLinkLabel_LinkClicked);
            // 
            // SetCheckAmountColLinkLabel
            // 
            this.SetCheckAmountColLinkLabel.AutoSize = true;
            this.SetCheckAmountColLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetCheckAmountColLinkLabel.Location = new System.Drawing.Point(194, 38);
            this.SetCheckAmountColLinkLabel.Name = "SetCheckAmountColLinkLabel";
            this.SetCheckAmountColLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SetCheckAmountColLinkLabel.TabIndex = 79;
            this.SetCheckAmountColLinkLabel.TabStop = true;
            this.SetCheckAmountColLinkLabel.Text = "获取";
            this.SetCheckAmountColLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetCheckAmountColLinkLabel_LinkClicked);
            // 
            // SetMinCheckAmountColLinkLabel
            // 
            this.SetMinCheckAmountColLinkLabel.AutoSize = true;
            this.SetMinCheckAmountColLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetMinCheckAmountColLinkLabel.Location = new System.Drawing.Point(84, 38);
            this.SetMinCheckAmountColLinkLabel.Name = "SetMinCheckAmountColLinkLabel";
            this.SetMinCheckAmountColLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SetMinCheckAmountColLinkLabel.TabIndex = 78;
            this.SetMinCheckAmountColLinkLabel.TabStop = true;
            this.SetMinCheckAmountColLinkLabel.Text = "获取";
            this.SetMinCheckAmountColLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetMinCheckAmountColLinkLabel_LinkClicked);
            // 
            // SetCapacityLinkLabel
            // 
            this.SetCapacityLinkLabel.AutoSize = true;
            this.SetCapacityLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetCapacityLinkLabel.Location = new System.Drawing.Point(178, 11);
            this.SetCapacityLinkLabel.Name = "SetCapacityLinkLabel";
            this.SetCapacityLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SetCapacityLinkLabel.TabIndex = 12;
            this.SetCapacityLinkLabel.TabStop = true;
            this.SetCapacityLinkLabel.Text = "获取";
            this.SetCapacityLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetCapacityLinkLabel_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(336, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 77;
            this.label6.Text = "结果列";
            // 
            // CheckResultColumnTextBox
            // 
            this.CheckResultColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckResultColumnTextBox.Location = new System.Drawing.Point(377, 33);
            this.CheckResultColumnTextBox.Name = "CheckResultColumnTextBox";
            this.CheckResultColumnTextBox.ReadOnly = true;
            this.CheckResultColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.CheckResultColumnTextBox.TabIndex = 76;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(228, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 75;
            this.label5.Text = "记录列";
            // 
            // CheckRecordColumnTextBox
            // 
            this.CheckRecordColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckRecordColumnTextBox.Location = new System.Drawing.Point(269, 34);
            this.CheckRecordColumnTextBox.Name = "CheckRecordColumnTextBox";
            this.CheckRecordColumnTextBox.ReadOnly = true;
            this.CheckRecordColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.CheckRecordColumnTextBox.TabIndex = 74;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(119, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 73;
            this.label4.Text = "实际列";
            // 
            // CheckAmountColumnTextBox
            // 
            this.CheckAmountColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CheckAmountColumnTextBox.Location = new System.Drawing.Point(161, 34);
            this.CheckAmountColumnTextBox.Name = "CheckAmountColumnTextBox";
            this.CheckAmountColumnTextBox.ReadOnly = true;
            this.CheckAmountColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.CheckAmountColumnTextBox.TabIndex = 72;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 71;
            this.label3.Text = "最小列";
            // 
            // MinCheckAmountColumnTextBox
            // 
            this.MinCheckAmountColumnTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MinCheckAmountColumnTextBox.Location = new System.Drawing.Point(51, 34);
            this.MinCheckAmountColumnTextBox.Name = "MinCheckAmountColumnTextBox";
            this.MinCheckAmountColumnTextBox.ReadOnly = true;
            this.MinCheckAmountColumnTextBox.Size = new System.Drawing.Size(30, 19);
            this.MinCheckAmountColumnTextBox.TabIndex = 70;
            // 
            // CapacityPositionTextBox
            // 
            this.CapacityPositionTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CapacityPositionTextBox.ForeColor = System.Drawing.Color.Green;
            this.CapacityPositionTextBox.Location = new System.Drawing.Point(156, 7);
            this.CapacityPositionTextBox.Name = "CapacityPositionTextBox";
            this.CapacityPositionTextBox.ReadOnly = true;
            this.CapacityPositionTextBox.Size = new System.Drawing.Size(20, 19);
            this.CapacityPositionTextBox.TabIndex = 68;
            // 
            // CapacityUnitComboBox
            // 
            this.CapacityUnitComboBox.FormattingEnabled = true;
            this.CapacityUnitComboBox.Location = new System.Drawing.Point(61, 7);
            this.CapacityUnitComboBox.Name = "CapacityUnitComboBox";
            this.CapacityUnitComboBox.Size = new System.Drawing.Size(35, 20);
            this.CapacityUnitComboBox.TabIndex = 63;
            this.CapacityUnitComboBox.TextChanged += new System.EventHandler(this.CapacityUnitComboBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "容量单位";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(101, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "容量坐标";
            // 
            // AddCommonProjectButton
            // 
            this.AddCommonProjectButton.AutoSize = true;
            this.AddCommonProjectButton.Location = new System.Drawing.Point(103, 6);
            this.AddCommonProjectButton.Name = "AddCommonProjectButton";
            this.AddCommonProjectButton.Size = new System.Drawing.Size(87, 23);
            this.AddCommonProjectButton.TabIndex = 5;
            this.AddCommonProjectButton.Text = "添加一般项目";
            this.AddCommonProjectButton.UseVisualStyleBackColor = true;
            this.AddCommonProjectButton.Click += new System.EventHandler(this.AddCommonProjectButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_EditNumber,
            this.Menu_EditSamplingAmount,
            this.Menu_EditCheckAmount,
            this.Menu_EditRandom,
            this.Menu_EditCustomText,
            this.Menu_Delete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 136);
            // 
            // Menu_EditNumber
            // 
            this.Menu_EditNumber.Name = "Menu_EditNumber";
            this.Menu_EditNumber.Size = new System.Drawing.Size(160, 22);
            this.Menu_EditNumber.Text = "设置编号";
            this.Menu_EditNumber.Click += new System.EventHandler(this.Menu_EditNumber_Click);
            // 
            // Menu_EditSamplingAmount
            // 
            this.Menu_EditSamplingAmount.Name = "Menu_EditSamplingAmount";
            this.Menu_EditSamplingAmount.Size = new System.Drawing.Size(160, 22);
            this.Menu_EditSamplingAmount.Text = "设置样本容量";
            this.Menu_EditSamplingAmount.Click += new System.EventHandler(this.Menu_EditSamplingAmount_Click);
            // 
            // Menu_EditCheckAmount
            // 
            this.Menu_EditCheckAmount.Name = "Menu_EditCheckAmount";
            this.Menu_EditCheckAmount.Size = new System.Drawing.Size(160, 22);
            this.Menu_EditCheckAmount.Text = "设置抽样数";
            this.Menu_EditCheckAmount.Click += new System.EventHandler(this.Menu_EditCheckAmount_Click);
            // 
            // Menu_EditRandom
            // 
            this.Menu_EditRandom.Name = "Menu_EditRandom";
            this.Menu_EditRandom.Size = new System.Drawing.Size(160, 22);
            this.Menu_EditRandom.Text = "设置随机数";
            this.Menu_EditRandom.Click += new System.EventHandler(this.Menu_EditRandom_Click);
            // 
            // Menu_EditCustomText
            // 
            this.Menu_EditCustomText.Name = "Menu_EditCustomText";
            this.Menu_EditCustomText.Size = new System.Drawing.Size(160, 22);
            this.Menu_EditCustomText.Text = "设置自定义文本";
            this.Menu_EditCustomText.Click += new System.EventHandler(this.Menu_EditCustomText_Click);
            // 
            // Menu_Delete
            // 
            this.Menu_Delete.Name = "Menu_Delete";
            this.Menu_Delete.Size = new System.Drawing.Size(160, 22);
            this.Menu_Delete.Text = "清除";
            this.Menu_Delete.Click += new System.EventHandler(this.Menu_Delete_Click);
            // 
            // BottomPanel
            // 
            this.BottomPanel.Controls.Add(this.ClearLinkLabel);
            this.BottomPanel.Controls.Add(this.SelectAllLinkLabel);
            this.BottomPanel.Controls.Add(this.GetProjectNumberFromSelectColumnLinkLabel);
            this.BottomPanel.Controls.Add(this.EditSamplingAmountLinkLabel);
            this.BottomPanel.Controls.Add(this.DefaultNumberTextBox);
            this.BottomPanel.Controls.Add(this.DefaultCheckTextBox);
            this.BottomPanel.Controls.Add(this.label7);
            this.BottomPanel.Controls.Add(this.label8);
            this.BottomPanel.Controls.Add(this.EditCustomTextLinkLabel);
            this.BottomPanel.Controls.Add(this.EditRandomLinkLabel);
            this.BottomPanel.Controls.Add(this.EditCheckAmountLinkLabel);
            this.BottomPanel.Controls.Add(this.EditNumberLinkLabel);
            this.BottomPanel.Controls.Add(this.AddPrimaryProjectButton);
            this.BottomPanel.Controls.Add(this.AddCommonProjectButton);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 301);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(664, 60);
            this.BottomPanel.TabIndex = 2;
            // 
            // ClearLinkLabel
            // 
            this.ClearLinkLabel.AutoSize = true;
            this.ClearLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.ClearLinkLabel.Location = new System.Drawing.Point(47, 39);
            this.ClearLinkLabel.Name = "ClearLinkLabel";
            this.ClearLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.ClearLinkLabel.TabIndex = 90;
            this.ClearLinkLabel.TabStop = true;
            this.ClearLinkLabel.Text = "清除";
            this.ClearLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClearLinkLabel_LinkClicked);
            // 
            // SelectAllLinkLabel
            // 
            this.SelectAllLinkLabel.AutoSize = true;
            this.SelectAllLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SelectAllLinkLabel.Location = new System.Drawing.Point(12, 39);
            this.SelectAllLinkLabel.Name = "SelectAllLinkLabel";
            this.SelectAllLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.SelectAllLinkLabel.TabIndex = 89;
            this.SelectAllLinkLabel.TabStop = true;
            this.SelectAllLinkLabel.Text = "全选";
            this.SelectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectAllLinkLabel_LinkClicked);
            // 
            // GetProjectNumberFromSelectColumnLinkLabel
            // 
            this.GetProjectNumberFromSelectColumnLinkLabel.AutoSize = true;
            this.GetProjectNumberFromSelectColumnLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.GetProjectNumberFromSelectColumnLinkLabel.Location = new System.Drawing.Point(196, 11);
            this.GetProjectNumberFromSelectColumnLinkLabel.Name = "GetProjectNumberFromSelectColumnLinkLabel";
            this.GetProjectNumberFromSelectColumnLinkLabel.Size = new System.Drawing.Size(137, 12);
            this.GetProjectNumberFromSelectColumnLinkLabel.TabIndex = 88;
            this.GetProjectNumberFromSelectColumnLinkLabel.TabStop = true;
            this.GetProjectNumberFromSelectColumnLinkLabel.Text = "从选中列提取出项目编号";
            this.GetProjectNumberFromSelectColumnLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetProjectNumberFromSelectColumnLinkLabel_LinkClicked);
            // 
            // EditSamplingAmountLinkLabel
            // 
            this.EditSamplingAmountLinkLabel.AutoSize = true;
            this.EditSamplingAmountLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.EditSamplingAmountLinkLabel.Location = new System.Drawing.Point(140, 39);
            this.EditSamplingAmountLinkLabel.Name = "EditSamplingAmountLinkLabel";
            this.EditSamplingAmountLinkLabel.Size = new System.Drawing.Size(65, 12);
            this.EditSamplingAmountLinkLabel.TabIndex = 86;
            this.EditSamplingAmountLinkLabel.TabStop = true;
            this.EditSamplingAmountLinkLabel.Text = "设置样本数";
            this.EditSamplingAmountLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditSamplingLinkLabel_LinkClicked);
            // 
            // DefaultNumberTextBox
            // 
            this.DefaultNumberTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DefaultNumberTextBox.Location = new System.Drawing.Point(523, 32);
            this.DefaultNumberTextBox.Name = "DefaultNumberTextBox";
            this.DefaultNumberTextBox.Size = new System.Drawing.Size(40, 19);
            this.DefaultNumberTextBox.TabIndex = 85;
            this.DefaultNumberTextBox.Visible = false;
            // 
            // DefaultCheckTextBox
            // 
            this.DefaultCheckTextBox.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DefaultCheckTextBox.Location = new System.Drawing.Point(610, 32);
            this.DefaultCheckTextBox.Name = "DefaultCheckTextBox";
            this.DefaultCheckTextBox.Size = new System.Drawing.Size(40, 19);
            this.DefaultCheckTextBox.TabIndex = 25;
            this.DefaultCheckTextBox.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(493, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 24;
            this.label7.Text = "编号";
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(570, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 26;
            this.label8.Text = "抽样数";
            this.label8.Visible = false;
            // 
            // EditCustomTextLinkLabel
            // 
            this.EditCustomTextLinkLabel.AutoSize = true;
            this.EditCustomTextLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.EditCustomTextLinkLabel.Location = new System.Drawing.Point(346, 39);
            this.EditCustomTextLinkLabel.Name = "EditCustomTextLinkLabel";
            this.EditCustomTextLinkLabel.Size = new System.Drawing.Size(89, 12);
            this.EditCustomTextLinkLabel.TabIndex = 18;
            this.EditCustomTextLinkLabel.TabStop = true;
            this.EditCustomTextLinkLabel.Text = "设置自定义文本";
            this.EditCustomTextLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditCustomTextLinkLabel_LinkClicked);
            // 
            // EditRandomLinkLabel
            // 
            this.EditRandomLinkLabel.AutoSize = true;
            this.EditRandomLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.EditRandomLinkLabel.Location = new System.Drawing.Point(278, 39);
            this.EditRandomLinkLabel.Name = "EditRandomLinkLabel";
            this.EditRandomLinkLabel.Size = new System.Drawing.Size(65, 12);
            this.EditRandomLinkLabel.TabIndex = 17;
            this.EditRandomLinkLabel.TabStop = true;
            this.EditRandomLinkLabel.Text = "设置随机数";
            this.EditRandomLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditRandomLinkLabel_LinkClicked);
            // 
            // EditCheckAmountLinkLabel
            // 
            this.EditCheckAmountLinkLabel.AutoSize = true;
            this.EditCheckAmountLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.EditCheckAmountLinkLabel.Location = new System.Drawing.Point(211, 39);
            this.EditCheckAmountLinkLabel.Name = "EditCheckAmountLinkLabel";
            this.EditCheckAmountLinkLabel.Size = new System.Drawing.Size(65, 12);
            this.EditCheckAmountLinkLabel.TabIndex = 16;
            this.EditCheckAmountLinkLabel.TabStop = true;
            this.EditCheckAmountLinkLabel.Text = "设置抽样数";
            this.EditCheckAmountLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditParameterLinkLabel_LinkClicked);
            // 
            // EditNumberLinkLabel
            // 
            this.EditNumberLinkLabel.AutoSize = true;
            this.EditNumberLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.EditNumberLinkLabel.Location = new System.Drawing.Point(82, 39);
            this.EditNumberLinkLabel.Name = "EditNumberLinkLabel";
            this.EditNumberLinkLabel.Size = new System.Drawing.Size(53, 12);
            this.EditNumberLinkLabel.TabIndex = 15;
            this.EditNumberLinkLabel.TabStop = true;
            this.EditNumberLinkLabel.Text = "设置编号";
            this.EditNumberLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditNumberLinkLabel_LinkClicked);
            // 
            // JianSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 361);
            this.Controls.Add(this.DataPanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.TopPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JianSettingForm";
            this.ShowIcon = false;
            this.Text = "新规范设置";
            this.Shown += new System.EventHandler(this.JianSettingForm_Shown);
            this.DataPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Form-side amount setting. CheckNumber alone is a fixed amount, and CheckMultiple with
        /// MinCheckNumber is a scaled amount. When several are set, display and save use
        /// IsCheckFull first, then CheckNumber, then CheckMultiple.
        /// </summary>
        private class AmountParameter
        {
            public bool? IsCheckFull { get; set; }
            public double? CheckNumber { get; set; }
            public double? MinCheckNumber { get; set; }
            public double? CheckMultiple { get; set; }
        }

        /// <summary>
        /// One project row in the grid; it is also the DataBoundItem the editors cast to, so
        /// changing it changes the grid after a Refresh.
        /// </summary>
        private class ProjectModel
        {
            /// <summary>
            /// Cell of the project's variable; it identifies the project in AddProject, and its
            /// sheet and row locate every column cell.
            /// </summary>
            public CellPosition Position { get; set; }
            public bool IsPrimary { get; set; }
            public string Name { get; set; }
            public string Number { get; set; }
            public AmountParameter CheckAmountParameter { get; set; }
            public AmountParameter SamplingAmountParameter { get; set; }
            public double? RandomStartValue { get; set; }
            public double? RandomEndValue { get; set; }
            public double? RandomMinValue { get; set; }
            public double? RandomMaxValue { get; set; }
            /// <summary>
            /// Null and empty arrays behave alike: both display as nothing and both save as empty
            /// lists.
            /// </summary>
            public string[] PassCustomTexts { get; set; }
            public string[] NoPassCustomTexts { get; set; }
        }

        /// <summary>
        /// Editable state for one sheet, as built by GetJianModelByVer2 and written by
        /// WriteJianInfo.
        /// </summary>
        private class JianModel
        {
            /// <summary>
            /// Sheet index passed to ClearJianInfo when saving.
            /// </summary>
            public int Sheet { get; set; }
            public List<ProjectModel> Projects { get; set; }
            public CellPosition CapacityPosition { get; set; }
            public string CapacityUnit { get; set; }
            /// <summary>
            /// Column indexes shared by all projects; each is combined with a project's sheet and
            /// row to find that project's cell in the column.
            /// </summary>
            public int? SamplingColumn { get; set; }
            public int? MinCheckAmountColumn { get; set; }
            public int? CheckAmountColumn { get; set; }
            public int? CheckRecordColumn { get; set; }
            public int? CheckResultColumn { get; set; }
        }
    }
}
