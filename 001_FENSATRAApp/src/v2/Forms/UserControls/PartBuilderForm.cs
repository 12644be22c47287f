/*
 * Builds multi-line lists of part names in one of three tab modes: floor ranges, road chainage
 * intervals and numbered segments. Each generator button appends its lines to the shared
 * PartTextBox and then stores the selected tab index in account history, which the Shown handler
 * reads back to reopen the same tab. Named snippets of that text can be saved, loaded and deleted
 * as common parts through commands sent over ICommandSender. The list box of saved parts is loaded
 * once, lazily, and is then edited in place so that it stays in step with what was sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.Contract.Commands.UserSettings.Parts;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Entities.UserSettings;
using WELMEREL.AppContract.Commands.UserSession;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.WinForm.Dialogs;

namespace FENSATRA.App.v2.Forms.UserControls
{
    public class PartBuilderForm : Form
    {
        /// <summary>
        /// Command bus used for all persistence in this form: the tab-index history, the part
        /// query, and the create, update and delete commands.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        /// <summary>
        /// Set to true by LoadCommonUsedBuWei. Once it is true, the list box is treated as the
        /// cache of saved parts and is not queried again; saves and deletes edit it directly.
        /// </summary>
        private bool _loadCommonUsePart;

        public PartBuilderForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();
        }

        /// <summary>
        /// Records which generator tab was used, so PartBuilderForm_Shown can reselect it next
        /// time. Each generator calls this only after it has appended its lines, so a rejected
        /// input leaves the stored index unchanged.
        /// </summary>
        private void SaveLastOpenPartTabHistory()
        {
            //保存记忆
            _commandSender.Send(new AppendCurrentAccountHistoryCommand()
            {
                LastOpenPartCreateTabIndexOfFasAdd = TypeTab.SelectedIndex
            });
        }

        /// <summary>
        /// Formats a distance in metres as name, kilometres, '+' and the metres padded to three
        /// digits. For example, 1250 with "K" gives k=1 and b=250, so the result is "K1+250".
        /// </summary>
        private string GetRoadPositionName(int number, string kName)
        {
            if (number < 1000)
            {
                // Below 1000 the kilometre part is written as a literal 0, so 45 with "K" gives
                // "K0+045".
                return string.Format("{0}0+{1}", kName, number.ToString("D3"));
            }
            else
            {
                int k = number / 1000;
                int b = number % 1000;
                return string.Format("{0}{1}+{2}", kName, k, b.ToString("D3"));
            }
        }

        /// <summary>
        /// Replaces the list box contents with every saved part, oldest first by CreateDateTime,
        /// each wrapped in a CommonUseBuWeiModel so that the list box shows its name.
        /// </summary>
        private void LoadCommonUsedBuWei()
        {
            CommonUsePartListBox.Items.Clear();

            var list =
                _commandSender.SendAndGetResult(new QueryPartsCommand(), m => m.ReturnData).OrderByAsc(m => m.CreateDateTime);
            if (list != null)
            {
                foreach (Part item in list)
                {
                    CommonUsePartListBox.Items.Add(new CommonUseBuWeiModel(item));
                }
            }
            // Clearing the items also clears the selection, so Delete is disabled until
            // SelectedIndexChanged sees a new selection.
            DeleteCommonUsePartButton.Enabled = false;
            _loadCommonUsePart = true;
        }

        /// <summary>
        /// Emits one line for each floor from start to end, both inclusive. When the '&amp;' box is
        /// checked, it adds a second floor number shifted by (second start − first start). With
        /// start 1, end 3, second start 11, section "A", part "墙" and second part "板", the lines
        /// are "A1层墙11层板", "A2层墙12层板" and "A3层墙13层板". Only the first range sets the line count;
        /// BuildNameForMoreFloorEnd is not read here.
        /// </summary>
        private void BuildNameButton_Click(object sender, EventArgs e)
        {
            string sectionName, partName, morePartName;
            // Text fields are trimmed here, but SaveNamesButton_Click builds its default name from
            // the untrimmed text.
            sectionName = BuildNameForSectionName.Text.Trim();
            partName = BuildNameForPart.Text.Trim();
            morePartName = BuildNameForMorePart.Text.Trim();
            bool chineseNumber = ChineseNumberCheckBox.Checked;
            var floorStart = Convert.ToInt32(BuildNameForFloorStart.Value);
            var floorEnd = Convert.ToInt32(BuildNameForFloorEnd.Value);
            var floorMoreStart = Convert.ToInt32(BuildNameForMoreFloorStart.Value);

            // Equal start and end floors pass this check and produce a single line.
            if (floorEnd < floorStart)
            {
                MessageBox.Show("结束楼层不能小于开始楼层");
                BuildNameForFloorEnd.Focus();
                return;
            }
            var list = new List<string>();
            for (int i = floorStart; i <= floorEnd; i++)
            {
                var p = floorMoreStart - floorStart;
                string o;
                if (chineseNumber)
                {
                    o = StringUtils.GetChineseNumber(i);
                }
                else
                {
                    o = i.ToString();
                }
                string item;
                if (BuildNameMore.Checked)
                {
                    int n = i + p;
                    string morep;
                    if (chineseNumber)
                    {
                        morep = StringUtils.GetChineseNumber(n);
                    }
                    else
                    {
                        morep = n.ToString();
                    }
                    item = string.Format("{0}{1}层{2}{3}层{4}", sectionName, o, partName, morep, morePartName);
                }
                else
                {
                    item = string.Format("{0}{1}层{2}", sectionName, o, partName);
                }
                list.Add(item);
            }

            // The newline separator is added only when the box already holds text. This avoids a
            // leading blank line, and earlier content is kept rather than replaced.
            var text = string.Join(Environment.NewLine, list.ToArray());
            if (!string.IsNullOrEmpty(PartTextBox.Text))
            {
                PartTextBox.Text += Environment.NewLine;
            }
            PartTextBox.Text += text;
            //保存记忆
            SaveLastOpenPartTabHistory();
        }

        /// <summary>
        /// Converts the start and end (kilometres, metres) into total metres, then emits one
        /// "start～end" line for each onePartLong step. The last interval is clipped to the end. For
        /// K0+000 to K0+250 with a step of 100, the lines are K0+000～K0+100, K0+100～K0+200 and
        /// K0+200～K0+250.
        /// </summary>
        private void BuildRoadPartButton_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 on a decimal rounds to the nearest value, so Math.Floor is applied
            // first to truncate any fractional input.
            var onePartLong = Convert.ToInt32(Math.Floor(RoadOnePartLongNumericUpDown.Value));
            var kStart = Convert.ToInt32(Math.Floor(RoadKStartNumericUpDown.Value));
            var bStart = Convert.ToInt32(Math.Floor(RoadBStartNumericUpDown.Value));
            var kEnd = Convert.ToInt32(Math.Floor(RoadKEndNumericUpDown.Value));
            var bEnd = Convert.ToInt32(Math.Floor(RoadBEndNumericUpDown.Value));
            // Kilometres are compared first; metres are compared only when the kilometres are
            // equal. An identical start and end is rejected because the loop would yield no lines.
            if (kStart > kEnd)
            {
                MessageBox.Show(this, "结束值不能小于起始值");
                RoadKEndNumericUpDown.Focus();
                return;
            }
            if (kStart == kEnd)
            {
                if (bStart > bEnd)
                {
                    MessageBox.Show(this, "结束值不能小于起始值");
                    RoadBEndNumericUpDown.Focus();
                    return;
                }
                if (bStart == bEnd)
                {
                    MessageBox.Show(this, "结束值不能等于起始值");
                    RoadBEndNumericUpDown.Focus();
                    return;
                }
            }
            // The road step spinner has no Minimum set in InitializeComponent and can reach 0. A
            // zero step would never advance the loop below.
            if (onePartLong < 1)
            {
                MessageBox.Show(this, "每几米生成一项必须大于0");
                RoadOnePartLongNumericUpDown.Focus();
                return;
            }
            var valStart = (kStart * 1000) + bStart;
            var valEnd = (kEnd * 1000) + bEnd;
            var allValue = valEnd - valStart;
            var charKB = KRoadSplitCharTextBox.Text;
            var list = new List<string>();
            // The loop runs while i < valEnd, so a step that lands exactly on the end does not add
            // an extra zero-length interval.
            for (int i = valStart; i < valEnd; i += onePartLong)
            {
                var start = i;
                var end = start + onePartLong;
                if (end > valEnd)
                {
                    end = valEnd;
                }
                list.Add(string.Format("{0}{1}{2}{3}{4}",
                    RoadPartPrefixNameTextBox.Text,
                    GetRoadPositionName(start, RoadKStartNameTextBox.Text),
                    charKB,
                    GetRoadPositionName(end, RoadKEndNameTextBox.Text),
                   RoadPartSubfixNameTextBox.Text));
            }
            var text = string.Join(Environment.NewLine, list.ToArray());

            if (!string.IsNullOrEmpty(PartTextBox.Text))
            {
                PartTextBox.Text += Environment.NewLine;
            }
            PartTextBox.Text += text;
            //保存记忆
            SaveLastOpenPartTabHistory();
        }

        /// <summary>
        /// Groups the numbers from start to end into inclusive runs of onePartLong items, each
        /// running from start to start+n−1. With start 1, end 10, step 2 and both prefixes "W", the
        /// lines are W1～W2, W3～W4 and so on up to W9～W10. With end 9, the last line is W9～W9.
        /// </summary>
        private void BuildWellPartButton_Click(object sender, EventArgs e)
        {
            string preName = WellPartPrefixNameTextBox.Text;
            string suffixName = WellPartSubfixNameTextBox.Text;
            var onePartLong = Convert.ToInt32(Math.Floor(WellOnePartLongNumericUpDown.Value));
            var valStart = Convert.ToInt32(Math.Floor(WellStartNumericUpDown.Value));
            var valEnd = Convert.ToInt32(Math.Floor(WellEndNumericUpDown.Value));
            var charSB = WellSplitCharTextBox.Text;
            var valStartPrefuix = WellStartPrefixTextBox.Text;
            var valEndPrefuix = WellEndPrefixTextBox.Text;
            // Equal start and end are rejected here, unlike the floor generator, which accepts
            // them.
            if (valEnd <= valStart)
            {
                MessageBox.Show(this, "结束数字必须大于开始数字"); 
                return;
            }

            var list = new List<string>();
            // There is no zero-step check because WellOnePartLongNumericUpDown has a Minimum of 1.
            for (int i = valStart; i <= valEnd; i += onePartLong)
            {
                var start = i;
                var end = start + onePartLong - 1;
                if (end > valEnd)
                {
                    end = valEnd;
                }
                list.Add(string.Format("{0}{1}{2}{3}{4}{5}{6}",
                    preName,
                    valStartPrefuix,
                    start,
                    charSB,
                    valEndPrefuix,
                    end,
                    suffixName));
            }
            var text = string.Join(Environment.NewLine, list.ToArray());

            if (!string.IsNullOrEmpty(PartTextBox.Text))
            {
                PartTextBox.Text += Environment.NewLine;
            }
            PartTextBox.Text += text;
            //保存记忆
            SaveLastOpenPartTabHistory();
        }

        /// <summary>
        /// Each toggle, on or off, resets the second range to start+1 through start+1+(end−start);
        /// floors 1–10 give 11 is not used, they give 2–11. The handler then shows or hides the
        /// controls for the second range.
        /// </summary>
        private void BuildNameMore_CheckedChanged(object sender, EventArgs e)
        {
            var floorStart = Convert.ToInt32(BuildNameForFloorStart.Value);
            var floorEnd = Convert.ToInt32(BuildNameForFloorEnd.Value);

            var checkbox = (CheckBox)sender;
            BuildNameForMoreFloorStart.Value = BuildNameForFloorStart.Value + 1;
            BuildNameForMoreFloorEnd.Value = BuildNameForFloorStart.Value + 1 + (decimal)(floorEnd - floorStart);

            BuildNameForMoreFloorStart.Visible = checkbox.Checked;
            BuildNameForMoreFloorEnd.Visible = checkbox.Checked;
            BuildNameForMorePart.Visible = checkbox.Checked;
            BuildNameForMoreLabel.Visible = checkbox.Checked;
        }

        /// <summary>
        /// Hides the common-parts panel each time the form is shown, then restores the last used
        /// tab. The saved index is applied only when it is below TabCount.
        /// </summary>
        private void PartBuilderForm_Shown(object sender, EventArgs e)
        {
            CommonPartsGroupBox.Visible = false;

            var data = _commandSender.SendAndGetResult(new GetCurrentAccountHistoryCommand(), m => m.ReturnData);
            if (data.LastOpenPartCreateTabIndexOfFasAdd.HasValue)
            {
                if (data.LastOpenPartCreateTabIndexOfFasAdd.Value < TypeTab.TabCount)
                {
                    TypeTab.SelectedIndex = data.LastOpenPartCreateTabIndexOfFasAdd.Value;
                }
            }
        }

        /// <summary>
        /// Saves the current PartTextBox text under a name the user confirms. An empty box throws
        /// BizException before any dialog opens. The proposed name summarises the active tab's
        /// range; for floors it looks like "A1层至10层墙". If an entry with the same name already
        /// exists, its content is updated; otherwise a new entry is created.
        /// </summary>
        private void SaveNamesButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PartTextBox.Text))
            {
                PartTextBox.Focus();
                throw new BizException("请先填写部位");
            }

            string name;
            if (TypeTab.SelectedTab == BuildFloorPart)
            {
                bool chineseNumber = ChineseNumberCheckBox.Checked;
                var floorStart = Convert.ToInt32(Math.Floor(BuildNameForFloorStart.Value));
                var floorEnd = Convert.ToInt32(Math.Floor(BuildNameForFloorEnd.Value));

                string preFix;
                string endFix;
                if (chineseNumber)
                {
                    preFix = StringUtils.GetChineseNumber(floorStart);
                    endFix = StringUtils.GetChineseNumber(floorEnd);
                }
                else
                {
                    preFix = floorStart.ToString();
                    endFix = floorEnd.ToString();
                }

                name = string.Format("{0}{1}层至{2}层{3}",
                    BuildNameForSectionName.Text,
                    preFix,
                    endFix,
                    BuildNameForPart.Text);
                if (BuildNameMore.Checked)
                {
                    var floor2Start = Convert.ToInt32(Math.Floor(BuildNameForMoreFloorStart.Value));
                    var floor2End = Convert.ToInt32(Math.Floor(BuildNameForMoreFloorEnd.Value));
                    string preFix2;
                    string endFix2;
                    if (chineseNumber)
                    {
                        preFix2 = StringUtils.GetChineseNumber(floor2Start);
                        endFix2 = StringUtils.GetChineseNumber(floor2End);
                    }
                    else
                    {
                        preFix2 = floor2Start.ToString();
                        endFix2 = floor2End.ToString();
                    }
                    name += string.Format("{0}层至{1}层{2}", preFix2, endFix2, BuildNameForMorePart.Text);
                }
            }
            else if (TypeTab.SelectedTab == BuildRoadPart)
            {
                var charKB = KRoadSplitCharTextBox.Text;
                // Uses the raw spinner values instead of GetRoadPositionName, so the metres are
                // not zero-padded. The designer defaults give "K0+0～K1+100".
                name = string.Format("{0}{1}{2}+{3}{4}{5}{6}+{7}{8}",
                     RoadPartPrefixNameTextBox.Text,
                     RoadKStartNameTextBox.Text,
                     RoadKStartNumericUpDown.Value,
                     RoadBStartNumericUpDown.Value,
                     charKB,
                     RoadKEndNameTextBox.Text,
                     RoadKEndNumericUpDown.Value,
                     RoadBEndNumericUpDown.Value,
                     RoadPartSubfixNameTextBox.Text);
            }
            else if (TypeTab.SelectedTab == BuildWellPart)
            {
                var charSB = WellSplitCharTextBox.Text;
                var preName = WellStartPrefixTextBox.Text;
                var endName = WellEndPrefixTextBox.Text;
                name = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                      WellPartPrefixNameTextBox.Text,
                      preName,
                      WellStartNumericUpDown.Value,
                      charSB,
                      endName,
                      WellEndNumericUpDown.Value,
                      WellPartSubfixNameTextBox.Text);
            }
            else
            {
                // On any other tab the proposed name is empty, and the dialog's validator then
                // requires the user to type one.
                name = string.Empty;
            }

            using (EditTextDialog edit = new EditTextDialog("保存常用部位", "名称", name, m =>
            {
                if (string.IsNullOrEmpty(m))
                {
                    MessageBox.Show("请输入名称");
                    return false;
                }
                return true;
            }))
            {
                edit.StartPosition = FormStartPosition.CenterParent;
                if (edit.ShowDialog() == DialogResult.OK)
                {
                    string editName = edit.Content;
                    string content = PartTextBox.Text;
                    // The list must be loaded before the name lookup. Otherwise a save made before
                    // the panel was first opened would always create a new entry, even when the
                    // name already exists.
                    if (!_loadCommonUsePart)
                    {
                        LoadCommonUsedBuWei();
                    }
                    CommonUseBuWeiModel exitModel = null;
                    // Takes the first item whose name matches exactly, using string equality
                    // (case-sensitive).
                    foreach (CommonUseBuWeiModel model in CommonUsePartListBox.Items)
                    {
                        if (model.Part.Name == editName)
                        {
                            exitModel = model;
                            break;
                        }

                    }
                    if (exitModel != null)
                    {
                        // When the name and content both match an existing entry, nothing is sent.
                        if (exitModel.Part.Content != content)
                        {
                            //修改内容
                            _commandSender.Send(new UpdateCommand()
                            {
                                Id = exitModel.Part.Id,
                                Name = exitModel.Part.Name,
                                Content = content
                            });
                            // The cached Part is updated as well, so selecting it later shows the
                            // new content without a reload.
                            exitModel.Part.Content = content;                            
                        }
                    }
                    else
                    {
                        // The create command returns the new Id, which is stored on the local Part
                        // so that a later delete or update can address it.
                        var id = _commandSender.SendAndGetResult(new CreateCommand()
                        {
                            Name = editName,
                            Content = content,
                        }, m => m.ReturnId);
                        // The timestamps are set from the local clock, and the new item is
                        // appended at the end of the list.
                        CommonUsePartListBox.Items.Add(new CommonUseBuWeiModel(new Part()
                        {
                            Id = id,
                            Name = editName,
                            Content = content,
                            CreateDateTime = DateTime.Now,
                            UpdateDateTime = DateTime.Now
                        }));                     
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the panel and swaps the button caption between "open" and "close". The list is
        /// queried only on the first opening.
        /// </summary>
        private void ImportNamesButton_Click(object sender, EventArgs e)
        {
            if (!CommonPartsGroupBox.Visible)
            {
                CommonPartsGroupBox.Visible = true;
                if (!_loadCommonUsePart)
                {
                    LoadCommonUsedBuWei();
                }
                ImportNamesButton.Text = "关闭常用部位";
            }
            else
            {
                CommonPartsGroupBox.Visible = false;
                ImportNamesButton.Text = "打开常用部位";
            }
        }

        /// <summary>
        /// Selecting a saved part replaces, rather than appends to, the editor text and enables
        /// Delete. A null selection, such as after a removal, leaves the text unchanged.
        /// </summary>
        private void CommonUsePartListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CommonUsePartListBox.SelectedItem != null)
            {
                DeleteCommonUsePartButton.Enabled = true;
                var du = (CommonUseBuWeiModel)CommonUsePartListBox.SelectedItem;
                PartTextBox.Text = du.Part.Content;
            }
        }

        /// <summary>
        /// Handles Ctrl+A itself so that it selects all of the multi-line text. Modifiers must
        /// equal exactly Control, so Ctrl+Shift+A is ignored.
        /// </summary>
        private void PartTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            //Control + A  
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                ((TextBox)sender).SelectAll();
            }
        }

        /// <summary>
        /// Sends the delete for the selected entry and then removes it from the cached list. The
        /// editor text it loaded is left in place.
        /// </summary>
        private void DeleteCommonUsePartButton_Click(object sender, EventArgs e)
        {
            if (CommonUsePartListBox.SelectedItem != null)
            {
                var du = (CommonUseBuWeiModel)CommonUsePartListBox.SelectedItem;
                _commandSender.Send(new DeleteCommand()
                {
                    Id = du.Part.Id
                });
                CommonUsePartListBox.Items.Remove(du);
            }
        }

        /// <summary>
        /// Gives callers read and write access to the generated text. Setting it replaces the box
        /// contents.
        /// </summary>
        public string PartContent
        {
            get { return PartTextBox.Text; }
            set { PartTextBox.Text = value; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container released in Dispose. InitializeComponent here never assigns it.
        /// </summary>
        private IContainer components = null;

        private TabControl TypeTab;
        private TabPage BuildFloorPart;
        private NumericUpDown BuildNameForMoreFloorEnd;
        private Label label3;
        private NumericUpDown BuildNameForFloorEnd;
        private Label label4;
        private Label label6;
        private NumericUpDown BuildNameForFloorStart;
        private Label label7;
        private Button BuildNameButton;
        private TextBox BuildNameForSectionName;
        private CheckBox BuildNameMore;
        private TextBox BuildNameForPart;
        private Label BuildNameForMoreLabel;
        private TextBox BuildNameForMorePart;
        private TabPage BuildRoadPart;
        private TextBox KRoadSplitCharTextBox;
        private Label label8;
        private Label label10;
        private Label RoadPartSubfixNameLabel;
        private TextBox RoadPartSubfixNameTextBox;
        private TextBox RoadKStartNameTextBox;
        private TextBox RoadKEndNameTextBox;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label RoadPartPrefixNameLabel;
        private Label label2;
        private TextBox RoadPartPrefixNameTextBox;
        private Button BuildRoadPartButton;
        private Label label5;
        private GroupBox CommonPartsGroupBox;
        private Panel panel2;
        private Button DeleteCommonUsePartButton;
        private GroupBox groupBox1;
        private Panel panel4;
        public TextBox PartTextBox;
        private Panel panel3;
        private Button SaveNamesButton;
        private Button ImportNamesButton;
        private ListBox CommonUsePartListBox;
        private TabPage BuildWellPart;
        private TextBox WellSplitCharTextBox;
        private Label label1;
        private Label label15;
        private TextBox WellPartSubfixNameTextBox;
        private Button BuildWellPartButton;
        private Label label17;
        private Label label18;
        private TextBox WellPartPrefixNameTextBox;
        private Label label19;
        private NumericUpDown BuildNameForMoreFloorStart;
        private CheckBox ChineseNumberCheckBox;
        private NumericUpDown WellStartNumericUpDown;
        private NumericUpDown WellEndNumericUpDown;
        private NumericUpDown WellOnePartLongNumericUpDown;
        private NumericUpDown RoadOnePartLongNumericUpDown;
        private NumericUpDown RoadKStartNumericUpDown;
        private NumericUpDown RoadBStartNumericUpDown;
        private NumericUpDown RoadKEndNumericUpDown;
        private NumericUpDown RoadBEndNumericUpDown;
        private TextBox WellStartPrefixTextBox;
        private TextBox WellEndPrefixTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout is suspended while the controls are built and resumed at the end. The ranges
        /// set here drive the validation above: floor spinners 1–1000; road metre spinners 0–999 in
        /// steps of 10; road kilometre spinners 0–100000; road step spinner with no minimum; number
        /// spinners from 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.TypeTab = new TabControl();
            this.BuildFloorPart = new TabPage();
            this.BuildNameForMoreFloorStart = new NumericUpDown();
            this.ChineseNumberCheckBox = new CheckBox();
            this.BuildNameForMoreFloorEnd = new NumericUpDown();
            this.label3 = new Label();
            this.BuildNameForFloorEnd = new NumericUpDown();
            this.label4 = new Label();
            this.label6 = new Label();
            this.BuildNameForFloorStart = new NumericUpDown();
            this.label7 = new Label();
            this.BuildNameButton = new Button();
            this.BuildNameForSectionName = new TextBox();
            this.BuildNameMore = new CheckBox();
            this.BuildNameForPart = new TextBox();
            this.BuildNameForMoreLabel = new Label();
            this.BuildNameForMorePart = new TextBox();
            this.BuildRoadPart = new TabPage();
            this.RoadBEndNumericUpDown = new NumericUpDown();
            this.RoadKEndNumericUpDown = new NumericUpDown();
            this.RoadBStartNumericUpDown = new NumericUpDown();
            this.RoadKStartNumericUpDown = new NumericUpDown();
            this.RoadOnePartLongNumericUpDown = new NumericUpDown();
            this.KRoadSplitCharTextBox = new TextBox();
            this.label8 = new Label();
            this.label13 = new Label();
            this.label10 = new Label();
            this.RoadPartSubfixNameLabel = new Label();
            this.label5 = new Label();
            this.RoadPartSubfixNameTextBox = new TextBox();
            this.RoadKStartNameTextBox = new TextBox();
            this.BuildRoadPartButton = new Button();
            this.RoadKEndNameTextBox = new TextBox();
            this.label14 = new Label();
            this.label12 = new Label();
            this.RoadPartPrefixNameTextBox = new TextBox();
            this.RoadPartPrefixNameLabel = new Label();
            this.label2 = new Label();
            this.BuildWellPart = new TabPage();
            this.WellEndPrefixTextBox = new TextBox();
            this.WellStartPrefixTextBox = new TextBox();
            this.WellOnePartLongNumericUpDown = new NumericUpDown();
            this.WellEndNumericUpDown = new NumericUpDown();
            this.WellStartNumericUpDown = new NumericUpDown();
            this.WellSplitCharTextBox = new TextBox();
            this.label1 = new Label();
            this.label15 = new Label();
            this.WellPartSubfixNameTextBox = new TextBox();
            this.BuildWellPartButton = new Button();
            this.label17 = new Label();
            this.label18 = new Label();
            this.WellPartPrefixNameTextBox = new TextBox();
            this.label19 = new Label();
            this.CommonPartsGroupBox = new GroupBox();
            this.CommonUsePartListBox = new ListBox();
            this.panel2 = new Panel();
            this.DeleteCommonUsePartButton = new Button();
            this.groupBox1 = new GroupBox();
            this.panel4 = new Panel();
            this.PartTextBox = new TextBox();
            this.panel3 = new Panel();
            this.SaveNamesButton = new Button();
            this.ImportNamesButton = new Button();
            this.TypeTab.SuspendLayout();
            this.BuildFloorPart.SuspendLayout();
            ((ISupportInitialize)(this.BuildNameForMoreFloorStart)).BeginInit();
            ((ISupportInitialize)(this.BuildNameForMoreFloorEnd)).BeginInit();
            ((ISupportInitialize)(this.BuildNameForFloorEnd)).BeginInit();
            ((ISupportInitialize)(this.BuildNameForFloorStart)).BeginInit();
            this.BuildRoadPart.SuspendLayout();
            ((ISupportInitialize)(this.RoadBEndNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadKEndNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadBStartNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadKStartNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.RoadOnePartLongNumericUpDown)).BeginInit();
            this.BuildWellPart.SuspendLayout();
            ((ISupportInitialize)(this.WellOnePartLongNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.WellEndNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.WellStartNumericUpDown)).BeginInit();
            this.CommonPartsGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // TypeTab
            // 
            this.TypeTab.Controls.Add(this.BuildFloorPart);
            this.TypeTab.Controls.Add(this.BuildRoadPart);
            this.TypeTab.Controls.Add(this.BuildWellPart);
            this.TypeTab.Dock = DockStyle.Top;
            this.TypeTab.Location = new Point(0, 0);
            this.TypeTab.Name = "TypeTab";
            this.TypeTab.SelectedIndex = 0;
            this.TypeTab.Size = new Size(550, 100);
            this.TypeTab.TabIndex = 105;
            // 
            // BuildFloorPart
            // 
            this.BuildFloorPart.Controls.Add(this.BuildNameForMoreFloorStart);
            this.BuildFloorPart.Controls.Add(this.ChineseNumberCheckBox);
            this.BuildFloorPart.Controls.Add(this.BuildNameForMoreFloorEnd);
            this.BuildFloorPart.Controls.Add(this.label3);
            this.BuildFloorPart.Controls.Add(this.BuildNameForFloorEnd);
            this.BuildFloorPart.Controls.Add(this.label4);
            this.BuildFloorPart.Controls.Add(this.label6);
            this.BuildFloorPart.Controls.Add(this.BuildNameForFloorStart);
            this.BuildFloorPart.Controls.Add(this.label7);
            this.BuildFloorPart.Controls.Add(this.BuildNameButton);
            this.BuildFloorPart.Controls.Add(this.BuildNameForSectionName);
            this.BuildFloorPart.Controls.Add(this.BuildNameMore);
            this.BuildFloorPart.Controls.Add(this.BuildNameForPart);
            this.BuildFloorPart.Controls.Add(this.BuildNameForMoreLabel);
            this.BuildFloorPart.Controls.Add(this.BuildNameForMorePart);
            this.BuildFloorPart.Location = new Point(4, 22);
            this.BuildFloorPart.Name = "BuildFloorPart";
            this.BuildFloorPart.Padding = new Padding(3);
            this.BuildFloorPart.Size = new Size(542, 74);
            this.BuildFloorPart.TabIndex = 0;
            this.BuildFloorPart.Text = "楼层生成";
            this.BuildFloorPart.UseVisualStyleBackColor = true;
            // 
            // BuildNameForMoreFloorStart
            // 
            this.BuildNameForMoreFloorStart.Location = new Point(82, 48);
            this.BuildNameForMoreFloorStart.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForMoreFloorStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForMoreFloorStart.Name = "BuildNameForMoreFloorStart";
            this.BuildNameForMoreFloorStart.Size = new Size(60, 21);
            this.BuildNameForMoreFloorStart.TabIndex = 102;
            this.BuildNameForMoreFloorStart.Value = new decimal(new int[] { 11, 0, 0, 0 });
            this.BuildNameForMoreFloorStart.Visible = false;
            // 
            // ChineseNumberCheckBox
            // 
            this.ChineseNumberCheckBox.AutoSize = true;
            this.ChineseNumberCheckBox.Location = new Point(13, 50);
            this.ChineseNumberCheckBox.Name = "ChineseNumberCheckBox";
            this.ChineseNumberCheckBox.Size = new Size(72, 16);
            this.ChineseNumberCheckBox.TabIndex = 101;
            this.ChineseNumberCheckBox.Text = "中文数字";
            this.ChineseNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // BuildNameForMoreFloorEnd
            // 
            this.BuildNameForMoreFloorEnd.Location = new Point(176, 47);
            this.BuildNameForMoreFloorEnd.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForMoreFloorEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForMoreFloorEnd.Name = "BuildNameForMoreFloorEnd";
            this.BuildNameForMoreFloorEnd.Size = new Size(60, 21);
            this.BuildNameForMoreFloorEnd.TabIndex = 15;
            this.BuildNameForMoreFloorEnd.Value = new decimal(new int[] { 21, 0, 0, 0 });
            this.BuildNameForMoreFloorEnd.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 100;
            this.label3.Text = "施工段";
            // 
            // BuildNameForFloorEnd
            // 
            this.BuildNameForFloorEnd.Location = new Point(176, 22);
            this.BuildNameForFloorEnd.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForFloorEnd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForFloorEnd.Name = "BuildNameForFloorEnd";
            this.BuildNameForFloorEnd.Size = new Size(60, 21);
            this.BuildNameForFloorEnd.TabIndex = 12;
            this.BuildNameForFloorEnd.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(80, 5);
            this.label4.Name = "label4";
            this.label4.Size = new Size(35, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "*层数";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(241, 5);
            this.label6.Name = "label6";
            this.label6.Size = new Size(29, 12);
            this.label6.TabIndex = 100;
            this.label6.Text = "部位";
            // 
            // BuildNameForFloorStart
            // 
            this.BuildNameForFloorStart.Location = new Point(82, 22);
            this.BuildNameForFloorStart.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.BuildNameForFloorStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.BuildNameForFloorStart.Name = "BuildNameForFloorStart";
            this.BuildNameForFloorStart.Size = new Size(60, 21);
            this.BuildNameForFloorStart.TabIndex = 11;
            this.BuildNameForFloorStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(156, 25);
            this.label7.Name = "label7";
            this.label7.Size = new Size(17, 12);
            this.label7.TabIndex = 100;
            this.label7.Text = "至";
            // 
            // BuildNameButton
            // 
            this.BuildNameButton.Location = new Point(307, 21);
            this.BuildNameButton.Name = "BuildNameButton";
            this.BuildNameButton.Size = new Size(68, 25);
            this.BuildNameButton.TabIndex = 17;
            this.BuildNameButton.Text = "生成部位";
            this.BuildNameButton.UseVisualStyleBackColor = true;
            this.BuildNameButton.Click += new EventHandler(this.BuildNameButton_Click);
            // 
            // BuildNameForSectionName
            // 
            this.BuildNameForSectionName.Location = new Point(13, 22);
            this.BuildNameForSectionName.Name = "BuildNameForSectionName";
            this.BuildNameForSectionName.Size = new Size(64, 21);
            this.BuildNameForSectionName.TabIndex = 10;
            // 
            // BuildNameMore
            // 
            this.BuildNameMore.AutoSize = true;
            this.BuildNameMore.Location = new Point(143, 37);
            this.BuildNameMore.Name = "BuildNameMore";
            this.BuildNameMore.Size = new Size(30, 16);
            this.BuildNameMore.TabIndex = 24;
            this.BuildNameMore.Text = "&&";
            this.BuildNameMore.UseVisualStyleBackColor = true;
            this.BuildNameMore.CheckedChanged += new EventHandler(this.BuildNameMore_CheckedChanged);
            // 
            // BuildNameForPart
            // 
            this.BuildNameForPart.Location = new Point(243, 22);
            this.BuildNameForPart.Name = "BuildNameForPart";
            this.BuildNameForPart.Size = new Size(60, 21);
            this.BuildNameForPart.TabIndex = 13;
            // 
            // BuildNameForMoreLabel
            // 
            this.BuildNameForMoreLabel.AutoSize = true;
            this.BuildNameForMoreLabel.Location = new Point(156, 52);
            this.BuildNameForMoreLabel.Name = "BuildNameForMoreLabel";
            this.BuildNameForMoreLabel.Size = new Size(17, 12);
            this.BuildNameForMoreLabel.TabIndex = 100;
            this.BuildNameForMoreLabel.Text = "至";
            this.BuildNameForMoreLabel.Visible = false;
            // 
            // BuildNameForMorePart
            // 
            this.BuildNameForMorePart.Location = new Point(243, 47);
            this.BuildNameForMorePart.Name = "BuildNameForMorePart";
            this.BuildNameForMorePart.Size = new Size(60, 21);
            this.BuildNameForMorePart.TabIndex = 16;
            this.BuildNameForMorePart.Visible = false;
            // 
            // BuildRoadPart
            // 
            this.BuildRoadPart.Controls.Add(this.RoadBEndNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadKEndNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadBStartNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadKStartNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.RoadOnePartLongNumericUpDown);
            this.BuildRoadPart.Controls.Add(this.KRoadSplitCharTextBox);
            this.BuildRoadPart.Controls.Add(this.label8);
            this.BuildRoadPart.Controls.Add(this.label13);
            this.BuildRoadPart.Controls.Add(this.label10);
            this.BuildRoadPart.Controls.Add(this.RoadPartSubfixNameLabel);
            this.BuildRoadPart.Controls.Add(this.label5);
            this.BuildRoadPart.Controls.Add(this.RoadPartSubfixNameTextBox);
            this.BuildRoadPart.Controls.Add(this.RoadKStartNameTextBox);
            this.BuildRoadPart.Controls.Add(this.BuildRoadPartButton);
            this.BuildRoadPart.Controls.Add(this.RoadKEndNameTextBox);
            this.BuildRoadPart.Controls.Add(this.label14);
            this.BuildRoadPart.Controls.Add(this.label12);
            this.BuildRoadPart.Controls.Add(this.RoadPartPrefixNameTextBox);
            this.BuildRoadPart.Controls.Add(this.RoadPartPrefixNameLabel);
            this.BuildRoadPart.Controls.Add(this.label2);
            this.BuildRoadPart.Location = new Point(4, 22);
            this.BuildRoadPart.Name = "BuildRoadPart";
            this.BuildRoadPart.Padding = new Padding(3);
            this.BuildRoadPart.Size = new Size(542, 74);
            this.BuildRoadPart.TabIndex = 1;
            this.BuildRoadPart.Text = "里程生成";
            this.BuildRoadPart.UseVisualStyleBackColor = true;
            // 
            // RoadBEndNumericUpDown
            // 
            this.RoadBEndNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.RoadBEndNumericUpDown.Location = new Point(214, 22);
            this.RoadBEndNumericUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.RoadBEndNumericUpDown.Name = "RoadBEndNumericUpDown";
            this.RoadBEndNumericUpDown.Size = new Size(38, 21);
            this.RoadBEndNumericUpDown.TabIndex = 110;
            this.RoadBEndNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // RoadKEndNumericUpDown
            // 
            this.RoadKEndNumericUpDown.Location = new Point(163, 22);
            this.RoadKEndNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.RoadKEndNumericUpDown.Name = "RoadKEndNumericUpDown";
            this.RoadKEndNumericUpDown.Size = new Size(40, 21);
            this.RoadKEndNumericUpDown.TabIndex = 109;
            this.RoadKEndNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // RoadBStartNumericUpDown
            // 
            this.RoadBStartNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.RoadBStartNumericUpDown.Location = new Point(83, 22);
            this.RoadBStartNumericUpDown.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.RoadBStartNumericUpDown.Name = "RoadBStartNumericUpDown";
            this.RoadBStartNumericUpDown.Size = new Size(38, 21);
            this.RoadBStartNumericUpDown.TabIndex = 108;
            // 
            // RoadKStartNumericUpDown
            // 
            this.RoadKStartNumericUpDown.Location = new Point(33, 22);
            this.RoadKStartNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.RoadKStartNumericUpDown.Name = "RoadKStartNumericUpDown";
            this.RoadKStartNumericUpDown.Size = new Size(40, 21);
            this.RoadKStartNumericUpDown.TabIndex = 107;
            // 
            // RoadOnePartLongNumericUpDown
            // 
            this.RoadOnePartLongNumericUpDown.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.RoadOnePartLongNumericUpDown.Location = new Point(256, 22);
            this.RoadOnePartLongNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.RoadOnePartLongNumericUpDown.Name = "RoadOnePartLongNumericUpDown";
            this.RoadOnePartLongNumericUpDown.Size = new Size(50, 21);
            this.RoadOnePartLongNumericUpDown.TabIndex = 106;
            this.RoadOnePartLongNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // KRoadSplitCharTextBox
            // 
            this.KRoadSplitCharTextBox.Location = new Point(123, 22);
            this.KRoadSplitCharTextBox.Name = "KRoadSplitCharTextBox";
            this.KRoadSplitCharTextBox.Size = new Size(18, 21);
            this.KRoadSplitCharTextBox.TabIndex = 50;
            this.KRoadSplitCharTextBox.Text = "～";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(213, 5);
            this.label8.Name = "label8";
            this.label8.Size = new Size(29, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "米数";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(15, 6);
            this.label13.Name = "label13";
            this.label13.Size = new Size(41, 12);
            this.label13.TabIndex = 42;
            this.label13.Text = "公里数";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(146, 5);
            this.label10.Name = "label10";
            this.label10.Size = new Size(41, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "公里数";
            // 
            // RoadPartSubfixNameLabel
            // 
            this.RoadPartSubfixNameLabel.AutoSize = true;
            this.RoadPartSubfixNameLabel.Location = new Point(142, 51);
            this.RoadPartSubfixNameLabel.Name = "RoadPartSubfixNameLabel";
            this.RoadPartSubfixNameLabel.Size = new Size(29, 12);
            this.RoadPartSubfixNameLabel.TabIndex = 47;
            this.RoadPartSubfixNameLabel.Text = "后缀";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(202, 27);
            this.label5.Name = "label5";
            this.label5.Size = new Size(11, 12);
            this.label5.TabIndex = 32;
            this.label5.Text = "+";
            // 
            // RoadPartSubfixNameTextBox
            // 
            this.RoadPartSubfixNameTextBox.Location = new Point(173, 47);
            this.RoadPartSubfixNameTextBox.Name = "RoadPartSubfixNameTextBox";
            this.RoadPartSubfixNameTextBox.Size = new Size(79, 21);
            this.RoadPartSubfixNameTextBox.TabIndex = 26;
            // 
            // RoadKStartNameTextBox
            // 
            this.RoadKStartNameTextBox.Location = new Point(13, 22);
            this.RoadKStartNameTextBox.Name = "RoadKStartNameTextBox";
            this.RoadKStartNameTextBox.Size = new Size(20, 21);
            this.RoadKStartNameTextBox.TabIndex = 28;
            this.RoadKStartNameTextBox.Text = "K";
            // 
            // BuildRoadPartButton
            // 
            this.BuildRoadPartButton.Location = new Point(307, 21);
            this.BuildRoadPartButton.Name = "BuildRoadPartButton";
            this.BuildRoadPartButton.Size = new Size(68, 25);
            this.BuildRoadPartButton.TabIndex = 27;
            this.BuildRoadPartButton.Text = "生成部位";
            this.BuildRoadPartButton.UseVisualStyleBackColor = true;
            this.BuildRoadPartButton.Click += new EventHandler(this.BuildRoadPartButton_Click);
            // 
            // RoadKEndNameTextBox
            // 
            this.RoadKEndNameTextBox.Location = new Point(143, 22);
            this.RoadKEndNameTextBox.Name = "RoadKEndNameTextBox";
            this.RoadKEndNameTextBox.Size = new Size(20, 21);
            this.RoadKEndNameTextBox.TabIndex = 29;
            this.RoadKEndNameTextBox.Text = "K";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(84, 6);
            this.label14.Name = "label14";
            this.label14.Size = new Size(29, 12);
            this.label14.TabIndex = 43;
            this.label14.Text = "米数";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(252, 5);
            this.label12.Name = "label12";
            this.label12.Size = new Size(89, 12);
            this.label12.TabIndex = 41;
            this.label12.Text = "每几米生成一项";
            // 
            // RoadPartPrefixNameTextBox
            // 
            this.RoadPartPrefixNameTextBox.Location = new Point(43, 47);
            this.RoadPartPrefixNameTextBox.Name = "RoadPartPrefixNameTextBox";
            this.RoadPartPrefixNameTextBox.Size = new Size(78, 21);
            this.RoadPartPrefixNameTextBox.TabIndex = 25;
            // 
            // RoadPartPrefixNameLabel
            // 
            this.RoadPartPrefixNameLabel.AutoSize = true;
            this.RoadPartPrefixNameLabel.Location = new Point(12, 51);
            this.RoadPartPrefixNameLabel.Name = "RoadPartPrefixNameLabel";
            this.RoadPartPrefixNameLabel.Size = new Size(29, 12);
            this.RoadPartPrefixNameLabel.TabIndex = 39;
            this.RoadPartPrefixNameLabel.Text = "前缀";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(72, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(11, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "+";
            // 
            // BuildWellPart
            // 
            this.BuildWellPart.Controls.Add(this.WellEndPrefixTextBox);
            this.BuildWellPart.Controls.Add(this.WellStartPrefixTextBox);
            this.BuildWellPart.Controls.Add(this.WellOnePartLongNumericUpDown);
            this.BuildWellPart.Controls.Add(this.WellEndNumericUpDown);
            this.BuildWellPart.Controls.Add(this.WellStartNumericUpDown);
            this.BuildWellPart.Controls.Add(this.WellSplitCharTextBox);
            this.BuildWellPart.Controls.Add(this.label1);
            this.BuildWellPart.Controls.Add(this.label15);
            this.BuildWellPart.Controls.Add(this.WellPartSubfixNameTextBox);
            this.BuildWellPart.Controls.Add(this.BuildWellPartButton);
            this.BuildWellPart.Controls.Add(this.label17);
            this.BuildWellPart.Controls.Add(this.label18);
            this.BuildWellPart.Controls.Add(this.WellPartPrefixNameTextBox);
            this.BuildWellPart.Controls.Add(this.label19);
            this.BuildWellPart.Location = new Point(4, 22);
            this.BuildWellPart.Name = "BuildWellPart";
            this.BuildWellPart.Padding = new Padding(3);
            this.BuildWellPart.Size = new Size(542, 74);
            this.BuildWellPart.TabIndex = 2;
            this.BuildWellPart.Text = "井段生成";
            this.BuildWellPart.UseVisualStyleBackColor = true;
            // 
            // WellEndPrefixTextBox
            // 
            this.WellEndPrefixTextBox.Location = new Point(143, 22);
            this.WellEndPrefixTextBox.Name = "WellEndPrefixTextBox";
            this.WellEndPrefixTextBox.Size = new Size(30, 21);
            this.WellEndPrefixTextBox.TabIndex = 107;
            this.WellEndPrefixTextBox.Text = "W";
            // 
            // WellStartPrefixTextBox
            // 
            this.WellStartPrefixTextBox.Location = new Point(13, 22);
            this.WellStartPrefixTextBox.Name = "WellStartPrefixTextBox";
            this.WellStartPrefixTextBox.Size = new Size(30, 21);
            this.WellStartPrefixTextBox.TabIndex = 106;
            this.WellStartPrefixTextBox.Text = "W";
            // 
            // WellOnePartLongNumericUpDown
            // 
            this.WellOnePartLongNumericUpDown.Location = new Point(247, 22);
            this.WellOnePartLongNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.WellOnePartLongNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WellOnePartLongNumericUpDown.Name = "WellOnePartLongNumericUpDown";
            this.WellOnePartLongNumericUpDown.Size = new Size(50, 21);
            this.WellOnePartLongNumericUpDown.TabIndex = 105;
            this.WellOnePartLongNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // WellEndNumericUpDown
            // 
            this.WellEndNumericUpDown.Location = new Point(175, 22);
            this.WellEndNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.WellEndNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WellEndNumericUpDown.Name = "WellEndNumericUpDown";
            this.WellEndNumericUpDown.Size = new Size(60, 21);
            this.WellEndNumericUpDown.TabIndex = 104;
            this.WellEndNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // WellStartNumericUpDown
            // 
            this.WellStartNumericUpDown.Location = new Point(46, 22);
            this.WellStartNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.WellStartNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WellStartNumericUpDown.Name = "WellStartNumericUpDown";
            this.WellStartNumericUpDown.Size = new Size(60, 21);
            this.WellStartNumericUpDown.TabIndex = 103;
            this.WellStartNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // WellSplitCharTextBox
            // 
            this.WellSplitCharTextBox.Location = new Point(114, 21);
            this.WellSplitCharTextBox.Name = "WellSplitCharTextBox";
            this.WellSplitCharTextBox.Size = new Size(20, 21);
            this.WellSplitCharTextBox.TabIndex = 70;
            this.WellSplitCharTextBox.Text = "～";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(141, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 69;
            this.label1.Text = "结束数字";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(144, 51);
            this.label15.Name = "label15";
            this.label15.Size = new Size(29, 12);
            this.label15.TabIndex = 67;
            this.label15.Text = "后缀";
            // 
            // WellPartSubfixNameTextBox
            // 
            this.WellPartSubfixNameTextBox.Location = new Point(175, 48);
            this.WellPartSubfixNameTextBox.Name = "WellPartSubfixNameTextBox";
            this.WellPartSubfixNameTextBox.Size = new Size(60, 21);
            this.WellPartSubfixNameTextBox.TabIndex = 58;
            // 
            // BuildWellPartButton
            // 
            this.BuildWellPartButton.Location = new Point(307, 21);
            this.BuildWellPartButton.Name = "BuildWellPartButton";
            this.BuildWellPartButton.Size = new Size(68, 25);
            this.BuildWellPartButton.TabIndex = 59;
            this.BuildWellPartButton.Text = "生成部位";
            this.BuildWellPartButton.UseVisualStyleBackColor = true;
            this.BuildWellPartButton.Click += new EventHandler(this.BuildWellPartButton_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(12, 5);
            this.label17.Name = "label17";
            this.label17.Size = new Size(53, 12);
            this.label17.TabIndex = 66;
            this.label17.Text = "开始数字";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(246, 5);
            this.label18.Name = "label18";
            this.label18.Size = new Size(89, 12);
            this.label18.TabIndex = 64;
            this.label18.Text = "每几个生成一项";
            // 
            // WellPartPrefixNameTextBox
            // 
            this.WellPartPrefixNameTextBox.Location = new Point(46, 47);
            this.WellPartPrefixNameTextBox.Name = "WellPartPrefixNameTextBox";
            this.WellPartPrefixNameTextBox.Size = new Size(60, 21);
            this.WellPartPrefixNameTextBox.TabIndex = 57;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(12, 51);
            this.label19.Name = "label19";
            this.label19.Size = new Size(29, 12);
            this.label19.TabIndex = 63;
            this.label19.Text = "前缀";
            // 
            // CommonPartsGroupBox
            // 
            this.CommonPartsGroupBox.Controls.Add(this.CommonUsePartListBox);
            this.CommonPartsGroupBox.Controls.Add(this.panel2);
            this.CommonPartsGroupBox.Dock = DockStyle.Right;
            this.CommonPartsGroupBox.Location = new Point(400, 100);
            this.CommonPartsGroupBox.Margin = new Padding(0);
            this.CommonPartsGroupBox.Name = "CommonPartsGroupBox";
            this.CommonPartsGroupBox.Size = new Size(150, 334);
            this.CommonPartsGroupBox.TabIndex = 107;
            this.CommonPartsGroupBox.TabStop = false;
            this.CommonPartsGroupBox.Text = "常用部位";
            // 
            // CommonUsePartListBox
            // 
            this.CommonUsePartListBox.Dock = DockStyle.Fill;
            this.CommonUsePartListBox.FormattingEnabled = true;
            this.CommonUsePartListBox.ItemHeight = 12;
            this.CommonUsePartListBox.Location = new Point(3, 17);
            this.CommonUsePartListBox.Name = "CommonUsePartListBox";
            this.CommonUsePartListBox.Size = new Size(144, 284);
            this.CommonUsePartListBox.TabIndex = 101;
            this.CommonUsePartListBox.SelectedIndexChanged += new EventHandler(this.CommonUsePartListBox_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.DeleteCommonUsePartButton);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(3, 301);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(144, 30);
            this.panel2.TabIndex = 103;
            // 
            // DeleteCommonUsePartButton
            // 
            this.DeleteCommonUsePartButton.AutoSize = true;
            this.DeleteCommonUsePartButton.Location = new Point(2, 3);
            this.DeleteCommonUsePartButton.Name = "DeleteCommonUsePartButton";
            this.DeleteCommonUsePartButton.Size = new Size(87, 23);
            this.DeleteCommonUsePartButton.TabIndex = 102;
            this.DeleteCommonUsePartButton.Text = "删除常用部位";
            this.DeleteCommonUsePartButton.UseVisualStyleBackColor = true;
            this.DeleteCommonUsePartButton.Click += new EventHandler(this.DeleteCommonUsePartButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 100);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(400, 334);
            this.groupBox1.TabIndex = 108;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "部位";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.PartTextBox);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(394, 284);
            this.panel4.TabIndex = 33;
            // 
            // PartTextBox
            // 
            this.PartTextBox.Dock = DockStyle.Fill;
            this.PartTextBox.Font = new Font("宋体", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.PartTextBox.Location = new Point(0, 0);
            this.PartTextBox.Multiline = true;
            this.PartTextBox.Name = "PartTextBox";
            this.PartTextBox.ScrollBars = ScrollBars.Both;
            this.PartTextBox.Size = new Size(394, 284);
            this.PartTextBox.TabIndex = 30;
            this.PartTextBox.KeyDown += new KeyEventHandler(this.PartTextBox_KeyDown);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.SaveNamesButton);
            this.panel3.Controls.Add(this.ImportNamesButton);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(3, 301);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(394, 30);
            this.panel3.TabIndex = 32;
            // 
            // SaveNamesButton
            // 
            this.SaveNamesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SaveNamesButton.AutoSize = true;
            this.SaveNamesButton.Location = new Point(217, 3);
            this.SaveNamesButton.Name = "SaveNamesButton";
            this.SaveNamesButton.Size = new Size(87, 24);
            this.SaveNamesButton.TabIndex = 4;
            this.SaveNamesButton.Text = "存为常用部位";
            this.SaveNamesButton.UseVisualStyleBackColor = true;
            this.SaveNamesButton.Click += new EventHandler(this.SaveNamesButton_Click);
            // 
            // ImportNamesButton
            // 
            this.ImportNamesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ImportNamesButton.AutoSize = true;
            this.ImportNamesButton.Location = new Point(305, 3);
            this.ImportNamesButton.Name = "ImportNamesButton";
            this.ImportNamesButton.Size = new Size(87, 24);
            this.ImportNamesButton.TabIndex = 3;
            this.ImportNamesButton.Text = "打开常用部位";
            this.ImportNamesButton.UseVisualStyleBackColor = true;
            this.ImportNamesButton.Click += new EventHandler(this.ImportNamesButton_Click);
            // 
            // PartBuilderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(550, 434);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CommonPartsGroupBox);
            this.Controls.Add(this.TypeTab);
            this.Name = "PartBuilderForm";
            this.Text = "PartBuilderForm";
            this.Shown += new EventHandler(this.PartBuilderForm_Shown);
            this.TypeTab.ResumeLayout(false);
            this.BuildFloorPart.ResumeLayout(false);
            this.BuildFloorPart.PerformLayout();
            ((ISupportInitialize)(this.BuildNameForMoreFloorStart)).EndInit();
            ((ISupportInitialize)(this.BuildNameForMoreFloorEnd)).EndInit();
            ((ISupportInitialize)(this.BuildNameForFloorEnd)).EndInit();
            ((ISupportInitialize)(this.BuildNameForFloorStart)).EndInit();
            this.BuildRoadPart.ResumeLayout(false);
            this.BuildRoadPart.PerformLayout();
            ((ISupportInitialize)(this.RoadBEndNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadKEndNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadBStartNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadKStartNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.RoadOnePartLongNumericUpDown)).EndInit();
            this.BuildWellPart.ResumeLayout(false);
            this.BuildWellPart.PerformLayout();
            ((ISupportInitialize)(this.WellOnePartLongNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.WellEndNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.WellStartNumericUpDown)).EndInit();
            this.CommonPartsGroupBox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Class CommonUseBuWeiModel

        /// <summary>
        /// List box item that holds a reference to a saved Part. SaveNamesButton_Click edits that
        /// Part's Content in place.
        /// </summary>
        private class CommonUseBuWeiModel
        {
            public Part Part { get; set; }

            public CommonUseBuWeiModel(Part part)
            {
                Part = part;
            }

            /// <summary>
            /// The ListBox shows each item by calling ToString, so the entries appear by part name.
            /// </summary>
            public override string ToString()
            {
                return Part.Name;
            }
        }

        #endregion
    }
}
