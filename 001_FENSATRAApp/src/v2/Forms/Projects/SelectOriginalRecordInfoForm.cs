/*
 * Runs a dialog that gathers the settings for generating an original-record table: which template
 * table to use, whether to fill random sample numbers, and the axis lines for each capacity type.
 * The constructor turns the given capacity names into grid rows and adds one empty-named default
 * row. The Shown handler then loads the saved axes, the app settings and the list of template
 * tables. The left grid selects which row the main text box edits, and the hidden right panel
 * lists saved axes that are stored through command-bus calls. Submit fetches the chosen table's
 * cell bytes, splits each row's text into lines and hands a ResultModel to the caller's callback.
 */
using NY.Common.Delegates;
using NY.Common.EventArgs;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.Web.DTO;
using NY.Common.Win32;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Commands.UserSettings.Axises;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Entities.Mbs;
using WELMEREL.Contract.Entities.UserSettings;
using DeleteCommand = WELMEREL.Contract.Commands.UserSettings.Axises.DeleteCommand;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// Edits live mostly in memory: CapacityModel rows are updated from the text box, while saved
    /// axes are written back through Create, Update and Delete commands as the user works.
    /// </summary>
    public class SelectOriginalRecordInfoForm : NY.Common.WinForm.Dialogs.DialogBase
    {
        private NY.Common.Bus.ICommandSender _commandSender;
        private NY.Common.Bus.IEventPublisher _eventPublisher;
        private NY.Common.Logging.ILogFactory _logFactory;
        private ILog _log;
        /// <summary>
        /// Grid rows, one per distinct non-empty capacity name passed in, plus a final row with an
        /// empty Name that stands for the default entry.
        /// </summary>
        private List<CapacityModel> _capacityList;
        /// <summary>
        /// Table name from the app settings or from the switch dialog; null or empty means
        /// _defaultTableName is used for lookups.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// Invoked by Submit with this form and the result; Submit never closes the form itself, so
        /// the callback receives the form to do so.
        /// </summary>
        private XAction<Form, ResultModel> _okAction;
        /// <summary>
        /// Child records of the template root, loaded in the Shown handler; it stays null if the
        /// root is not found, and then ChangeTable and Submit both throw.
        /// </summary>
        private List<Info> _tables;
        /// <summary>
        /// True while the saved-axis panel is shown; OpenListLinkLabel flips it after resizing the
        /// form.
        /// </summary>
        private bool _listShow = false;
        /// <summary>
        /// The one open axis-builder window, if any; each builder's close callback sets it back to
        /// null.
        /// </summary>
        private AxisesBuilderForm _axisesBuilderForm;
        private string _systemTemplateDbFilePath;
        private string _defaultTableName = "国标原始记录GB50300-2013";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Button SubmitButton;
        private System.Windows.Forms.Label TableNameLabel;
        private System.Windows.Forms.DataGridView CapacityTypeGridView;
        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Panel ListPanel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox AxiseTextBox;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label splitLable1;
        private NY.Common.WinForm.UserControls.MyTreeView AxisesTreeView;
        private System.Windows.Forms.ContextMenuStrip AxisesMenu;
        private System.Windows.Forms.ToolStripMenuItem AxisesMenu_Delete;
        private System.Windows.Forms.ToolStripMenuItem AxisesMenu_AppendText;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox AxisesListContentTextBox;
        private System.Windows.Forms.LinkLabel CreateLinkLabel;
        private System.Windows.Forms.LinkLabel ChangeTableLinkLabel;
        private System.Windows.Forms.LinkLabel BuildAxises1LinkLabel;
        private System.Windows.Forms.LinkLabel BuildAxises2LinkLabel;
        private System.Windows.Forms.LinkLabel OpenListLinkLabel;
        private System.Windows.Forms.LinkLabel InsertChar1LinkLabel;
        private System.Windows.Forms.LinkLabel InsertChar2LinkLabel;
        private System.Windows.Forms.LinkLabel SaveToListLinkLabel;
        private System.Windows.Forms.CheckBox RandomCheckBox;
        private System.Windows.Forms.GroupBox ContentGroupBox;
        private System.Windows.Forms.GroupBox ListGroupBox;
        private System.Windows.Forms.Panel AxisesPanel;
        private System.Windows.Forms.Panel AxisesRightPanel;
        private System.Windows.Forms.Panel AxisesLeftPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn CapacityTypeGridView_Name;


        /// <summary>
        /// The template database path is fetched here, before any other member uses it. The
        /// capacity list is built before the form is shown, and the Shown handler binds it to the
        /// grid.
        /// </summary>
        public SelectOriginalRecordInfoForm(string[] capacityTypes, NY.Common.Bus.ICommandSender commandSender, NY.Common.Bus.IEventPublisher eventPublisher,
            NY.Common.Logging.ILogFactory logFactory, XAction<Form, ResultModel> okAction)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._log = logFactory.Create<SelectOriginalRecordInfoForm>();
            this._systemTemplateDbFilePath = commandSender.SendAndGetResult<string, GetSystemTemplateDbFilePathCommand>(new GetSystemTemplateDbFilePathCommand(), m => m.ReturnDbFilePath);
            this._okAction = okAction;

            InitializeComponent();
            // With auto-generation off, only the designer's Name column appears, and the Content
            // property never becomes a column.
            CapacityTypeGridView.AutoGenerateColumns = false;
            this._capacityList = new List<CapacityModel>();
            if (capacityTypes != null)
            {
                foreach (var capacityType in capacityTypes)
                {
                    // Null and empty names are skipped, so the only empty-named row is the default
                    // row added below. Duplicate names are kept here; Submit keeps only the first
                    // of them.
                    if (!string.IsNullOrEmpty(capacityType))
                    {
                        this._capacityList.Add(new CapacityModel
                        {
                            Name = capacityType,
                        });
                    }
                }
            }
            // The default row is always last. It shows as a placeholder label through
            // CellFormatting and becomes the empty-string key in the result.
            this._capacityList.Add(new CapacityModel
            {
                Name = string.Empty,
            });
        }

        /// <summary>
        /// Rebuilds the saved-axis tree from scratch, one flat top-level node per Axis, with the
        /// Axis kept in Tag for the edit, delete and append handlers.
        /// </summary>
        private void LoadAxises()
        {
            List<Axis> ls = _commandSender.SendAndGetResult<List<Axis>, QueryAxisesCommand>(new QueryAxisesCommand(), m => m.ReturnData);
            AxisesTreeView.Nodes.Clear();
            foreach (var axis in ls)
            {
                TreeNode node = new TreeNode();
                node.Text = axis.Name;
                node.Tag = axis;
                AxisesTreeView.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Appends content on its own line: a newline is added first only if the box already has
        /// text that does not end in one. For example, "A" plus "B" gives "A\r\nB", while "A\r\n"
        /// plus "B" also gives "A\r\nB".
        /// </summary>
        private void AddInText(string content)
        {
            if (string.IsNullOrEmpty(AxiseTextBox.Text) == false && AxiseTextBox.Text.EndsWith(Environment.NewLine) == false)
            {
                AxiseTextBox.AppendText(Environment.NewLine);
            }
            AxiseTextBox.AppendText(content);
        }

        /// <summary>
        /// TableNameLabel is AutoSize, so its Width reflects the new text once it is set, and the
        /// switch link is moved to sit 5 pixels after it. With the designer values X=5 and
        /// Width=97, the link lands at X=107.
        /// </summary>
        private void UpdateTableName(string tableName)
        {
            this.TableNameLabel.Text = string.IsNullOrEmpty(tableName) ? _defaultTableName : tableName;
            this.ChangeTableLinkLabel.Location = new Point(this.TableNameLabel.Location.X + this.TableNameLabel.Width + 5, this.ChangeTableLinkLabel.Location.Y);
        }

        /// <summary>
        /// Copies the main text box back into the CapacityModel stored in its Tag. This must run
        /// before the Tag moves to another row or before Submit reads the list, or the typed text
        /// is lost.
        /// </summary>
        private void UpdateCapacityAxise()
        {
            if (this.AxiseTextBox.Tag != null)
            {
                var capacityModel = (CapacityModel)this.AxiseTextBox.Tag;
                if (this.AxiseTextBox.Text != capacityModel.Content)
                {
                    capacityModel.Content = this.AxiseTextBox.Text;
                }
            }
        }

        /// <summary>
        /// Saves the right-hand text box into the saved Axis held in its Tag. An UpdateCommand is
        /// sent only when the text differs, and the in-memory Axis is updated afterwards so the
        /// next comparison sees the saved value.
        /// </summary>
        private void UpdateAxiseListContent()
        {
            if (this.AxisesListContentTextBox.Tag != null)
            {
                var axis = (Axis)this.AxisesListContentTextBox.Tag;
                if (this.AxisesListContentTextBox.Text != axis.Content)
                {
                    _commandSender.Send<UpdateCommand>(new UpdateCommand
                    {
                        Id = axis.Id,
                        Name = axis.Name,
                        Content = this.AxisesListContentTextBox.Text,
                    });
                    axis.Content = this.AxisesListContentTextBox.Text;
                }
            }
        }

        /// <summary>
        /// Opens the table picker with a name-to-cell-bytes map of every loaded table. The callback
        /// saves the choice to the app settings, closes the picker and refreshes the label.
        /// </summary>
        private void ChangeTable()
        {
            if (_tables == null || _tables.Count == 0)
            {
                throw new NY.Common.Exceptions.BizException("原始记录数据未找到");
            }
            Dictionary<string, byte[]> tableData = new Dictionary<string, byte[]>();
            foreach (var item in _tables)
            {
                // Only the first record seen for each name is fetched and kept, so one cell
                // request is made per distinct name.
                if (tableData.ContainsKey(item.Name) == false)
                {
                    var templateCellContent = this._commandSender.SendAndGetResult<byte[], GetInfoCellCommand>(new GetInfoCellCommand
                    {
                        DbFileName = this._systemTemplateDbFilePath,
                        InfoId = item.Id,
                    }, m => m.ReturnCellContent);
                    tableData.Add(item.Name, templateCellContent);
                }
            }
            using (SetDefaultOriginalRecordTableForm dialog = new SetDefaultOriginalRecordTableForm(tableData, this._tableName, (form, tableName) =>
             {
                 _commandSender.Send(new SaveAppSettingCommand { OriginalRecordTable = tableName });
                 form.Close();
                 // The choice is stored in _tableName as well as in the settings, so a Submit made
                 // afterwards looks up the new table without reloading the settings.
                 this._tableName = tableName;
                 UpdateTableName(this._tableName);
             }))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Loading happens here rather than in the constructor, after the controls exist.
        /// </summary>
        private void SelectOriginalRecordInfoForm_Shown(object sender, EventArgs e)
        {
            this.CapacityTypeGridView.DataSource = this._capacityList;
            this.LoadAxises();
            // The saved-axis panel starts hidden, and the form shrinks by the panel's width, 377
            // in the designer, so no empty space is left. OpenListLinkLabel adds the same width
            // back.
            this.AxisesRightPanel.Visible = false;
            this.Width = this.Width - this.AxisesRightPanel.Width;

            var appSettings = this._commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
            this._tableName = appSettings?.OriginalRecordTable;
            // When there are no settings, _tableName stays null, so the default table is used and
            // the random option is unchecked.
            this.RandomCheckBox.Checked = appSettings?.AutoFillRandom ?? false;
            this.UpdateTableName(this._tableName);

            var root = _commandSender.SendAndGetResult<Info, GetInfoByUriCommand>(new GetInfoByUriCommand
            {
                DbFileName = this._systemTemplateDbFilePath,
                InfoUri = "SYSTEM_TEMPLATE:全国系统模板/原始记录",
            }, m => m.ReturnInfo);
            if (root != null)
            {
                // Only the direct children of the root are queried; they are the tables that
                // ChangeTable offers and Submit searches by name.
                this._tables = this._commandSender.SendAndGetResult<List<Info>, QueryInfoByParentCommand>(new QueryInfoByParentCommand(_systemTemplateDbFilePath, root.Id), m => m.ReturnList);
            }
        }

        /// <summary>
        /// Only one builder window is kept open: any earlier one is closed before a new one is
        /// shown without blocking, owned by this form. Built text goes into the main text box on
        /// its own line.
        /// </summary>
        private void BuildAxises1LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this._axisesBuilderForm != null)
            {
                this._axisesBuilderForm.Close();
            }
            this._axisesBuilderForm = new AxisesBuilderForm(
                (form, text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (string.IsNullOrEmpty(AxiseTextBox.Text) == false && AxiseTextBox.Text.EndsWith(Environment.NewLine) == false)
                        {
                            AxiseTextBox.AppendText(Environment.NewLine);
                        }
                        AxiseTextBox.AppendText(text);
                    }
                },
                () =>
                {
                    // Clears the field when this builder closes, so the next click does not try to
                    // close a disposed window.
                    this._axisesBuilderForm = null;
                }
            );
            _axisesBuilderForm.StartPosition = FormStartPosition.CenterParent;
            _axisesBuilderForm.Show(this);
        }

        /// <summary>
        /// Same as BuildAxises1LinkLabel_LinkClicked, but the built text goes into the saved-axis
        /// text box.
        /// </summary>
        private void BuildAxises2LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this._axisesBuilderForm != null)
            {
                this._axisesBuilderForm.Close();
            }
            this._axisesBuilderForm = new AxisesBuilderForm(
                (form, text) =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (string.IsNullOrEmpty(AxisesListContentTextBox.Text) == false && AxisesListContentTextBox.Text.EndsWith(Environment.NewLine) == false)
                        {
                            AxisesListContentTextBox.AppendText(Environment.NewLine);
                        }
                        AxisesListContentTextBox.AppendText(text);
                    }
                },
                () =>
                {
                    this._axisesBuilderForm = null;
                }
            );
            _axisesBuilderForm.StartPosition = FormStartPosition.CenterParent;
            _axisesBuilderForm.Show(this);
        }

        /// <summary>
        /// The chosen character is appended at the end of the main text box, not at the caret, and
        /// no newline is added before it.
        /// </summary>
        private void InsertChar1LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FENSATRA.App.Forms.Dialogs.Shared.SpecialCharDialog inputBox = new FENSATRA.App.Forms.Dialogs.Shared.SpecialCharDialog())
            {
                inputBox.StartPosition = FormStartPosition.CenterScreen;
                if (inputBox.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {

                    this.AxiseTextBox.AppendText(inputBox.SpecialChar);
                }
            }
        }

        private void InsertChar2LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FENSATRA.App.Forms.Dialogs.Shared.SpecialCharDialog inputBox = new FENSATRA.App.Forms.Dialogs.Shared.SpecialCharDialog())
            {
                inputBox.StartPosition = FormStartPosition.CenterScreen;
                if (inputBox.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {

                    this.AxisesListContentTextBox.AppendText(inputBox.SpecialChar);
                }
            }
        }

        /// <summary>
        /// Saves any pending edit to the selected saved axis before the form closes. Unsaved text
        /// in the main box is only kept in the CapacityModel list.
        /// </summary>
        private void SelectOriginalRecordInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateAxiseListContent();
        }

        /// <summary>
        /// Row index -1 is the header row and is skipped. For the Name column, an empty Name is
        /// shown as a placeholder label instead of a blank cell.
        /// </summary>
        private void CapacityTypeGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            var gridView = (DataGridView)sender;
            var row = gridView.Rows[e.RowIndex];
            var model = (CapacityModel)row.DataBoundItem;
            if (e.ColumnIndex == row.Cells[this.CapacityTypeGridView_Name.Name].ColumnIndex)
            {
                if (string.IsNullOrEmpty(model.Name))
                {
                    e.Value = "(默认)";
                }
                else
                {
                    e.Value = model.Name;
                }
                return;
            }
        }


        /// <summary>
        /// Saves the text for the previously selected row first, then loads the newly selected row
        /// and makes it the Tag target. MultiSelect is off, so SelectedCells[0] is the single
        /// selected cell.
        /// </summary>
        private void CapacityTypeGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (CapacityTypeGridView.SelectedCells?.Count > 0)
            {
                UpdateCapacityAxise();
                var model = (CapacityModel)this.CapacityTypeGridView.SelectedCells[0].OwningRow.DataBoundItem;
                this.AxiseTextBox.Text = model.Content;
                this.AxiseTextBox.Tag = model;
            }
        }


        /// <summary>
        /// Shows or hides the saved-axis panel and widens or narrows the form by the panel's width.
        /// The flag is flipped last because the text and width calculations read its old value.
        /// </summary>
        private void OpenListLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = (LinkLabel)sender;
            this.AxisesRightPanel.Visible = !_listShow;
            linkLabel.Text = _listShow ? "常用轴线>>" : "<<常用轴线";
            this.Width = this.Width + (_listShow ? -1 * this.AxisesRightPanel.Width : this.AxisesRightPanel.Width);
            _listShow = !_listShow;
        }

        #region 右键
        /// <summary>
        /// Asks once for the whole selection, then for each node sends a DeleteCommand by Axis Id
        /// and removes the node from the tree.
        /// </summary>
        private void AxisesMenu_Delete_Click(object sender, EventArgs e)
        {
            List<TreeNode> nodes = AxisesTreeView.SelectedNodes;
            if (!nodes.HasLength()) return;
            if (MessageBox.Show(string.Format("确定要删除选中的{0}个节点！", nodes.Count), "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            foreach (var node in nodes)
            {
                Axis axis = (Axis)node.Tag;
                _commandSender.Send(new DeleteCommand { Id = axis.Id });
                AxisesTreeView.Nodes.Remove(node);
            }
        }

        /// <summary>
        /// Appends the content of each selected saved axis to the main box in selection order, each
        /// starting on its own line.
        /// </summary>
        private void AxisesMenu_AppendText_Click(object sender, EventArgs e)
        {
            List<TreeNode> nodes = AxisesTreeView.SelectedNodes;
            if (!nodes.HasLength()) return;
            foreach (var node in nodes)
            {
                var axis = (Axis)node.Tag;
                AddInText(axis.Content);
            }
        }
        #endregion 右键菜单end

        /// <summary>
        /// Saves the current list edit before appending the double-clicked axis to the main box.
        /// </summary>
        private void AxisesTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            UpdateAxiseListContent();
            var axis = (Axis)node.Tag;
            AddInText(axis.Content);
        }

        /// <summary>
        /// Selects all the text only for Ctrl+A exactly; other modifier combinations such as
        /// Ctrl+Shift+A are ignored.
        /// </summary>
        private void AxiseTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                ((TextBox)sender).SelectAll();
            }
        }

        /// <summary>
        /// The pending edit for the previous axis is saved before the Tag is switched, so
        /// UpdateAxiseListContent still compares against the old Axis.
        /// </summary>
        private void AxisesTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            UpdateAxiseListContent();
            var axis = (Axis)node.Tag;
            AxisesListContentTextBox.Text = axis.Content;
            AxisesListContentTextBox.Tag = axis;
        }

        private void AxisesListContentTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                ((TextBox)sender).SelectAll();
            }
        }

        /// <summary>
        /// The validator rejects an empty name, or a name that matches an existing top-level node
        /// ignoring case. A new axis starts with empty content; its Id comes back from the
        /// CreateCommand, and its node is added and made current.
        /// </summary>
        private void CreateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (NY.Common.WinForm.Dialogs.EditTextDialog form = new EditTextDialog("新建常用轴线", "名称", "请输入名称",
                (string text) =>
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        MessageBox.Show(this, "请输入名称");
                        return false;
                    }
                    foreach (TreeNode node in this.AxisesTreeView.Nodes)
                    {
                        if (node.Text.Equals(text, StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show(this, "该名称已存在");
                            return false;
                        }
                    }
                    return true;
                }))
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Axis axis = new Axis()
                    {
                        Name = form.Content,
                        Content = string.Empty,
                        CreateDateTime = DateTime.Now,
                        UpdateDateTime = DateTime.Now,
                    };
                    axis.Id = _commandSender.SendAndGetResult<string, CreateCommand>(new CreateCommand
                    {
                        Name = axis.Name,
                        Content = axis.Content,
                    }, m => m.ReturnId);
                    TreeNode node = new TreeNode();
                    node.Text = axis.Name;
                    node.Tag = axis;
                    AxisesTreeView.Nodes.Add(node);
                    AxisesTreeView.SetCurrentNode(node, true);
                }
            }
        }

        private void ChangeTableLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChangeTable();
        }

        /// <summary>
        /// Stores the main box text as a new saved axis under a unique name. An empty box throws
        /// before the name dialog opens; name checks match CreateLinkLabel_LinkClicked.
        /// </summary>
        private void SaveToListLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(AxiseTextBox.Text))
            {
                throw new NY.Common.Exceptions.BizException("内容为空");
            }
            using (NY.Common.WinForm.Dialogs.EditTextDialog form = new EditTextDialog("存为常用轴线", "名称", "请输入名称",
                (string text) =>
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        MessageBox.Show(this, "请输入名称");
                        return false;
                    }
                    foreach (TreeNode node in this.AxisesTreeView.Nodes)
                    {
                        if (node.Text.Equals(text, StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show(this, "该名称已存在");
                            return false;
                        }
                    }
                    return true;
                }))
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Axis axis = new Axis()
                    {
                        Name = form.Content,
                        Content = AxiseTextBox.Text,
                        CreateDateTime = DateTime.Now,
                        UpdateDateTime = DateTime.Now,
                    };
                    axis.Id = _commandSender.SendAndGetResult<string, CreateCommand>(new CreateCommand
                    {
                        Name = axis.Name,
                        Content = axis.Content,
                    }, m => m.ReturnId);
                    TreeNode node = new TreeNode();
                    node.Text = axis.Name;
                    node.Tag = axis;
                    AxisesTreeView.Nodes.Add(node);
                    AxisesTreeView.SetCurrentNode(node, true);
                }
            }
        }

        /// <summary>
        /// The current row's text is saved first so the result includes it. If the named table is
        /// missing, the user is sent to the switch dialog and Submit returns without calling the
        /// callback, so it has to be clicked again.
        /// </summary>
        private void SubmitButton_Click(object sender, EventArgs e)
        {
            UpdateCapacityAxise();
            if (this._tables == null || this._tables.Count == 0)
            {
                throw new BizException("原始记录表格为空");
            }
            Info table;
            if (string.IsNullOrEmpty(this._tableName))
            {
                // With no chosen name, the table is found by exact match on _defaultTableName; the
                // first match in _tables wins.
                table = this._tables.Find(m => m.Name == this._defaultTableName);
            }
            else
            {
                table = this._tables.Find(m => m.Name == this._tableName);
            }
            if (table == null)
            {
                var tName = string.Format("{0}表格找不到，请选择表格", string.IsNullOrEmpty(this._tableName) ? this._defaultTableName : this._tableName);
                var result = MessageBox.Show(this, tName, "提示", MessageBoxButtons.OK);
                if (result == DialogResult.OK)
                {
                    ChangeTable();
                }
                return;
            }
            var templateCellContent = this._commandSender.SendAndGetResult<byte[], GetInfoCellCommand>(new GetInfoCellCommand
            {
                DbFileName = this._systemTemplateDbFilePath,
                InfoId = table.Id,
            }, m => m.ReturnCellContent);
            if (templateCellContent == null)
            {
                throw new BizException(string.Format("{0}表格内容为空", string.IsNullOrEmpty(this._tableName) ? this._defaultTableName : this._tableName));
            }
            // SystemTemplateName carries _tableName as it is, so it is null or empty whenever the
            // default table was used.
            var result2 = new ResultModel
            {
                SystemTemplateName = this._tableName,
                TemplateCellContent = templateCellContent,
                Random = this.RandomCheckBox.Checked,
                CapacityAndPartNames = new Dictionary<string, string[]>(),
            };
            foreach (var model in this._capacityList)
            {
                // Only the first row for each name is kept. For example, capacity types {"A","A"}
                // give rows A, A and the default row, and the result has keys "A" and "".
                if (result2.CapacityAndPartNames.ContainsKey(model.Name) == false)
                {
                    // The split uses both '\r' and '\n' with empty entries removed, and
                    // whitespace-only lines are then dropped. For example, "A1\r\n\r\n  \r\nB2"
                    // gives ["A1","B2"], and null content gives an empty array.
                    List<string> axises = new List<string>((model.Content?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)) ?? new string[0]);
                    result2.CapacityAndPartNames.Add(model.Name, axises.FindAll(m => StringUtils.IsNullOrWhiteSpace(m) == false).ToArray());
                }
            }
            this._okAction(this, result2);
        }

        /// <summary>
        /// Opens this form's help page through the command bus. Setting Cancel stops the standard
        /// WinForms help-button handling from also running.
        /// </summary>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            this._commandSender.Send(new ShowHelpPageCommand(this, WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand.PageType.界面_生成原始记录界面));
            e.Cancel = true;
        }

        protected override bool HandleEnterKey => false;

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base dialog is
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
        /// Designer-built layout: the top bar with the table label, switch link, random option and
        /// submit button, then the grid and main text box on the left, and the saved-axis tree and
        /// editor in the right panel that the Shown handler hides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.RandomCheckBox = new System.Windows.Forms.CheckBox();
            this.ChangeTableLinkLabel = new System.Windows.Forms.LinkLabel();
            this.splitLable1 = new System.Windows.Forms.Label();
            this.SubmitButton = new System.Windows.Forms.Button();
            this.TableNameLabel = new System.Windows.Forms.Label();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.AxiseTextBox = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.SaveToListLinkLabel = new System.Windows.Forms.LinkLabel();
            this.InsertChar1LinkLabel = new System.Windows.Forms.LinkLabel();
            this.OpenListLinkLabel = new System.Windows.Forms.LinkLabel();
            this.BuildAxises1LinkLabel = new System.Windows.Forms.LinkLabel();
            this.ListPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.AxisesListContentTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.AxisesTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
            this.AxisesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AxisesMenu_AppendText = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisesMenu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.panel10 = new System.Windows.Forms.Panel();
            this.InsertChar2LinkLabel = new System.Windows.Forms.LinkLabel();
            this.BuildAxises2LinkLabel = new System.Windows.Forms.LinkLabel();
            this.CreateLinkLabel = new System.Windows.Forms.LinkLabel();
            this.CapacityTypeGridView = new System.Windows.Forms.DataGridView();
            this.CapacityTypeGridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContentGroupBox = new System.Windows.Forms.GroupBox();
            this.ListGroupBox = new System.Windows.Forms.GroupBox();
            this.AxisesPanel = new System.Windows.Forms.Panel();
            this.AxisesLeftPanel = new System.Windows.Forms.Panel();
            this.AxisesRightPanel = new System.Windows.Forms.Panel();
            this.TopPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.panel7.SuspendLayout();
            this.ListPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.AxisesMenu.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CapacityTypeGridView)).BeginInit();
            this.ContentGroupBox.SuspendLayout();
            this.ListGroupBox.SuspendLayout();
            this.AxisesPanel.SuspendLayout();
            this.AxisesLeftPanel.SuspendLayout();
            this.AxisesRightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.RandomCheckBox);
            this.TopPanel.Controls.Add(this.ChangeTableLinkLabel);
            this.TopPanel.Controls.Add(this.splitLable1);
            this.TopPanel.Controls.Add(this.SubmitButton);
            this.TopPanel.Controls.Add(this.TableNameLabel);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(5, 5);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.TopPanel.Size = new System.Drawing.Size(979, 31);
            this.TopPanel.TabIndex = 0;
            // 
            // RandomCheckBox
            // 
            this.RandomCheckBox.AutoSize = true;
            this.RandomCheckBox.Location = new System.Drawing.Point(404, 6);
            this.RandomCheckBox.Name = "RandomCheckBox";
            this.RandomCheckBox.Size = new System.Drawing.Size(108, 16);
            this.RandomCheckBox.TabIndex = 90;
            this.RandomCheckBox.Text = "自动填写示例数";
            this.RandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // ChangeTableLinkLabel
            // 
            this.ChangeTableLinkLabel.AutoSize = true;
            this.ChangeTableLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.ChangeTableLinkLabel.Location = new System.Drawing.Point(105, 7);
            this.ChangeTableLinkLabel.Name = "ChangeTableLinkLabel";
            this.ChangeTableLinkLabel.Size = new System.Drawing.Size(29, 12);
            this.ChangeTableLinkLabel.TabIndex = 89;
            this.ChangeTableLinkLabel.TabStop = true;
            this.ChangeTableLinkLabel.Text = "切换";
            this.ChangeTableLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeTableLinkLabel_LinkClicked);
            // 
            // splitLable1
            // 
            this.splitLable1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitLable1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitLable1.Location = new System.Drawing.Point(0, 27);
            this.splitLable1.Name = "splitLable1";
            this.splitLable1.Size = new System.Drawing.Size(979, 2);
            this.splitLable1.TabIndex = 88;
            this.splitLable1.Text = " ";
            // 
            // SubmitButton
            // 
            this.SubmitButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
            this.SubmitButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SubmitButton.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.SubmitButton.Location = new System.Drawing.Point(512, 0);
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Size = new System.Drawing.Size(88, 25);
            this.SubmitButton.TabIndex = 10;
            this.SubmitButton.Text = "生成原始记录";
            this.SubmitButton.UseVisualStyleBackColor = false;
            this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
            // 
            // TableNameLabel
            // 
            this.TableNameLabel.AutoSize = true;
            this.TableNameLabel.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TableNameLabel.Location = new System.Drawing.Point(5, 7);
            this.TableNameLabel.Name = "TableNameLabel";
            this.TableNameLabel.Size = new System.Drawing.Size(97, 14);
            this.TableNameLabel.TabIndex = 0;
            this.TableNameLabel.Text = "宁波原始记录";
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.AxiseTextBox);
            this.ContentPanel.Controls.Add(this.panel7);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(103, 17);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(496, 345);
            this.ContentPanel.TabIndex = 7;
            // 
            // AxiseTextBox
            // 
            this.AxiseTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AxiseTextBox.Location = new System.Drawing.Point(5, 26);
            this.AxiseTextBox.Multiline = true;
            this.AxiseTextBox.Name = "AxiseTextBox";
            this.AxiseTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.AxiseTextBox.Size = new System.Drawing.Size(491, 319);
            this.AxiseTextBox.TabIndex = 18;
            this.AxiseTextBox.WordWrap = false;
            this.AxiseTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxiseTextBox_KeyDown);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.SaveToListLinkLabel);
            this.panel7.Controls.Add(this.InsertChar1LinkLabel);
            this.panel7.Controls.Add(this.OpenListLinkLabel);
            this.panel7.Controls.Add(this.BuildAxises1LinkLabel);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(5, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(491, 26);
            this.panel7.TabIndex = 7;
            // 
            // SaveToListLinkLabel
            // 
            this.SaveToListLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveToListLinkLabel.AutoSize = true;
            this.SaveToListLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SaveToListLinkLabel.Location = new System.Drawing.Point(341, 7);
            this.SaveToListLinkLabel.Name = "SaveToListLinkLabel";
            this.SaveToListLinkLabel.Size = new System.Drawing.Size(77, 12);
            this.SaveToListLinkLabel.TabIndex = 95;
            this.SaveToListLinkLabel.TabStop = true;
            this.SaveToListLinkLabel.Text = "存为常用轴线";
            this.SaveToListLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SaveToListLinkLabel_LinkClicked);
            // 
            // InsertChar1LinkLabel
            // 
            this.InsertChar1LinkLabel.AutoSize = true;
            this.InsertChar1LinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.InsertChar1LinkLabel.Location = new System.Drawing.Point(83, 7);
            this.InsertChar1LinkLabel.Name = "InsertChar1LinkLabel";
            this.InsertChar1LinkLabel.Size = new System.Drawing.Size(77, 12);
            this.InsertChar1LinkLabel.TabIndex = 93;
            this.InsertChar1LinkLabel.TabStop = true;
            this.InsertChar1LinkLabel.Text = "插入特殊字符";
            this.InsertChar1LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InsertChar1LinkLabel_LinkClicked);
            // 
            // OpenListLinkLabel
            // 
            this.OpenListLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenListLinkLabel.AutoSize = true;
            this.OpenListLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.OpenListLinkLabel.Location = new System.Drawing.Point(424, 7);
            this.OpenListLinkLabel.Name = "OpenListLinkLabel";
            this.OpenListLinkLabel.Size = new System.Drawing.Size(65, 12);
            this.OpenListLinkLabel.TabIndex = 92;
            this.OpenListLinkLabel.TabStop = true;
            this.OpenListLinkLabel.Text = "常用轴线>>";
            this.OpenListLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenListLinkLabel_LinkClicked);
            // 
            // BuildAxises1LinkLabel
            // 
            this.BuildAxises1LinkLabel.AutoSize = true;
            this.BuildAxises1LinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.BuildAxises1LinkLabel.Location = new System.Drawing.Point(4, 7);
            this.BuildAxises1LinkLabel.Name = "BuildAxises1LinkLabel";
            this.BuildAxises1LinkLabel.Size = new System.Drawing.Size(77, 12);
            this.BuildAxises1LinkLabel.TabIndex = 90;
            this.BuildAxises1LinkLabel.TabStop = true;
            this.BuildAxises1LinkLabel.Text = "批量生成轴线";
            this.BuildAxises1LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuildAxises1LinkLabel_LinkClicked);
            // 
            // ListPanel
            // 
            this.ListPanel.Controls.Add(this.panel2);
            this.ListPanel.Controls.Add(this.panel1);
            this.ListPanel.Controls.Add(this.panel10);
            this.ListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListPanel.Location = new System.Drawing.Point(3, 17);
            this.ListPanel.Name = "ListPanel";
            this.ListPanel.Size = new System.Drawing.Size(366, 345);
            this.ListPanel.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.AxisesListContentTextBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(150, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(216, 319);
            this.panel2.TabIndex = 19;
            // 
            // AxisesListContentTextBox
            // 
            this.AxisesListContentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AxisesListContentTextBox.Location = new System.Drawing.Point(0, 0);
            this.AxisesListContentTextBox.Multiline = true;
            this.AxisesListContentTextBox.Name = "AxisesListContentTextBox";
            this.AxisesListContentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.AxisesListContentTextBox.Size = new System.Drawing.Size(216, 319);
            this.AxisesListContentTextBox.TabIndex = 21;
            this.AxisesListContentTextBox.WordWrap = false;
            this.AxisesListContentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxisesListContentTextBox_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AxisesTreeView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 319);
            this.panel1.TabIndex = 18;
            // 
            // AxisesTreeView
            // 
            this.AxisesTreeView.AllowDrop = true;
            this.AxisesTreeView.ContextMenuStrip = this.AxisesMenu;
            this.AxisesTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.AxisesTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
            this.AxisesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AxisesTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.AxisesTreeView.HideSelection = false;
            this.AxisesTreeView.Location = new System.Drawing.Point(0, 0);
            this.AxisesTreeView.Name = "AxisesTreeView";
            this.AxisesTreeView.Size = new System.Drawing.Size(150, 319);
            this.AxisesTreeView.TabIndex = 17;
            this.AxisesTreeView.TreeNodeDoubleClick += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeDoubleClickHandle(this.AxisesTreeView_TreeNodeDoubleClick);
            this.AxisesTreeView.TreeNodeChanged += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.AxisesTreeView_TreeNodeChanged);
            // 
            // AxisesMenu
            // 
            this.AxisesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AxisesMenu_AppendText,
            this.AxisesMenu_Delete});
            this.AxisesMenu.Name = "ProjectContextMenuStrip";
            this.AxisesMenu.Size = new System.Drawing.Size(101, 48);
            // 
            // AxisesMenu_AppendText
            // 
            this.AxisesMenu_AppendText.Name = "AxisesMenu_AppendText";
            this.AxisesMenu_AppendText.Size = new System.Drawing.Size(100, 22);
            this.AxisesMenu_AppendText.Text = "调入";
            this.AxisesMenu_AppendText.Click += new System.EventHandler(this.AxisesMenu_AppendText_Click);
            // 
            // AxisesMenu_Delete
            // 
            this.AxisesMenu_Delete.Name = "AxisesMenu_Delete";
            this.AxisesMenu_Delete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.AxisesMenu_Delete.ShowShortcutKeys = false;
            this.AxisesMenu_Delete.Size = new System.Drawing.Size(100, 22);
            this.AxisesMenu_Delete.Text = "删除";
            this.AxisesMenu_Delete.Click += new System.EventHandler(this.AxisesMenu_Delete_Click);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.InsertChar2LinkLabel);
            this.panel10.Controls.Add(this.BuildAxises2LinkLabel);
            this.panel10.Controls.Add(this.CreateLinkLabel);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(366, 26);
            this.panel10.TabIndex = 14;
            // 
            // InsertChar2LinkLabel
            // 
            this.InsertChar2LinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InsertChar2LinkLabel.AutoSize = true;
            this.InsertChar2LinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.InsertChar2LinkLabel.Location = new System.Drawing.Point(282, 7);
            this.InsertChar2LinkLabel.Name = "InsertChar2LinkLabel";
            this.InsertChar2LinkLabel.Size = new System.Drawing.Size(77, 12);
            this.InsertChar2LinkLabel.TabIndex = 94;
            this.InsertChar2LinkLabel.TabStop = true;
            this.InsertChar2LinkLabel.Text = "插入特殊字符";
            this.InsertChar2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InsertChar2LinkLabel_LinkClicked);
            // 
            // BuildAxises2LinkLabel
            // 
            this.BuildAxises2LinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BuildAxises2LinkLabel.AutoSize = true;
            this.BuildAxises2LinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.BuildAxises2LinkLabel.Location = new System.Drawing.Point(203, 7);
            this.BuildAxises2LinkLabel.Name = "BuildAxises2LinkLabel";
            this.BuildAxises2LinkLabel.Size = new System.Drawing.Size(77, 12);
            this.BuildAxises2LinkLabel.TabIndex = 91;
            this.BuildAxises2LinkLabel.TabStop = true;
            this.BuildAxises2LinkLabel.Text = "批量生成轴线";
            this.BuildAxises2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuildAxises2LinkLabel_LinkClicked);
            // 
            // CreateLinkLabel
            // 
            this.CreateLinkLabel.AutoSize = true;
            this.CreateLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.CreateLinkLabel.Location = new System.Drawing.Point(3, 7);
            this.CreateLinkLabel.Name = "CreateLinkLabel";
            this.CreateLinkLabel.Size = new System.Drawing.Size(77, 12);
            this.CreateLinkLabel.TabIndex = 79;
            this.CreateLinkLabel.TabStop = true;
            this.CreateLinkLabel.Text = "新建常用轴线";
            this.CreateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateLinkLabel_LinkClicked);
            // 
            // CapacityTypeGridView
            // 
            this.CapacityTypeGridView.AllowUserToAddRows = false;
            this.CapacityTypeGridView.AllowUserToDeleteRows = false;
            this.CapacityTypeGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.CapacityTypeGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CapacityTypeGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CapacityTypeGridView.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.CapacityTypeGridView.ColumnHeadersHeight = 26;
            this.CapacityTypeGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.CapacityTypeGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CapacityTypeGridView_Name});
            this.CapacityTypeGridView.Dock = System.Windows.Forms.DockStyle.Left;
            this.CapacityTypeGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.CapacityTypeGridView.EnableHeadersVisualStyles = false;
            this.CapacityTypeGridView.Location = new System.Drawing.Point(3, 17);
            this.CapacityTypeGridView.MultiSelect = false;
            this.CapacityTypeGridView.Name = "CapacityTypeGridView";
            rowHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CapacityTypeGridView.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.CapacityTypeGridView.RowHeadersVisible = false;
            this.CapacityTypeGridView.RowHeadersWidth = 21;
            rowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CapacityTypeGridView.RowsDefaultCellStyle = rowsStyle;
            this.CapacityTypeGridView.RowTemplate.Height = 24;
            this.CapacityTypeGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CapacityTypeGridView.Size = new System.Drawing.Size(100, 345);
            this.CapacityTypeGridView.TabIndex = 3;
            this.CapacityTypeGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.CapacityTypeGridView_CellFormatting);
            this.CapacityTypeGridView.SelectionChanged += new System.EventHandler(this.CapacityTypeGridView_SelectionChanged);
            // 
            // CapacityTypeGridView_Name
            // 
            this.CapacityTypeGridView_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CapacityTypeGridView_Name.HeaderText = "轴线项目";
            this.CapacityTypeGridView_Name.Name = "CapacityTypeGridView_Name";
            this.CapacityTypeGridView_Name.ReadOnly = true;
            // 
            // ContentGroupBox
            // 
            this.ContentGroupBox.Controls.Add(this.ContentPanel);
            this.ContentGroupBox.Controls.Add(this.CapacityTypeGridView);
            this.ContentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentGroupBox.Location = new System.Drawing.Point(0, 0);
            this.ContentGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.ContentGroupBox.Name = "ContentGroupBox";
            this.ContentGroupBox.Size = new System.Drawing.Size(602, 365);
            this.ContentGroupBox.TabIndex = 3;
            this.ContentGroupBox.TabStop = false;
            this.ContentGroupBox.Text = "轴线设置(生成原始记录的随机抽取轴线位置，若不需要请留空)";
            // 
            // ListGroupBox
            // 
            this.ListGroupBox.Controls.Add(this.ListPanel);
            this.ListGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListGroupBox.Location = new System.Drawing.Point(5, 0);
            this.ListGroupBox.Name = "ListGroupBox";
            this.ListGroupBox.Size = new System.Drawing.Size(372, 365);
            this.ListGroupBox.TabIndex = 4;
            this.ListGroupBox.TabStop = false;
            this.ListGroupBox.Text = "常用轴线";
            // 
            // AxisesPanel
            // 
            this.AxisesPanel.Controls.Add(this.AxisesLeftPanel);
            this.AxisesPanel.Controls.Add(this.AxisesRightPanel);
            this.AxisesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AxisesPanel.Location = new System.Drawing.Point(5, 36);
            this.AxisesPanel.Name = "AxisesPanel";
            this.AxisesPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.AxisesPanel.Size = new System.Drawing.Size(979, 370);
            this.AxisesPanel.TabIndex = 5;
            // 
            // AxisesLeftPanel
            // 
            this.AxisesLeftPanel.Controls.Add(this.ContentGroupBox);
            this.AxisesLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AxisesLeftPanel.Location = new System.Drawing.Point(0, 5);
            this.AxisesLeftPanel.Name = "AxisesLeftPanel";
            this.AxisesLeftPanel.Size = new System.Drawing.Size(602, 365);
            this.AxisesLeftPanel.TabIndex = 5;
            // 
            // AxisesRightPanel
            // 
            this.AxisesRightPanel.Controls.Add(this.ListGroupBox);
            this.AxisesRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.AxisesRightPanel.Location = new System.Drawing.Point(602, 5);
            this.AxisesRightPanel.Name = "AxisesRightPanel";
            this.AxisesRightPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.AxisesRightPanel.Size = new System.Drawing.Size(377, 365);
            this.AxisesRightPanel.TabIndex = 6;
            // 
            // SelectOriginalRecordInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(989, 411);
            this.Controls.Add(this.AxisesPanel);
            this.Controls.Add(this.TopPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectOriginalRecordInfoForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.Text = "生成原始记录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectOriginalRecordInfoForm_FormClosing);
            this.Shown += new System.EventHandler(this.SelectOriginalRecordInfoForm_Shown);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ListPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.AxisesMenu.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CapacityTypeGridView)).EndInit();
            this.ContentGroupBox.ResumeLayout(false);
            this.ListGroupBox.ResumeLayout(false);
            this.AxisesPanel.ResumeLayout(false);
            this.AxisesLeftPanel.ResumeLayout(false);
            this.AxisesRightPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One grid row: Name is the capacity type, empty for the default row, and Content is
        /// newline-separated axis text, null until edited.
        /// </summary>
        private class CapacityModel
        {
            public string Name { get; set; }

            public string Content { get; set; }
        }

        /// <summary>
        /// Passed to the caller's callback: the cell bytes of the chosen template table, the random
        /// option, and each distinct row name mapped to its non-blank axis lines.
        /// </summary>
        public class ResultModel
        {
            public string SystemTemplateName { get; set; }
            public byte[] TemplateCellContent { get; set; }
            public Dictionary<string, string[]> CapacityAndPartNames { get; set; }
            public bool Random { get; set; }
        }
    }
}
