/*
 * Edits the Jian V4 settings stored in the AxCell spreadsheet for the sheet currently shown.
 * GetJianModel reads the stored model and upgrades older formats to V4. GetJianViewModel reduces
 * it to one row per project on this sheet plus columns shared by all of them, held in _jianModel.
 * The part grid shows the selected project's per-part settings and keeps that project in its Tag,
 * so SavePartDataIfExists must copy the grid back before the Tag changes or a save runs.
 * SaveButton_Click checks the settings, merges them with projects stored for other sheets and
 * writes a V4 model.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV4;
using WELMEREL.Cell.Ver1;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static NY.Cell.CellUtils;
using static WELMEREL.Cell.Jian.JianModel;
using static WELMEREL.Cell.JianV3.JianV3Model;
using static WELMEREL.Cell.JianV4.JianV4Model;
using JianV3 = WELMEREL.Cell.JianV3;

namespace FENSATRA.App.v2.Forms.CellSetting
{
    public partial class JianV4SettingForm : Form, IJianV4SettingFormCallback
    {
        /// <summary>
        /// Used only while saving, to set or clear links on each project's record and result cells.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// The spreadsheet control that every read and write of stored settings, cell variables,
        /// selections and tips goes through.
        /// </summary>
        private AxCell _cell;
        /// <summary>
        /// Invoked from FormClosing, so it runs on every close, including closes from Escape and
        /// from clearing the settings.
        /// </summary>
        private XAction _closeCallback;
        /// <summary>
        /// Invoked from Shown, after the first BindJianModel.
        /// </summary>
        private XAction _showCallback;
        /// <summary>
        /// View model for the current sheet. BindJianModel replaces it, the grids and the
        /// Get...FromCell methods edit it in place, and SaveButton_Click turns it back into stored
        /// projects.
        /// </summary>
        private JianViewModel _jianModel;

        /// <summary>
        /// Rebuilds the whole view from what is stored in the spreadsheet, so any edits not yet
        /// saved are dropped.
        /// </summary>
        public void CellContentChange()
        {
            BindJianModel();
        }

        /// <summary>
        /// GetJianViewModel keeps only projects whose positions lie on the current sheet, so a
        /// rebuild after a sheet switch lists that sheet's projects and columns.
        /// </summary>
        public void CellSheetChange()
        {
            BindJianModel();
        }

        #region v3->v4

        /// <summary>
        /// Maps the V3 type to the V4 type member by member and copies the numeric fields. A type
        /// outside the three known members throws ArgumentOutOfRangeException and stops the whole
        /// conversion.
        /// </summary>
        private AmountSetting ConvertAmountSetting(JianV3.AmountSetting v3)
        {
            AmountSettingType type;
            switch (v3.Type)
            {
                case JianV3.AmountSettingType.Custom:
                    type = AmountSettingType.Custom;
                    break;
                case JianV3.AmountSettingType.Full:
                    type = AmountSettingType.Full;
                    break;
                case JianV3.AmountSettingType.Multiple:
                    type = AmountSettingType.Multiple;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Type");
            }
            return new AmountSetting()
            {
                Amount = v3.Amount,
                MinAmount = v3.MinAmount,
                Multiple = v3.Multiple,
                Type = type
            };
        }

        /// <summary>
        /// Field-by-field copy into the V4 type. A null input is not handled here, so callers check
        /// for null first.
        /// </summary>
        private RandomSetting ConvertRandomSetting(JianV3.RandomSetting v3)
        {
            return new RandomSetting()
            {
                EndValue = v3.EndValue,
                StartValue = v3.StartValue,
                MaxValue = v3.MaxValue,
                MinValue = v3.MinValue,
            };
        }

        /// <summary>
        /// V3 has one common unit and a single setting of each kind per project. V4 keys units and
        /// settings by part name, with the empty string as the default part. Each V3 setting
        /// becomes the default part's entry and is then copied once for every related capacity-type
        /// name. Example: a project with a CheckAmountSetting and related names "A","B" gets
        /// PartCheckAmountSettings keys "", "A" and "B", each with its own converted copy.
        /// </summary>
        private JianV4Model ConvertJianV4(JianV3.JianV3Model v3)
        {
            JianV4Model v4 = new JianV4Model()
            {
                CapacityPosition = v3.CapacityPosition,
                PartAndUnits = new Dictionary<string, string>(),
                Projects = new List<Project>()
            };
            // The empty key is the default part; the part grid shows it as "(默认)" and
            // GetJianViewModel adds it back if it is absent.
            v4.PartAndUnits.Add(string.Empty, v3.CommonTargetUnit);
            if (v3.CapacityTypes != null)
            {
                // Unnamed capacity types are skipped so they cannot collide with the default key,
                // and for repeated names the first unit wins.
                foreach (var capacityType in v3.CapacityTypes.FindAll(m => !string.IsNullOrEmpty(m.Name)))
                {
                    if (!v4.PartAndUnits.ContainsKey(capacityType.Name))
                    {
                        v4.PartAndUnits.Add(capacityType.Name, capacityType.Unit);
                    }
                }
            }

            Project v4Pro;
            if (v3.Projects != null)
            {
                foreach (var v3Pro in v3.Projects)
                {
                    // Only the V3 Main type becomes primary; every other project type becomes a
                    // general project.
                    v4Pro = new Project()
                    {
                        IsPrimary = v3Pro.Type == JianV3.ProjectType.Main,
                        Name = v3Pro.Name,
                        Number = v3Pro.Number,
                        TotalPosition = v3Pro.SamplePosition,
                        CheckAmountPosition = v3Pro.CheckAmountPosition,
                        MinCheckAmountPosition = v3Pro.MinCheckAmountPosition,
                        RecordPosition = v3Pro.RecordPosition,
                        ResultPosition = v3Pro.ResultPosition,

                        PartCheckAmountSettings = new Dictionary<string, AmountSetting>(),
                        PartRandomSettings = new Dictionary<string, RandomSetting>(),
                        PartTotalSettings = new Dictionary<string, AmountSetting>(),
                    };

                    // A setting missing in V3 leaves no entry at all, and the part grid then shows
                    // that part's cell as unset.
                    if (v3Pro.SampleAmountSetting != null)
                    {
                        v4Pro.PartTotalSettings.Add(string.Empty, ConvertAmountSetting(v3Pro.SampleAmountSetting));
                    }
                    if (v3Pro.CheckAmountSetting != null)
                    {
                        v4Pro.PartCheckAmountSettings.Add(string.Empty, ConvertAmountSetting(v3Pro.CheckAmountSetting));
                    }
                    if (v3Pro.RandomSetting != null)
                    {
                        v4Pro.PartRandomSettings.Add(string.Empty, ConvertRandomSetting(v3Pro.RandomSetting));
                    }
                    // The ContainsKey checks skip names already present, such as a repeated name
                    // or an empty name that matches the default key added above, so Add cannot
                    // throw on duplicates.
                    if (v3Pro.RelationCapacityTypeNames != null)
                    {
                        foreach (var partName in v3Pro.RelationCapacityTypeNames)
                        {
                            if (v3Pro.SampleAmountSetting != null)
                            {
                                if (!v4Pro.PartTotalSettings.ContainsKey(partName))
                                {
                                    v4Pro.PartTotalSettings.Add(partName, ConvertAmountSetting(v3Pro.SampleAmountSetting));
                                }
                            }
                            if (v3Pro.CheckAmountSetting != null)
                            {
                                if (!v4Pro.PartCheckAmountSettings.ContainsKey(partName))
                                {
                                    v4Pro.PartCheckAmountSettings.Add(partName, ConvertAmountSetting(v3Pro.CheckAmountSetting));
                                }
                            }
                            if (v3Pro.RandomSetting != null)
                            {
                                if (!v4Pro.PartRandomSettings.ContainsKey(partName))
                                {
                                    v4Pro.PartRandomSettings.Add(partName, ConvertRandomSetting(v3Pro.RandomSetting));
                                }
                            }
                        }
                    }
                    v4.Projects.Add(v4Pro);
                }
            }
            return v4;
        }

        /// <summary>
        /// Builds a V3 model from the older settings object. Positions are not stored in that
        /// format, so each one is looked up through a named cell variable: one for the capacity,
        /// and one per project whose name is made from the project's name. The amount types are
        /// mapped member by member, and an unknown type throws ArgumentOutOfRangeException.
        /// </summary>
        private JianV3.JianV3Model JianV2ToV3(AxCell cell, JianModel jianV2)
        {
            var v3 = new JianV3.JianV3Model()
            {
                CapacityPosition = GetCellPositionByCellVar(cell, "检验批容量[]"),
                CommonTargetUnit = jianV2.CapacityUnit,
                Projects = new List<JianV3.Project>()
            };
            // With no project settings the result still carries an empty project list, so
            // ConvertJianV4 gets a valid model with only the capacity position and unit.
            if (jianV2.ProjectSettings != null)
            {
                foreach (var p in jianV2.ProjectSettings)
                {
                    var v3Project = new JianV3.Project()
                    {
                        Name = p.Name,
                        Type = p.IsPrimary ? JianV3.ProjectType.Main : JianV3.ProjectType.Quality,
                        Number = p.Number,
                        SamplePosition = GetCellPositionByCellVar(cell, $"样本容量[{p.Name}]"),
                        MinCheckAmountPosition = GetCellPositionByCellVar(cell, $"最小抽样数量[{p.Name}]"),
                        CheckAmountPosition = GetCellPositionByCellVar(cell, $"实际抽样数量[{p.Name}]"),
                        RecordPosition = GetCellPositionByCellVar(cell, $"检查记录[{p.Name}]"),
                        ResultPosition = GetCellPositionByCellVar(cell, $"检查结果[{p.Name}]")
                    };
                    // Random and amount settings stay null when the source has none, and
                    // ConvertJianV4 then adds no part entry for them.
                    if (p.RandomParameter != null)
                    {
                        v3Project.RandomSetting = new JianV3.RandomSetting()
                        {
                            StartValue = p.RandomParameter.StartValue,
                            EndValue = p.RandomParameter.EndValue,
                            MinValue = p.RandomParameter.MinValue,
                            MaxValue = p.RandomParameter.MaxValue,
                        };
                    }
                    if (p.CheckAmountParameter != null)
                    {
                        v3Project.CheckAmountSetting = new JianV3.AmountSetting()
                        {
                            Amount = p.CheckAmountParameter.Amount,
                            MinAmount = p.CheckAmountParameter.MinAmount,
                            Multiple = p.CheckAmountParameter.Multiple,
                        };
                        switch (p.CheckAmountParameter.Type)
                        {
                            case AmountParameterType.Custom:
                                v3Project.CheckAmountSetting.Type = JianV3.AmountSettingType.Custom;
                                break;
                            case AmountParameterType.Full:
                                v3Project.CheckAmountSetting.Type = JianV3.AmountSettingType.Full;
                                break;
                            case AmountParameterType.Multiple:
                                v3Project.CheckAmountSetting.Type = JianV3.AmountSettingType.Multiple;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("Type");
                        }
                    }
                    if (p.SamplingAmountParameter != null)
                    {
                        v3Project.SampleAmountSetting = new JianV3.AmountSetting()
                        {
                            Amount = p.SamplingAmountParameter.Amount,
                            MinAmount = p.SamplingAmountParameter.MinAmount,
                            Multiple = p.SamplingAmountParameter.Multiple,
                        };
                        switch (p.SamplingAmountParameter.Type)
                        {
                            case AmountParameterType.Custom:
                                v3Project.SampleAmountSetting.Type = JianV3.AmountSettingType.Custom;
                                break;
                            case AmountParameterType.Full:
                                v3Project.SampleAmountSetting.Type = JianV3.AmountSettingType.Full;
                                break;
                            case AmountParameterType.Multiple:
                                v3Project.SampleAmountSetting.Type = JianV3.AmountSettingType.Multiple;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("Type");
                        }
                    }
                    v3.Projects.Add(v3Project);
                }
            }
            return v3;
        }

        /// <summary>
        /// Tries the stored formats from newest to oldest: V4 is returned as stored, V3 is
        /// converted, and the two oldest formats go through V2→V3→V4. IsV2 separates a V2 model
        /// from a V1 one, which JianUtils reads. Returns null when no known format is found, and
        /// callers then fall back to an empty V4 model.
        /// </summary>
        private JianV4Model GetJianModel(AxCell cell)
        {
            if (IsV4(cell))
            {
                return GetJianV4Model(cell);
            }
            else if (JianV3.JianV3Model.IsV3(cell))
            {
                var v3 = JianV3.JianV3Model.GetJianV3Model(cell);
                return ConvertJianV4(v3);
            }
            else if (IsJian(cell))
            {
                JianModel v2;
                if (IsV2(cell))
                {
                    v2 = JianModel.GetJianModel(cell);
                }
                else
                {
                    v2 = JianUtils.GetJianDataFromV1(cell);
                }
                var v3 = JianV2ToV3(cell, v2);
                if (v3 != null)
                {
                    return ConvertJianV4(v3);
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Builds the view for one sheet. Each project's row and sheet come from its first non-null
        /// position, checked in the order min-check, check, record, result, total. A project is
        /// listed only if that sheet is the requested one. Each shared column is taken from the
        /// first listed project that has that position. Example: if project A on sheet 0 has its
        /// min-check cell in column 3 and project B has it in column 7, the view shows 3, and a
        /// save writes column 3 for both.
        /// </summary>
        private JianViewModel GetJianViewModel(AxCell cell, int sheet)
        {
            // With nothing stored, or an unknown format, the form starts from an empty model
            // rather than failing.
            JianV4Model storedModel = GetJianModel(cell) ?? new JianV4Model();
            if (storedModel.PartAndUnits == null)
            {
                storedModel.PartAndUnits = new Dictionary<string, string>();
            }
            // The default part must always exist, because the part grid builds one row per
            // PartAndUnits entry and the default row is where settings without a named part live.
            if (!storedModel.PartAndUnits.ContainsKey(string.Empty))
            {
                storedModel.PartAndUnits.Add(string.Empty, string.Empty);
            }

            JianViewModel viewModel = new JianViewModel()
            {
                CapacityPosition = storedModel.CapacityPosition,
                Sheet = sheet,
                PartAndUnits = storedModel.PartAndUnits,
                Projects = new List<JianViewProjectModel>()
            };
            // These five columns are shared across all projects on the sheet; the ?? below keeps
            // the first value found and ignores the rest.
            int? sampling = null;
            int? minCheck = null;
            int? check = null;
            int? record = null;
            int? result = null;
            if (storedModel.Projects != null)
            {
                foreach (var storedProject in storedModel.Projects)
                {
                    // Reset for every project, so one project's row or sheet never leaks into the
                    // next.
                    int? rows = null;
                    int? sheets = null;
                    CellPosition minCheckAmountPosition = storedProject.MinCheckAmountPosition;
                    if(minCheckAmountPosition != null)
                    {
                        rows = rows ?? minCheckAmountPosition.Row;
                        sheets = sheets ?? minCheckAmountPosition.Sheet;
                        // The column is taken only when this project's first-found sheet is the
                        // requested sheet; projects on other sheets leave the shared column unset.
                        minCheck = minCheck ?? (sheets == sheet ? minCheckAmountPosition.Col : (int?)null);
                    }
                    CellPosition checkAmountPosition = storedProject.CheckAmountPosition;
                    if (checkAmountPosition != null)
                    {
                        rows = rows ?? checkAmountPosition.Row;
                        sheets = sheets ?? checkAmountPosition.Sheet;
                        check = check ?? (sheets == sheet ? checkAmountPosition.Col : (int?)null);
                    }
                    CellPosition recordPosition = storedProject.RecordPosition;
                    if (recordPosition != null)
                    {
                        rows = rows ?? recordPosition.Row;
                        sheets = sheets ?? recordPosition.Sheet;
                        record = record ?? (sheets == sheet ? recordPosition.Col : (int?)null);
                    }
                    CellPosition resultPosition = storedProject.ResultPosition;
                    if (resultPosition != null)
                    {
                        rows = rows ?? resultPosition.Row;
                        sheets = sheets ?? resultPosition.Sheet;
                        result = result ?? (sheets == sheet ? resultPosition.Col : (int?)null);
                    }
                    CellPosition totalPosition = storedProject.TotalPosition;
                    if (totalPosition != null)
                    {
                        rows = rows ?? totalPosition.Row;
                        sheets = sheets ?? totalPosition.Sheet;
                        sampling = sampling ?? (sheets == sheet ? totalPosition.Col : (int?)null);
                    }

                    // A project with no positions at all, or one anchored on another sheet, is
                    // left out of the view. SaveButton_Click still keeps it in the stored model
                    // unless it has a position on this sheet.
                    if (rows != null && sheets != null)
                    {
                        if (sheets.Value == sheet)
                        {
                            // Null part dictionaries are replaced with empty ones, so later
                            // lookups, Any checks and Adds on them do not need null checks.
                            JianViewProjectModel projectModel = new JianViewProjectModel()
                            {
                                Name = storedProject.Name,
                                Number = storedProject.Number,
                                IsPrimary = storedProject.IsPrimary,
                                PartCheckAmountSettings = storedProject.PartCheckAmountSettings ?? new Dictionary<string, AmountSetting>(),
                                PartRandomSettings = storedProject.PartRandomSettings ?? new Dictionary<string, RandomSetting>(),
                                PartTotalSettings = storedProject.PartTotalSettings ?? new Dictionary<string, AmountSetting>(),
                                Row = rows.Value
                            };
                            viewModel.Projects.Add(projectModel);
                        }
                    }
                }
            }
            // Columns left null mean "not chosen". The save requires all of them except
            // TotalColumn, which is optional.
            viewModel.TotalColumn = sampling;
            viewModel.MinCheckAmountColumn = minCheck;
            viewModel.CheckAmountColumn = check;
            viewModel.RecordColumn = record;
            viewModel.ResultColumn = result;
            return viewModel;
        }

        /// <summary>
        /// Reads the sheet currently shown in the control, rebuilds _jianModel for it and refreshes
        /// every text box and grid. The capacity box shows GetExcelColumnName of the column
        /// followed by the row number. The column boxes show raw column numbers or empty text.
        /// </summary>
        private void BindJianModel()
        {
            int sheet = _cell.GetCurSheet();
            _jianModel = GetJianViewModel(_cell, sheet);
            if (_jianModel.CapacityPosition != null)
            {
                CapacityPositionTextBox.Text = $"{GetExcelColumnName(_jianModel.CapacityPosition.Col)}{_jianModel.CapacityPosition.Row}";
            }
            else
            {
                CapacityPositionTextBox.Text = string.Empty;
            }
            MinCheckAmountColumnTextBox.Text = _jianModel.MinCheckAmountColumn.HasValue ? _jianModel.MinCheckAmountColumn.Value.ToString() : string.Empty;
            CheckAmountColumnTextBox.Text = _jianModel.CheckAmountColumn.HasValue ? _jianModel.CheckAmountColumn.Value.ToString() : string.Empty;
            CheckRecordColumnTextBox.Text = _jianModel.RecordColumn.HasValue ? _jianModel.RecordColumn.Value.ToString() : string.Empty;
            CheckResultColumnTextBox.Text = _jianModel.ResultColumn.HasValue ? _jianModel.ResultColumn.Value.ToString() : string.Empty;
            SamplingColumnTextBox.Text = _jianModel.TotalColumn.HasValue ? _jianModel.TotalColumn.Value.ToString() : string.Empty;
            // The total-setting column of the part grid is visible only while a total column is
            // chosen, and the same rule is applied when that column is set or cleared later.
            PartSettingGridView_TotalSetting.Visible = _jianModel.TotalColumn.HasValue;
            ReloadJianProjects();
        }

        /// <summary>
        /// Sorts _jianModel.Projects in place, primary projects first and then by ascending
        /// spreadsheet row, and binds the grid to that same list. Example: primary row 9, general
        /// row 3, primary row 4 sorts to primary 4, primary 9, general 3. An empty or null list
        /// unbinds the grid.
        /// </summary>
        private void ReloadJianProjects()
        {
            if (_jianModel.Projects?.Count > 0)
            {
                _jianModel.Projects.Sort((x, y) =>
                {
                    if (x.IsPrimary == y.IsPrimary)
                    {
                        return x.Row - y.Row;
                    }
                    else
                    {
                        if (x.IsPrimary) { return -1; } else { return 1; }
                    }
                });
                ProjectGridView.DataSource = _jianModel.Projects;
            }
            else
            {
                ProjectGridView.DataSource = null;
            }
            ProjectGridView.Refresh();
        }

        /// <summary>
        /// Copies the part grid back into the project stored in its Tag. The three dictionaries are
        /// replaced wholesale, so only parts shown in the grid survive, and parts whose setting is
        /// null get no entry. Grid rows come from PartAndUnits keys, which are unique, so Add
        /// cannot hit a duplicate. Every path that changes the Tag or saves must call this first,
        /// or the grid's edits are lost.
        /// </summary>
        private void SavePartDataIfExists()
        {
            JianViewProjectModel model = PartSettingGridView.Tag as JianViewProjectModel;
            // With no project selected there is nothing to write back.
            if (model == null) { return; }
            model.PartCheckAmountSettings = new Dictionary<string, AmountSetting>();
            model.PartTotalSettings = new Dictionary<string, AmountSetting>();
            model.PartRandomSettings = new Dictionary<string, RandomSetting>();
            List<PartData> parts = PartSettingGridView.DataSource as List<PartData>;
            if (parts != null)
            {
                foreach (var part in parts)
                {
                    if (part.CheckAmountSetting != null)
                    {
                        model.PartCheckAmountSettings.Add(part.Name, part.CheckAmountSetting);
                    }
                    if (part.TotalSetting != null)
                    {
                        model.PartTotalSettings.Add(part.Name, part.TotalSetting);
                    }
                    if (part.RandomSetting != null)
                    {
                        model.PartRandomSettings.Add(part.Name, part.RandomSetting);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the part grid for the project it already shows; used after the part list itself
        /// has changed.
        /// </summary>
        private void ReloadPartData()
        {
            JianViewProjectModel model = PartSettingGridView.Tag as JianViewProjectModel;
            ReloadPartData(model);
        }

        /// <summary>
        /// Shows one row per entry of _jianModel.PartAndUnits, default part included, filled from
        /// the project's per-part dictionaries. With null data the grid is emptied and the Tag
        /// becomes null, so a later SavePartDataIfExists does nothing.
        /// </summary>
        private void ReloadPartData(JianViewProjectModel data)
        {
            PartProjectNameLabel.Text = string.Empty;
            List<PartData> parts = new List<PartData>();
            if (data != null)
            {
                PartProjectNameLabel.Text = $"({data.Name})";
                Dictionary<string, string> partAndUnits = _jianModel.PartAndUnits;
                foreach (var row in partAndUnits)
                {
                    string part = row.Key;
                    PartData partData = new PartData()
                    {
                        Name = part
                    };
                    if (data.PartTotalSettings != null)
                    {
                        partData.TotalSetting = data.PartTotalSettings.GetDictionaryValue<string, AmountSetting>(part);
                    }
                    if (data.PartCheckAmountSettings != null)
                    {
                        partData.CheckAmountSetting = data.PartCheckAmountSettings.GetDictionaryValue<string, AmountSetting>(part);
                    }
                    if (data.PartRandomSettings != null)
                    {
                        partData.RandomSetting = data.PartRandomSettings.GetDictionaryValue<string, RandomSetting>(part);
                    }
                    parts.Add(partData);
                }

            }
            PartSettingGridView.DataSource = parts;
            // The Tag is set last and is the only record of which project the grid rows belong to.
            PartSettingGridView.Tag = data;
        }

        /// <summary>
        /// Only stores dependencies and builds the controls. The model is first read in the Shown
        /// handler, so the control must be ready by then and not necessarily now.
        /// </summary>
        public JianV4SettingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, AxCell cell, XAction showCallback, XAction closeCallback)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _cell = cell;
            _closeCallback = closeCallback;
            _showCallback = showCallback;
            InitializeComponent();
            // Turning off column generation makes both grids bind only to the designer's columns.
            // The row-number and type columns have no data property and are filled by the
            // CellFormatting handlers.
            ProjectGridView.AutoGenerateColumns = false;
            PartSettingGridView.AutoGenerateColumns = false;
        }

        /// <summary>
        /// The Selected state change is raised for both selection and deselection, so this can run
        /// several times per click. Because the current part grid is always written back before the
        /// next project is loaded, no edit is lost.
        /// </summary>
        private void ProjectGridView_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                SavePartDataIfExists();
                JianViewProjectModel model = e.Row.DataBoundItem as JianViewProjectModel;
                ReloadPartData(model);
            }
        }

        /// <summary>
        /// Same write-back-then-load sequence as the row handler, for selections made cell by cell.
        /// </summary>
        private void ProjectGridView_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                SavePartDataIfExists();
                JianViewProjectModel model = e.Cell.OwningRow.DataBoundItem as JianViewProjectModel;
                ReloadPartData(model);
            }
        }

        /// <summary>
        /// Turns the part models into display text. A full amount shows "全", a custom amount shows
        /// the number, and a multiple shows "N倍" with ",不小于M" when a minimum is set (Multiple 2,
        /// MinAmount 5 → "2倍,不小于5"). A random setting shows "min;start;end;max". An unset amount
        /// shows nothing, and the empty default part name shows "(默认)".
        /// </summary>
        private void PartSettingGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header rows have a negative index and no bound item.
            if (e.RowIndex < 0) { return; }
            var grid = (DataGridView)sender;
            var row = grid.Rows[e.RowIndex];
            PartData rowModel = (PartData)row.DataBoundItem;
            if (rowModel == null) { return; }
            XFunc<string, AmountSetting> parseAmountSetting = (amountSetting) =>
            {
                if (amountSetting != null)
                {
                    string v;
                    switch (amountSetting.Type)
                    {
                        case AmountSettingType.Full:
                            v = "全";
                            break;
                        case AmountSettingType.Custom:
                            v = $"{amountSetting.Amount.Value}";
                            break;
                        case AmountSettingType.Multiple:
                            v = $"{amountSetting.Multiple}倍";
                            if (amountSetting.MinAmount.HasValue)
                            {
                                v += $",不小于{amountSetting.MinAmount.Value}";
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Type");
                    }
                    return v;
                }
                else
                {
                    return null;
                }
            };
            XFunc<string, RandomSetting> parseRandomSetting = (randomSetting) =>
            {
                if (randomSetting == null) { return string.Empty; }
                else
                {
                    return $"{randomSetting.MinValue};{randomSetting.StartValue};{randomSetting.EndValue};{randomSetting.MaxValue}";
                }
            };
            // Columns are matched by looking up the cell of the named column in this row and
            // comparing its ColumnIndex.
            if (e.ColumnIndex == row.Cells[PartSettingGridView_CheckAmountSetting.Name].ColumnIndex)
            {
                e.Value = parseAmountSetting(rowModel.CheckAmountSetting);
            }
            else if (e.ColumnIndex == row.Cells[PartSettingGridView_TotalSetting.Name].ColumnIndex)
            {
                e.Value = parseAmountSetting(rowModel.TotalSetting);
            }
            else if (e.ColumnIndex == row.Cells[PartSettingGridView_RandomSetting.Name].ColumnIndex)
            {
                e.Value = parseRandomSetting(rowModel.RandomSetting);
            }
            else if (e.ColumnIndex == row.Cells[PartSettingGridView_Name.Name].ColumnIndex)
            {
                if (string.IsNullOrEmpty(rowModel.Name))
                {
                    e.Value = "(默认)";
                }
                else
                {
                    e.Value = rowModel.Name;
                }
            }
        }

        /// <summary>
        /// Fills the two unbound project columns: the spreadsheet row as text, and "主控项目" or "一般项目"
        /// according to IsPrimary.
        /// </summary>
        private void ProjectGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) { return; }
            var grid = (DataGridView)sender;
            var row = grid.Rows[e.RowIndex];
            JianViewProjectModel rowModel = (JianViewProjectModel)row.DataBoundItem;
            if (rowModel == null) { return; }
            if (e.ColumnIndex == row.Cells[ProjectGridView_RowNumber.Name].ColumnIndex)
            {
                e.Value = rowModel.Row.ToString();
            }
            else if (e.ColumnIndex == row.Cells[ProjectGridView_Type.Name].ColumnIndex)
            {
                e.Value = rowModel.IsPrimary ? "主控项目" : "一般项目";
            }
        }

        /// <summary>
        /// On Delete, fully selected rows are removed from the project list. Name or number cells
        /// that are only selected are blanked instead; those edits also reach removed rows, which
        /// does no harm. Nothing reaches the spreadsheet until Save.
        /// </summary>
        private void ProjectGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (ProjectGridView.SelectedCells.Count == 0)
                {
                    return;
                }
                int col_name = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Name.Name].ColumnIndex;
                int col_number = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Number.Name].ColumnIndex;
                int col_rownumber = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_RowNumber.Name].ColumnIndex;
                int col_type = ProjectGridView.SelectedCells[0].OwningRow.Cells[ProjectGridView_Type.Name].ColumnIndex;
                List<JianViewProjectModel> removes = new List<JianViewProjectModel>();
                // Multiple selected rows can point to the same model; the Contains check keeps one
                // entry each.
                foreach (DataGridViewRow row in ProjectGridView.SelectedRows)
                {
                    JianViewProjectModel rowModel = (JianViewProjectModel)row.DataBoundItem;
                    if (!removes.Contains(rowModel))
                    {
                        removes.Add(rowModel);
                    }
                }

                foreach (DataGridViewCell cell in ProjectGridView.SelectedCells)
                {
                    JianViewProjectModel rowModel = (JianViewProjectModel)cell.OwningRow.DataBoundItem;
                    if (cell.ColumnIndex == col_name)
                    {
                        rowModel.Name = string.Empty;
                    }
                    else if (cell.ColumnIndex == col_number)
                    {
                        rowModel.Number = string.Empty;
                    }
                }
                if (removes.HasLength())
                {
                    // The grid is unbound before the list shrinks and rebound by
                    // ReloadJianProjects, because a plain List raises no change events the grid
                    // could follow.
                    ProjectGridView.DataSource = null;
                    foreach (JianViewProjectModel r in removes)
                    {
                        _jianModel.Projects.Remove(r);
                    }
                    ReloadJianProjects();
                }
                ProjectGridView.Refresh();
            }
        }

        /// <summary>
        /// On Delete, clears the settings under the selected cells of the three setting columns;
        /// name cells are ignored. The change lives only in the PartData rows until
        /// SavePartDataIfExists copies them to the project.
        /// </summary>
        private void PartSettingGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (PartSettingGridView.SelectedCells.Count == 0)
                {
                    return;
                }
                int col_r = PartSettingGridView.SelectedCells[0].OwningRow.Cells[PartSettingGridView_RandomSetting.Name].ColumnIndex;
                int col_t = PartSettingGridView.SelectedCells[0].OwningRow.Cells[PartSettingGridView_TotalSetting.Name].ColumnIndex;
                int col_a = PartSettingGridView.SelectedCells[0].OwningRow.Cells[PartSettingGridView_CheckAmountSetting.Name].ColumnIndex;
                foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
                {
                    PartData rowModel = (PartData)cell.OwningRow.DataBoundItem;
                    if (cell.ColumnIndex == col_r)
                    {
                        rowModel.RandomSetting = null;
                    }
                    else if (cell.ColumnIndex == col_a)
                    {
                        rowModel.CheckAmountSetting = null;
                    }
                    else if (cell.ColumnIndex == col_t)
                    {
                        rowModel.TotalSetting = null;
                    }
                }
                PartSettingGridView.Refresh();
            }
        }

        /// <summary>
        /// Double-clicking a setting cell opens the matching editor; the name column and header
        /// cells do nothing.
        /// </summary>
        private void PartSettingGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            var grid = (DataGridView)sender;
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.OwningRow.Cells[PartSettingGridView_RandomSetting.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedRandom();
            }
            else if (cell.OwningRow.Cells[PartSettingGridView_CheckAmountSetting.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedCheckAmount();
            }
            else if (cell.OwningRow.Cells[PartSettingGridView_TotalSetting.Name].ColumnIndex == e.ColumnIndex)
            {
                EditSelectedTotalSetting();
            }
        }

        /// <summary>
        /// A right-click on a cell outside the current selection resets the selection to that cell.
        /// A click inside the selection keeps it, so the menu edit applies to every selected row.
        /// Only the menu item for the clicked column is made visible.
        /// </summary>
        private void PartSettingGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var grid = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                var row = grid.Rows[e.RowIndex];
                var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (!grid.SelectedCells.Contains(cell))
                {
                    foreach (DataGridViewCell c in grid.SelectedCells)
                    {
                        c.Selected = false;
                    }
                    cell.Selected = true;
                }
                Menu_EditTotalAmount.Visible = e.ColumnIndex == row.Cells[PartSettingGridView_TotalSetting.Name].ColumnIndex;
                Menu_EditCheckAmount.Visible = e.ColumnIndex == row.Cells[PartSettingGridView_CheckAmountSetting.Name].ColumnIndex;
                Menu_EditRandom.Visible = e.ColumnIndex == row.Cells[PartSettingGridView_RandomSetting.Name].ColumnIndex;
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        /// <summary>
        /// Drops selected cells outside the check-amount column, seeds the dialog from the first
        /// remaining cell's row, and on OK writes the result to every still-selected row. The
        /// dialog's answer is read in priority order: full, then a fixed number, then a multiple
        /// with optional minimum, else cleared. Example: answering a fixed 8 gives each selected
        /// part Custom with Amount 8.
        /// </summary>
        private void EditSelectedCheckAmount()
        {
            if (PartSettingGridView.SelectedCells.Count == 0)
            {
                return;
            }
            int col_t = PartSettingGridView.SelectedCells[0].OwningRow.Cells[PartSettingGridView_CheckAmountSetting.Name].ColumnIndex;
            foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
            {
                if (col_t != cell.ColumnIndex)
                {
                    cell.Selected = false;
                }
            }
            DataGridViewCell selectedCell = PartSettingGridView.SelectedCells.GetFirstOrDefault<DataGridViewCell>();
            if (selectedCell == null) { return; }
            PartData rowModel = (PartData)selectedCell.OwningRow.DataBoundItem;
            // The dialog's first argument is true only when the current setting is full and null
            // otherwise, never false.
            using (JianPageCheckNumberEditDialog dlg = new JianPageCheckNumberEditDialog(rowModel.CheckAmountSetting?.Type == AmountSettingType.Full ? true : (bool?)null, rowModel.CheckAmountSetting?.Multiple, rowModel.CheckAmountSetting?.MinAmount, rowModel.CheckAmountSetting?.Amount))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
                    {
                        PartData selectRow = (PartData)cell.OwningRow.DataBoundItem;
                        if (dlg.IsCheckFull == true)
                        {
                            selectRow.CheckAmountSetting = new AmountSetting()
                            {
                                Type = AmountSettingType.Full
                            };
                        }
                        else if (dlg.CheckNumber != null)
                        {
                            selectRow.CheckAmountSetting = new AmountSetting()
                            {
                                Type = AmountSettingType.Custom,
                                Amount = dlg.CheckNumber.Value,
                            };
                        }
                        else if (dlg.CheckMultiple != null)
                        {
                            selectRow.CheckAmountSetting = new AmountSetting()
                            {
                                Type = AmountSettingType.Multiple,
                                Multiple = dlg.CheckMultiple.Value,
                                MinAmount = dlg.MinCheckNumber,
                            };
                        }
                        else
                        {
                            selectRow.CheckAmountSetting = null;
                        }
                    }
                    PartSettingGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// Same narrow, seed, apply-to-all pattern as the check-amount editor, but for the total
        /// column, which is visible only while a total column is chosen.
        /// </summary>
        private void EditSelectedTotalSetting()
        {
            if (PartSettingGridView.SelectedCells.Count == 0)
            {
                return;
            }
            int col_t = PartSettingGridView.SelectedCells[0].OwningRow.Cells[PartSettingGridView_TotalSetting.Name].ColumnIndex;
            foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
            {
                if (col_t != cell.ColumnIndex)
                {
                    cell.Selected = false;
                }
            }
            DataGridViewCell selectedCell = PartSettingGridView.SelectedCells.GetFirstOrDefault<DataGridViewCell>();
            if (selectedCell == null) { return; }
            PartData rowModel = (PartData)selectedCell.OwningRow.DataBoundItem;
            using (JianPageCheckNumberEditDialog dlg = new JianPageCheckNumberEditDialog(rowModel.TotalSetting?.Type == AmountSettingType.Full ? true : (bool?)null, rowModel.TotalSetting?.Multiple, rowModel.TotalSetting?.MinAmount, rowModel.TotalSetting?.Amount))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
                    {
                        PartData selectRow = (PartData)cell.OwningRow.DataBoundItem;
                        if (dlg.IsCheckFull == true)
                        {
                            selectRow.TotalSetting = new AmountSetting()
                            {
                                Type = AmountSettingType.Full
                            };
                        }
                        else if (dlg.CheckNumber != null)
                        {
                            selectRow.TotalSetting = new AmountSetting()
                            {
                                Type = AmountSettingType.Custom,
                                Amount = dlg.CheckNumber.Value,
                            };
                        }
                        else if (dlg.CheckMultiple != null)
                        {
                            selectRow.TotalSetting = new AmountSetting()
                            {
                                Type = AmountSettingType.Multiple,
                                Multiple = dlg.CheckMultiple.Value,
                                MinAmount = dlg.MinCheckNumber
                            };
                        }
                        else
                        {
                            selectRow.TotalSetting = null;
                        }
                    }
                    PartSettingGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// Same pattern for the random column, except that OK always stores a new RandomSetting,
        /// even with empty values, so this dialog cannot clear a setting; Delete is the way to
        /// clear it.
        /// </summary>
        private void EditSelectedRandom()
        {
            if (PartSettingGridView.SelectedCells.Count == 0)
            {
                return;
            }
            int col_r = PartSettingGridView.SelectedCells[0].OwningRow.Cells[PartSettingGridView_RandomSetting.Name].ColumnIndex;
            foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
            {
                if (col_r != cell.ColumnIndex)
                {
                    cell.Selected = false;
                }
            }
            DataGridViewCell selectedCell = PartSettingGridView.SelectedCells.GetFirstOrDefault<DataGridViewCell>();
            if (selectedCell == null) { return; }
            PartData rowModel = (PartData)selectedCell.OwningRow.DataBoundItem;
            using (JianPageRandomEditDialog dlg = new JianPageRandomEditDialog(rowModel.RandomSetting?.StartValue, rowModel.RandomSetting?.EndValue, rowModel.RandomSetting?.MinValue, rowModel.RandomSetting?.MaxValue))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (DataGridViewCell cell in PartSettingGridView.SelectedCells)
                    {
                        PartData selectRow = (PartData)cell.OwningRow.DataBoundItem;
                        selectRow.RandomSetting = new RandomSetting()
                        {
                            StartValue = dlg.StartValue,
                            EndValue = dlg.EndValue,
                            MinValue = dlg.MinValue,
                            MaxValue = dlg.MaxValue
                        };
                    }
                    PartSettingGridView.Refresh();
                }
            }
        }

        private void Menu_EditTotalAmount_Click(object sender, EventArgs e)
        {
            EditSelectedTotalSetting();
        }

        private void Menu_EditCheckAmount_Click(object sender, EventArgs e)
        {
            EditSelectedCheckAmount();
        }

        private void Menu_EditRandom_Click(object sender, EventArgs e)
        {
            EditSelectedRandom();
        }

        /// <summary>
        /// The model is first bound here, after the window exists, and only then is the owner told
        /// the form is shown.
        /// </summary>
        private void JianV4SettingForm_Shown(object sender, EventArgs e)
        {
            BindJianModel();
            _showCallback.Invoke();
        }

        /// <summary>
        /// Runs on every close, and closing is never cancelled here.
        /// </summary>
        private void JianV4SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _closeCallback.Invoke();
        }

        /// <summary>
        /// Maps each distinct row of the selection to the text across it. Rows are found by
        /// resolving the merge range at the selection's last column, so rows inside one merged
        /// range count once. Each row's name joins the text of every distinct merged range across
        /// the selected columns, with newlines removed. Example: if rows 3 and 4 share one merged
        /// range in the last column, they give one key and one name.
        /// </summary>
        private Dictionary<CellPosition, string> GetSelectPostionAndName(AxCell cell)
        {
            CellArea area = GetSelectedArea(cell);
            List<CellPosition> rows = new List<CellPosition>();
            if (area != null)
            {
                for (int row = area.StartRow; row <= area.EndRow; row++)
                {
                    int col = area.EndCol;
                    var position = GetMergeRangePostion(cell, new CellPosition()
                    {
                        Col = col,
                        Row = row,
                        Sheet = area.Sheet
                    });
                    if (!rows.Exists(m => m.Sheet == position.Sheet && m.Row == position.Row && m.Col == position.Col))
                    {
                        rows.Add(position);
                    }
                }
            }
            // When no area is selected, rows stays empty, so this loop never reads the null area's
            // columns.
            Dictionary<CellPosition, string> result = new Dictionary<CellPosition, string>();
            foreach (var r in rows)
            {
                List<CellPosition> cols = new List<CellPosition>();
                for (int col = area.StartCol; col <= area.EndCol; col++)
                {
                    var position = GetMergeRangePostion(cell, new CellPosition()
                    {
                        Col = col,
                        Row = r.Row,
                        Sheet = r.Sheet
                    });
                    if (!cols.Exists(m => m.Sheet == position.Sheet && m.Row == position.Row && m.Col == position.Col))
                    {
                        cols.Add(position);
                    }
                }
                string v = string.Empty;
                foreach (var c in cols)
                {
                    v += GetCellString(cell, c);
                }
                v = v.Replace(Environment.NewLine, string.Empty);
                result.Add(r, v);
            }
            return result;
        }

        /// <summary>
        /// Adds or updates a project for each row found in the spreadsheet selection, named from
        /// that row's text. A project already on the same row keeps its part settings but gets the
        /// new name and type, and its number is reset to empty. A new project starts with empty
        /// part dictionaries. The grid is unbound while the list changes, then re-sorted and
        /// rebound.
        /// </summary>
        public void AddProject(bool isPrimary)
        {
            var result = GetSelectPostionAndName(_cell);
            string txtSamplingCount = "";
            AmountSetting total = null;
            if (!string.IsNullOrEmpty(txtSamplingCount))
            {
                if (txtSamplingCount.StartsWith("全"))
                {
                    total = new AmountSetting()
                    {
                        Type = AmountSettingType.Full
                    };
                }
                else
                {
                    double v;
                    if (double.TryParse(txtSamplingCount, out v))
                    {
                        total = new AmountSetting()
                        {
                            Type = AmountSettingType.Custom,
                            Amount = v
                        };
                    }
                    else if (txtSamplingCount.IndexOf("<") >= 0)
                    {
                        var txts = txtSamplingCount.Split("<".ToCharArray());
                        if (txts.Length == 2)
                        {
                            double mult, min;
                            if (double.TryParse(txts[0], out mult) && double.TryParse(txts[1], out min))
                            {
                                total = new AmountSetting()
                                {
                                    Type = AmountSettingType.Multiple,
                                    Multiple = mult,
                                    MinAmount = min
                                };
                            }
                        }
                    }
                }
            }
            string number = "";
            ProjectGridView.DataSource = null;
            foreach (var r in result)
            {
                CellPosition p = r.Key;
                string name = r.Value;
                // Projects are matched by spreadsheet row alone, so re-adding a row changes the
                // existing project instead of duplicating it.
                JianViewProjectModel projectModel = _jianModel.Projects.GetFirstOrDefault(m => m.Row == p.Row);
                if (projectModel != null)
                {
                    projectModel.Name = name;
                    projectModel.IsPrimary = isPrimary;
                    projectModel.Number = number;
                }
                else
                {
                    _jianModel.Projects.Add(new JianViewProjectModel()
                    {
                        Row = p.Row,
                        Name = name,
                        IsPrimary = isPrimary,
                        Number = number,
                        PartCheckAmountSettings = new Dictionary<string, AmountSetting>(),
                        PartRandomSettings = new Dictionary<string, RandomSetting>(),
                        PartTotalSettings = new Dictionary<string, AmountSetting>()
                    });
                }
            }
            ReloadJianProjects();
        }

        /// <summary>
        /// Stores the first selected cell as the capacity position, sheet included, and shows it as
        /// column name plus row. A selection whose first cell is row 1, column 1 is rejected with
        /// the same message as an empty selection. The count check comes first so an empty list is
        /// never indexed.
        /// </summary>
        public void GetCapacityPositionFromCell()
        {
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.CapacityPosition = selectedPositions[0];
            CapacityPositionTextBox.Text = $"{GetExcelColumnName(_jianModel.CapacityPosition.Col)}{_jianModel.CapacityPosition.Row}";
        }

        /// <summary>
        /// Keeps only the column of the first selected cell. Row and sheet are dropped; at save
        /// each project's row and the view's sheet are paired with it. Example: selecting a cell in
        /// column 6 stores 6, and a project on row r is saved at column 6, row r.
        /// </summary>
        public void GetMinCheckAmountColFromCell()
        {
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.MinCheckAmountColumn = selectedPositions[0].Col;
            MinCheckAmountColumnTextBox.Text = _jianModel.MinCheckAmountColumn.Value.ToString();
        }

        /// <summary>
        /// Same selection checks as the other column pickers; the chosen column becomes every
        /// project's check-amount column on this sheet.
        /// </summary>
        public void GetCheckAmountColFromCell()
        {
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.CheckAmountColumn = selectedPositions[0].Col;
            CheckAmountColumnTextBox.Text = _jianModel.CheckAmountColumn.Value.ToString();
        }

        /// <summary>
        /// Same as the other column pickers, for the record column that also carries the link set
        /// during save.
        /// </summary>
        public void GetCheckRecordColFromCell()
        {
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.RecordColumn = selectedPositions[0].Col;
            CheckRecordColumnTextBox.Text = _jianModel.RecordColumn.Value.ToString();
        }

        /// <summary>
        /// Same as the other column pickers, for the result column that is linked during save.
        /// </summary>
        public void GetCheckResultColFromCell()
        {
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.ResultColumn = selectedPositions[0].Col;
            CheckResultColumnTextBox.Text = _jianModel.ResultColumn.Value.ToString();
        }

        /// <summary>
        /// Picks the optional total column and makes the total-setting column of the part grid
        /// visible. ClearTotalColLinkLabel undoes this.
        /// </summary>
        public void GetSamplingColFromCell()
        {
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            _jianModel.TotalColumn = selectedPositions[0].Col;
            SamplingColumnTextBox.Text = _jianModel.TotalColumn.Value.ToString();
            PartSettingGridView_TotalSetting.Visible = true;
        }

        /// <summary>
        /// Reads each project's number from the cell at its own row and the first selected cell's
        /// column, on the selection's sheet and through any merged range there. With no projects it
        /// returns before checking the selection.
        /// </summary>
        public void GetNumberTextFromCell()
        {
            if (!_jianModel.Projects.HasLength())
            {
                return;
            }
            List<CellPosition> selectedPositions = GetCellPositions(_cell, GetSelectedArea(_cell));
            if (selectedPositions.Count > 0 && selectedPositions[0].Row == 1 && selectedPositions[0].Col == 1)
            {
                throw new BizException("请先选中表格位置");
            }
            if (selectedPositions.Count == 0)
            {
                throw new BizException("请先选中表格位置");
            }
            var startPos = selectedPositions[0];
            ProjectGridView.DataSource = null;
            foreach (var project in _jianModel.Projects)
            {
                int row = project.Row;
                int col = startPos.Col;
                var p = GetMergeRangePostion(_cell, new CellPosition()
                {
                    Sheet = startPos.Sheet,
                    Row = row,
                    Col = col
                });
                string txtCheckNumber = GetCellString(_cell, p);
                project.Number = txtCheckNumber;
            }
            ReloadJianProjects();
        }

        /// <summary>
        /// After confirmation, removes the V4, V3 and older stored models from the spreadsheet and
        /// closes without saving. Cell variables and links are not touched here.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "确定要清除检验批设置？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                RemoveJianV4Model(_cell);
                RemoveJianV3Model(_cell);
                RemoveJianModel(_cell);
                Close();
            }
        }

        /// <summary>
        /// Writes the view back to the spreadsheet. It first copies the part grid to its project,
        /// requires the four columns and the capacity position, and checks each project's part
        /// settings. The stored model is then read fresh, so projects on other sheets survive, and
        /// this sheet's projects are rebuilt from the view. Finally the older formats are replaced,
        /// cell variables are deleted and links are set.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            SavePartDataIfExists();
            if (_jianModel.CheckAmountColumn == null)
            {
                throw new BizException("请设置实际列");
            }
            if (_jianModel.MinCheckAmountColumn == null)
            {
                throw new BizException("请设置最小列");
            }
            if (_jianModel.ResultColumn == null)
            {
                throw new BizException("请设置结果列");
            }
            if (_jianModel.RecordColumn == null)
            {
                throw new BizException("请设置记录列");
            }
            if (_jianModel.CapacityPosition == null)
            {
                throw new BizException("请设置容量坐标");
            }
            // Within one project, part check settings must be all full or all not full. Example:
            // default part full and part "A" Custom 5 is rejected. Totals get the same check only
            // while a total column is chosen, since otherwise they are not saved.
            foreach (JianViewProjectModel p in _jianModel.Projects)
            {
                if (p.PartCheckAmountSettings.Any(m => m.Value.Type == AmountSettingType.Full) &&
                    p.PartCheckAmountSettings.Any(m => m.Value.Type != AmountSettingType.Full))
                {
                    throw new BizException($"项目“{p.Name}”的抽样数设置必须都为“全”或都不是“全”");
                }
                if (_jianModel.TotalColumn != null)
                {
                    if (p.PartTotalSettings.Any(m => m.Value.Type == AmountSettingType.Full) &&
                        p.PartTotalSettings.Any(m => m.Value.Type != AmountSettingType.Full))
                    {
                        throw new BizException($"项目“{p.Name}”的样本数设置必须都为“全”或都不是“全”");
                    }
                }
            }

            // Read again from the spreadsheet rather than from the view, because the view dropped
            // every project stored for other sheets.
            var storedModel = GetJianModel(_cell) ?? new JianV4Model();
            storedModel.CapacityPosition = _jianModel.CapacityPosition;
            storedModel.PartAndUnits = _jianModel.PartAndUnits;
            if (storedModel.Projects == null)
            {
                storedModel.Projects = new List<Project>();
            }
            List<Project> toRemovePro = new List<Project>();

            // Any stored project with at least one position on this sheet is dropped, and the
            // view's projects take its place.
            foreach (var storedProject in storedModel.Projects)
            {
                if ((storedProject.MinCheckAmountPosition?.Sheet == _jianModel.Sheet ||
                    storedProject.CheckAmountPosition?.Sheet == _jianModel.Sheet ||
                    storedProject.RecordPosition?.Sheet == _jianModel.Sheet ||
                    storedProject.ResultPosition?.Sheet == _jianModel.Sheet ||
                    storedProject.TotalPosition?.Sheet == _jianModel.Sheet))
                {
                    toRemovePro.Add(storedProject);
                }
            }
            foreach (var storedProject in toRemovePro)
            {
                storedModel.Projects.Remove(storedProject);
            }
            foreach (JianViewProjectModel p in _jianModel.Projects)
            {
                // Every position is built from the sheet-wide column and the project's own row on
                // the view's sheet. Total position and part totals are stored only when a total
                // column is chosen.
                var newProject = new Project()
                {
                    Name = p.Name,
                    Number = p.Number,
                    IsPrimary = p.IsPrimary,

                    CheckAmountPosition = new CellPosition()
                    {
                        Col = _jianModel.CheckAmountColumn.Value,
                        Row = p.Row,
                        Sheet = _jianModel.Sheet
                    },
                    MinCheckAmountPosition = new CellPosition()
                    {
                        Col = _jianModel.MinCheckAmountColumn.Value,
                        Row = p.Row,
                        Sheet = _jianModel.Sheet
                    },
                    ResultPosition = new CellPosition()
                    {
                        Col = _jianModel.ResultColumn.Value,
                        Row = p.Row,
                        Sheet = _jianModel.Sheet
                    },
                    RecordPosition = new CellPosition()
                    {
                        Col = _jianModel.RecordColumn.Value,
                        Row = p.Row,
                        Sheet = _jianModel.Sheet
                    },
                    PartCheckAmountSettings = p.PartCheckAmountSettings,
                    PartRandomSettings = p.PartRandomSettings,
                    TotalPosition = _jianModel.TotalColumn != null ? new CellPosition() { Col = _jianModel.TotalColumn.Value, Row = p.Row, Sheet = _jianModel.Sheet } : null,
                    PartTotalSettings = _jianModel.TotalColumn != null ? p.PartTotalSettings : null,
                };
                storedModel.Projects.Add(newProject);
            }

            // Drops projects, from any sheet, that lack one of the four required positions. While
            // this sheet has a total column it also drops those without a total position, which
            // includes other sheets' projects stored without one.
            List<Project> incompleteProjects = new List<Project>();
            foreach (var p in storedModel.Projects)
            {
                if (!(p.MinCheckAmountPosition != null &&
                    p.CheckAmountPosition != null &&
                    p.RecordPosition != null &&
                    p.ResultPosition != null) ||
                    (_jianModel.TotalColumn != null && p.TotalPosition == null))
                {
                    incompleteProjects.Add(p);
                }
            }
            foreach (var p in incompleteProjects)
            {
                storedModel.Projects.Remove(p);
            }
            // After removing both older formats, only the V4 model remains in the spreadsheet.
            RemoveJianModel(_cell);

            RemoveJianV3Model(_cell);
            SaveJianV4Model(_cell, storedModel);
            // Runs for every stored project, not only this sheet's. Any cell variable at each
            // position is deleted; the record cell is linked to node "b108" when a part check
            // setting is full and its link is cleared otherwise; the result cell is always linked
            // to node "b110".
            foreach (var p in storedModel.Projects)
            {
                if (p.TotalPosition != null)
                {
                    DeleteCellVar(_cell, p.TotalPosition);
                }
                if (p.MinCheckAmountPosition != null)
                {
                    DeleteCellVar(_cell, p.MinCheckAmountPosition);
                }
                if (p.CheckAmountPosition != null)
                {
                    DeleteCellVar(_cell, p.CheckAmountPosition);
                }
                if (p.RecordPosition != null)
                {
                    DeleteCellVar(_cell, p.RecordPosition);
                }
                if (p.ResultPosition != null)
                {
                    DeleteCellVar(_cell, p.ResultPosition);
                }
                if (p.RecordPosition != null)
                {
                    if (p.PartCheckAmountSettings.Any(m => m.Value.Type == AmountSettingType.Full))
                    {
                        _commandSender.Send(new SetLinkToCellAreaCommand()
                        {
                            Cell = _cell,
                            LinkNodeCode = "b108",
                            Area = new CellArea()
                            {
                                Sheet = p.RecordPosition.Sheet,
                                StartCol = p.RecordPosition.Col,
                                EndCol = p.RecordPosition.Col,
                                StartRow = p.RecordPosition.Row,
                                EndRow = p.RecordPosition.Row
                            }
                        });
                    }
                    else
                    {
                        _commandSender.Send(new ClearLinkToCellCommand()
                        {
                            Cell = _cell,
                            Area = new CellArea()
                            {
                                Sheet = p.RecordPosition.Sheet,
                                StartCol = p.RecordPosition.Col,
                                EndCol = p.RecordPosition.Col,
                                StartRow = p.RecordPosition.Row,
                                EndRow = p.RecordPosition.Row
                            }
                        });
                    }
                }
                if (p.ResultPosition != null)
                {
                    _commandSender.Send(new SetLinkToCellAreaCommand()
                    {
                        Cell = _cell,
                        LinkNodeCode = "b110",
                        Area = new CellArea()
                        {
                            Sheet = p.ResultPosition.Sheet,
                            StartCol = p.ResultPosition.Col,
                            EndCol = p.ResultPosition.Col,
                            StartRow = p.ResultPosition.Row,
                            EndRow = p.ResultPosition.Row
                        }
                    });
                }
            }
            // The capacity cell gets a tip only when there is more than the default part; for
            // example, PartAndUnits with keys "" and "A" has count 2. Otherwise the tip is set to
            // empty text.
            _cell.SetCellTip(_jianModel.CapacityPosition.Col, _jianModel.CapacityPosition.Row,
                _jianModel.CapacityPosition.Sheet, _jianModel.PartAndUnits?.Count > 1 ? "双击本格填写容量" : string.Empty);
            MessageBox.Show(this, "保存成功");
        }

        /// <summary>
        /// Lets the user edit the part-to-unit map. On OK the current project's grid is first
        /// written back using the old part list; then the map is replaced and the grid rebuilt from
        /// the new one. Settings for removed parts drop out of this project at its next write-back,
        /// while other projects keep them until their own grid is loaded and written back.
        /// </summary>
        private void PartManagerButton_Click(object sender, EventArgs e)
        {
            using (JianV4PartManagerForm dlg = new JianV4PartManagerForm(_jianModel.PartAndUnits))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    SavePartDataIfExists();
                    _jianModel.PartAndUnits = dlg.PartData;
                    ReloadPartData();
                }
            }
        }

        /// <summary>
        /// Clears only the view; on the next save this sheet's projects get no total position and
        /// no part totals.
        /// </summary>
        private void ClearTotalColLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _jianModel.TotalColumn = null;
            SamplingColumnTextBox.Text = string.Empty;
            PartSettingGridView_TotalSetting.Visible = false;
        }

        /// <summary>
        /// A click on the row-number or type cell moves the spreadsheet to that project's row. It
        /// scans from column 1 up to, but not including, GetCols, and selects the first cell whose
        /// area spans a single row, skipping cells merged across rows. Focus then returns to the
        /// grid so keyboard edits keep working. Clicks on name or number cells do nothing here.
        /// </summary>
        private void ProjectGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var grid = (DataGridView)sender;
            if (e.RowIndex < 0) { return; }
            var row = grid.Rows[e.RowIndex];
            JianViewProjectModel rowModel = (JianViewProjectModel)row.DataBoundItem;
            if (e.ColumnIndex == row.Cells[ProjectGridView_Type.Name].ColumnIndex ||
                e.ColumnIndex == row.Cells[ProjectGridView_RowNumber.Name].ColumnIndex)
            {
                int sheet = _jianModel.Sheet;
                for (int col = 1; col < _cell.GetCols(sheet); col++)
                {
                    var p = new CellPosition() { Sheet = sheet, Row = rowModel.Row, Col = col };
                    CellArea area = GetAreaOnPostion(_cell, p);
                    if (area.StartRow == area.EndRow)
                    {
                        CellUtils.Goto(_cell, p);
                        CellUtils.SelectRange(_cell, p);
                        ProjectGridView.Focus();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Escape closes the form, and the key is still passed on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The callback's Close goes straight to the form's own Close, so FormClosing and the close
        /// callback still run.
        /// </summary>
        void IJianV4SettingFormCallback.Close() => Close();

        /// <summary>
        /// One project row on the current sheet. Row is the spreadsheet row; cell positions are
        /// derived from it at save. The dictionaries are keyed by part name, with the empty key as
        /// the default part.
        /// </summary>
        private class JianViewProjectModel
        {
            public bool IsPrimary { get; set; }
            public string Name { get; set; }
            public string Number { get; set; }
            public int Row { get; set; }
            public Dictionary<string, AmountSetting> PartTotalSettings { get; set; }
            public Dictionary<string, AmountSetting> PartCheckAmountSettings { get; set; }
            public Dictionary<string, RandomSetting> PartRandomSettings { get; set; }
        }

        /// <summary>
        /// Per-sheet view of the settings. Sheet is fixed when the view is built and used for every
        /// position written at save. A null column means not chosen, and only TotalColumn may stay
        /// null at save.
        /// </summary>
        private class JianViewModel
        {
            public int Sheet { get; set; }
            public CellPosition CapacityPosition { get; set; }
            public int? TotalColumn { get; set; }
            public int? MinCheckAmountColumn { get; set; }
            public int? CheckAmountColumn { get; set; }
            public int? RecordColumn { get; set; }
            public int? ResultColumn { get; set; }
            public List<JianViewProjectModel> Projects { get; set; }
            public Dictionary<string, string> PartAndUnits { get; set; }
        }

        /// <summary>
        /// One part row of the part grid for the selected project; a null setting means that part
        /// has no such setting and gets no dictionary entry when written back.
        /// </summary>
        private class PartData
        {
            public string Name { get; set; }
            public AmountSetting TotalSetting { get; set; }
            public AmountSetting CheckAmountSetting { get; set; }
            public RandomSetting RandomSetting { get; set; }
        }
    }
}
