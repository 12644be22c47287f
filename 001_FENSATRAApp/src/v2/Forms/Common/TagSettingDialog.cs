/*
 * A dialog that shows the user's tag texts grouped by category on four tabs, each page built on
 * first view as a tag tree beside a text box. Tags come from GetTagInfosCommand, are filtered to
 * the tab's category and nested by ParentId. Selecting a node loads the user's stored value into
 * the shared text box. In Edit mode that text box is saved when the selection moves, the tab
 * changes or the form closes, and only if its text changed. In Select and SelectLeaf modes the
 * text is read-only, and double-clicking a node returns it through ReturnSelectNodeSetting with
 * DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using System.Drawing;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Utils;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Delegates;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.Contract.Entities.Tags;

namespace FENSATRA.App.v2.Forms.Common
{
    // 显示用户的标记信息
    public partial class TagSettingDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        /// <summary>
        /// Decides whether text boxes are read-only, whether edits are saved and which
        /// double-clicks return a result.
        /// </summary>
        private Mode _mode;
        /// <summary>
        /// Tag id to open on: its first letter picks the tab, and the node whose Name equals it is
        /// selected when that page is first built.
        /// </summary>
        private string _initNote;

        /// <summary>
        /// The loaded text box of the current tab, set by AfterSelect and on tab switch. In Edit
        /// mode it is saved on node change, tab switch and close.
        /// </summary>
        private TextBox _currentTextBox;
        /// <summary>
        /// Stays null unless a double-click in Select or SelectLeaf mode picks a node.
        /// </summary>
        private TagInfo _returnSelectNodeSetting;

        public TagSettingDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, Mode mode, string note = null)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            InitializeComponent();

            this.helpProvider1.SetShowHelp(this, true);
            this.HelpButton = true;

            _mode = mode;
            _initNote = note;
        }

        /// <summary>
        /// Builds a page only once: a page that already has controls is left as is, so later visits
        /// keep their tree and selection, and selectedNote only takes effect on the first build.
        /// The category comes from the tab currently selected, which is the page every caller
        /// passes in.
        /// </summary>
        private void ShowPage(TabPage tabPage, string selectedNote = null)
        {
            TagCategory settingKey;
            if (Tab.SelectedTab == TabPageA)
                settingKey = TagCategory.A;
            else if (Tab.SelectedTab == TabPageB)
                settingKey = TagCategory.B;
            else if (Tab.SelectedTab == TabPageD)
                settingKey = TagCategory.D;
            else if (Tab.SelectedTab == TabPageE)
                settingKey = TagCategory.E;
            else
                throw new ArgumentOutOfRangeException();

            if (tabPage.Controls.Count == 0)
            {
                var treeView = new TreeView();
                treeView.Dock = DockStyle.Fill;
                treeView.HideSelection = false;
                treeView.AfterSelect += treeView_AfterSelect;
                treeView.NodeMouseDoubleClick += treeView_NodeMouseDoubleClick;

                var textBox = new TextBox();
                textBox.Multiline = true;
                textBox.Dock = DockStyle.Fill;
                textBox.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                // Both selection modes show text read-only; only Edit mode lets the user type.
                textBox.ReadOnly = _mode == Mode.Select || _mode == Mode.SelectLeaf;

                var splitter = new SplitContainer();
                splitter.Dock = DockStyle.Fill;
                // With Panel1 fixed, the 200-pixel tree width stays put when the dialog resizes
                // and the text box takes the change.
                splitter.FixedPanel = FixedPanel.Panel1;
                splitter.Size = new Size(600, 400);
                splitter.SplitterDistance = 200;

                // treeView_AfterSelect and Tab_SelectedIndexChanged depend on this layout: the
                // split container is the page's only control, and the text box is the only control
                // in Panel2.
                splitter.Panel1.Controls.Add(treeView);
                splitter.Panel2.Controls.Add(textBox);

                tabPage.Controls.Add(splitter);

                // 绑定树视图数据
                var tagList = _commandSender.SendAndGetResult(new GetTagInfosCommand(), m => m.ReturnList)?.FindAll(m => m.Category == settingKey);
                BindTreeViewData(treeView, tagList);

                // 是否选择指定的节点
                if (!string.IsNullOrEmpty(selectedNote))
                {
                    // Node Name holds the tag id, so Find with searchAllChildren locates the note
                    // at any depth. Setting SelectedNode raises AfterSelect, which loads that
                    // node's text.
                    var node = treeView.Nodes.Find(selectedNote, true).GetFirstOrDefault();
                    if (node != null)
                    {
                        node.TreeView.SelectedNode = node;
                        node.TreeView.Select();
                        node.TreeView.Focus();
                    }
                }
                else
                {
                    // 展开第一个
                    if (treeView.Nodes.Count > 0)
                    {
                        // Without a note, nothing is selected, so the text box stays unloaded
                        // until the user picks a node.
                        treeView.Nodes[0].Expand();
                    }
                }
            }
        }

        private void BindTreeViewData(TreeView treeView, List<TagInfo> list)
        {
            // Roots are tags whose ParentId is null or empty; each root's subtree is attached by
            // ReBindTreeView.
            var firstList = list.FindAll(m => string.IsNullOrEmpty(m.ParentId));
            foreach (var setting in firstList)
            {
                var text = setting.Name;

                // The province is read from app settings for each tag. The alias lookup only runs
                // for ids starting with a or A when that province id is above zero. For example,
                // id a1 with province 12 shows the returned alias, or the tag's own name if the
                // alias is empty.
                var theProvinceId = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting?.ProvinceId);

                // 如果标签ID为 A-3-1-1 这样的，那么进行动态的地区名称替换
                if (!string.IsNullOrEmpty(setting.Id) && setting.Id.StartsWith("a", StringComparison.OrdinalIgnoreCase) && theProvinceId.HasValue && theProvinceId.Value > 0)
                {
                    var aliasName = _commandSender.SendAndGetResult(new GetAliasNameCommand() { ProvinceId = theProvinceId.Value, TagId = setting.Id }, m => m.ReturnAliasName);
                    if (!string.IsNullOrEmpty(aliasName))
                        text = aliasName;
                }

                var node = new TreeNode(text);
                node.Tag = setting;
                node.Name = setting.Id;
                treeView.Nodes.Add(node);

                ReBindTreeView(node, list);
            }
        }

        /// <summary>
        /// Adds the tags whose ParentId equals this node's Id, depth-first, applying the same alias
        /// rule as the roots.
        /// </summary>
        private void ReBindTreeView(TreeNode parentNode, List<TagInfo> list)
        {
            var parentSetting = (TagInfo)parentNode.Tag;
            var secList = list.FindAll(m => m.ParentId == parentSetting.Id);
            foreach (var setting in secList)
            {
                // A skipped tag loses its whole subtree, since recursion only continues from nodes
                // that were added. Only child levels are filtered; roots are not checked against
                // these ids.
                if (TagIds.ZXBW.Equals(setting.Id, StringComparison.OrdinalIgnoreCase))
                    continue;

                if (TagIds.JDDJ_D203.Equals(setting.Id, StringComparison.OrdinalIgnoreCase))
                    continue;

                var text = setting.Name;

                var theProvinceId = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting?.ProvinceId);

                if (!string.IsNullOrEmpty(setting.Id) && setting.Id.StartsWith("a", StringComparison.OrdinalIgnoreCase) && theProvinceId.HasValue && theProvinceId.Value > 0)
                {
                    var aliasName = _commandSender.SendAndGetResult(new GetAliasNameCommand() { ProvinceId = theProvinceId.Value, TagId = setting.Id }, m => m.ReturnAliasName);
                    if (!string.IsNullOrEmpty(aliasName))
                        text = aliasName;
                }

                var node = new TreeNode(text);
                node.Tag = setting;
                node.Name = setting.Id;
                parentNode.Nodes.Add(node);

                ReBindTreeView(node, list);
            }
        }

        /// <summary>
        /// Expects the Tag set by treeView_AfterSelect. The new text is sent under the tag id held
        /// in Note, and only when it differs from the value as loaded.
        /// </summary>
        private void SaveTextBox(TextBox textBox)
        {
            var model = (TextBoxContentModel)textBox.Tag;

            var note = model.Note;
            var content = model.Content;
            if (content != textBox.Text)
            {
                _commandSender.Send(new SaveUserTagValueCommand() { TagId = note, Value = textBox.Text });
            }
        }

        #region 事件方法

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Select mode returns any node. SelectLeaf returns only nodes without children. Edit
            // mode ignores double-clicks.
            if (_mode == Mode.Select || (_mode == Mode.SelectLeaf && e.Node.Nodes?.Count == 0) /*只有没有子节点的才是叶节点*/)
            {
                _returnSelectNodeSetting = (TagInfo)e.Node.Tag;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // 先保存
            if (_mode == Mode.Edit)
            {
                if (_currentTextBox != null)
                {
                    SaveTextBox(_currentTextBox);
                }
            }

            var treeView = (TreeView)sender;
            TagInfo setting = (TagInfo)e.Node.Tag;

            var value = _commandSender.SendAndGetResult(new GetUserTagValueCommand() { TagId1 = setting.Id }, m => m.ReturnValue);

            // The tree sits in Panel1, and Panel1's parent is the split container built in
            // ShowPage.
            var panel = (SplitContainer)treeView.Parent.Parent;
            var textBox = (TextBox)panel.Panel2.Controls[0];
            textBox.Text = value;
            // Keeps the value as loaded so SaveTextBox can tell whether the user changed it.
            textBox.Tag = new TextBoxContentModel() { Note = setting.Id, Content = textBox.Text };

            // 缓存
            _currentTextBox = textBox;
        }

        private void Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 先保存
            if (_mode == Mode.Edit)
            {
                if (_currentTextBox != null)
                {
                    SaveTextBox(_currentTextBox);
                }
            }

            // 显示页面
            this.ShowPage(this.Tab.SelectedTab, _initNote);

            // On a page where no node has been selected yet, the text box Tag is null.
            // _currentTextBox is then cleared so nothing tries to save an unloaded box.
            var selectedPage = this.Tab.SelectedTab;
            if (selectedPage.Controls.Count > 0)
            {
                var pageTextBox = (TextBox)((SplitContainer)selectedPage.Controls[0]).Panel2.Controls[0];
                _currentTextBox = pageTextBox.Tag != null ? pageTextBox : null;
            }
        }

        private void SystemLinkSelectDialog_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_initNote))
            {
                // Tab A is already selected by default, so assigning it raises no
                // SelectedIndexChanged and the page must be built here. For b, d and e, the
                // assignment changes the tab, and Tab_SelectedIndexChanged builds the page with
                // _initNote.
                if (_initNote.StartsWith("a", StringComparison.OrdinalIgnoreCase))
                {
                    this.Tab.SelectedTab = TabPageA;

                    this.ShowPage(this.Tab.SelectedTab, _initNote);
                }
                else if (_initNote.StartsWith("b", StringComparison.OrdinalIgnoreCase))
                {
                    this.Tab.SelectedTab = TabPageB;
                }
                else if (_initNote.StartsWith("d", StringComparison.OrdinalIgnoreCase))
                {
                    this.Tab.SelectedTab = TabPageD;
                }
                else if (_initNote.StartsWith("e", StringComparison.OrdinalIgnoreCase))
                {
                    this.Tab.SelectedTab = TabPageE;
                }
                else
                {
                    // A note with any other first letter opens the default tab without
                    // preselecting a node.
                    this.ShowPage(this.Tab.SelectedTab);
                }
            }
            else
            {
                this.ShowPage(this.Tab.SelectedTab);
            }
        }

        private void SystemLinkSelectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 关闭之前进行保存
            if (_mode == Mode.Edit)
            {
                // The last loaded node's edits are only written here if the user never moved to
                // another node or tab.
                if (_currentTextBox != null)
                {
                    SaveTextBox(_currentTextBox);
                }
            }
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            // Cancelling the event stops the form's built-in help handling once the help page has
            // been requested.
            _commandSender.Send(new ShowHelpPageCommand(this, ShowHelpPageCommand.PageType.ReportCoverUsingAdvice));
            e.Cancel = true;
        }

        protected override bool HandleEnterKey
        {
            get
            {
                return false;
            }
        }

        #endregion 事件方法

        /// <summary>
        /// Read after an OK result in a selection mode; null otherwise.
        /// </summary>
        public TagInfo ReturnSelectNodeSetting
        {
            get { return _returnSelectNodeSetting; }
        }

        public enum Mode
        {
            Select,
            SelectLeaf,
            Edit,
        }

        /// <summary>
        /// Attached to a text box as its Tag: Note is the tag id, and Content is the text as it was
        /// loaded.
        /// </summary>
        private class TextBoxContentModel
        {
            public string Note { get; set; }

            public string Content { get; set; }
        }
    }
}
