using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Logging;
using FENSATRA.App.v2.Forms.TemplateEditors;
using FENSATRA.App.v2.Utils;
using WELMEREL.Contract.Commands.TemplateEditors;
using WELMEREL.Contract.Entities.TemplateEditors;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 模板编辑器：打开模板文件（[Templet] 表），在树上新建、删除、重命名、移动节点，编辑节点属性，
    /// 右侧表格编辑节点内容（切换节点、关闭窗口时内容有变化即保存）
    /// </summary>
    public partial class TemplateEditorForm : Form
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// 当前打开的模板文件
        /// </summary>
        private string _dbFilePath;

        /// <summary>
        /// 内容显示在表格中的节点，及其显示时的内容（用于判断是否修改）
        /// </summary>
        private TreeNode _openedNode;
        private byte[] _openedContent;

        public TemplateEditorForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<TemplateEditorForm>();

            InitializeComponent();

            // The sheet stays disabled until a non-folder node is shown.
            Cell.Enabled = false;
        }

        #region 加载

        private void LoadTemplate(string dbFilePath)
        {
            // A null result is treated as an empty template.
            var infos = _commandSender.SendAndGetResult(new QueryAllInfosCommand { FileName = dbFilePath }, m => m.ReturnInfos) ?? new List<TemplateInfo>();

            _dbFilePath = dbFilePath;
            // Cleared after _dbFilePath changes, so a later save cannot write the old node's sheet
            // into the new file.
            _openedNode = null;
            CellUtils.SetContent(Cell, null);
            Cell.Enabled = false;
            Text = $"模板编辑器 - {dbFilePath}";

            // 先建全部节点，再按 ParentId 挂到上级（找不到上级的作为顶级）
            var sortedInfos = infos.OrderBy(m => m.SortNo).ThenBy(m => m.Name).ToList();
            var nodes = new Dictionary<string, TreeNode>();
            // Every node is created before any linking, so a child that sorts before its parent
            // still finds it.
            foreach (var info in sortedInfos)
            {
                nodes[info.Id] = MappingNode(info);
            }
            // Redraw is suspended while the whole tree is replaced.
            InfoTreeView.BeginUpdate();
            InfoTreeView.Nodes.Clear();
            foreach (var info in sortedInfos)
            {
                // A ParentId not present in the file puts the node at top level rather than
                // dropping it.
                if (!string.IsNullOrEmpty(info.ParentId) && nodes.ContainsKey(info.ParentId))
                {
                    nodes[info.ParentId].Nodes.Add(nodes[info.Id]);
                }
                else
                {
                    InfoTreeView.Nodes.Add(nodes[info.Id]);
                }
            }
            InfoTreeView.EndUpdate();
        }

        private TreeNode MappingNode(TemplateInfo info)
        {
            // Name holds the Id and Tag holds the TemplateInfo. Every edit below casts Tag back to
            // TemplateInfo.
            return new TreeNode(info.Name) { Name = info.Id, Tag = info };
        }

        #endregion

        #region 表格内容

        /// <summary>
        /// 目录没有表格内容
        /// </summary>
        private void ShowNodeContent(TreeNode node)
        {
            var info = node?.Tag as TemplateInfo;
            // A folder or untagged node clears and disables the sheet and forgets the opened node.
            if (info == null || info.Type == InfoType.folder)
            {
                _openedNode = null;
                CellUtils.SetContent(Cell, null);
                Cell.Enabled = false;
                return;
            }

            CellUtils.SetContent(Cell, info.Content);
            Cell.Enabled = true;
            _openedNode = node;
            // The baseline is read back from the control rather than taken from info.Content. That
            // way an unedited sheet compares equal to a later GetContent.
            _openedContent = CellUtils.GetContent(Cell);
        }

        /// <summary>
        /// 表格内容有变化时保存到模板文件
        /// </summary>
        private void SaveOpenedNodeContent()
        {
            if (_openedNode == null)
            {
                return;
            }
            var content = CellUtils.GetContent(Cell);
            // Byte-wise comparison. Unchanged content sends no command.
            if (content.SequenceEqual(_openedContent))
            {
                return;
            }

            var info = (TemplateInfo)_openedNode.Tag;
            // The command goes out before the cached info and baseline change. Moving the baseline
            // means a second save without edits sends nothing.
            _commandSender.Send(new UpdateContentCommand { DbFilePath = _dbFilePath, InfoId = info.Id, Content = content });
            info.Content = content;
            _openedContent = content;
        }

        #endregion

        #region 节点编辑

        /// <summary>
        /// 新建节点（模板只能有一个根，新节点必须有上级）
        /// </summary>
        private void AddNode(TreeNode parentNode)
        {
            if (parentNode == null)
            {
                MessageBox.Show(this, "请先选择上级节点");
                return;
            }

            using (var dialog = new EditNodeDialog(_commandSender, _eventPublisher, _logFactory, string.Empty, string.Empty, InfoType.jian, string.Empty))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // An OK with an empty name adds nothing.
                if (string.IsNullOrEmpty(dialog.ReturnName))
                {
                    MessageBox.Show(this, "请输入名称");
                    return;
                }

                var parentInfo = (TemplateInfo)parentNode.Tag;
                // Next number after the largest sibling SortNo. Siblings 1, 2, 5 give 6, and no
                // children gives 1.
                var sortNo = parentNode.Nodes.Count == 0 ? 1 : parentNode.Nodes.Cast<TreeNode>().Max(m => ((TemplateInfo)m.Tag).SortNo) + 1;
                // Folders are created with null content, other types with a blank sheet.
                var info = _commandSender.SendAndGetResult(new AddCommand
                {
                    DbFilePath = _dbFilePath,
                    ParentId = parentInfo.Id,
                    Name = dialog.ReturnName,
                    InfoType = dialog.ReturnInfoType,
                    JianNo = dialog.ReturnFbfxId,
                    FenXiangId = dialog.ReturnFenXiangId,
                    SortNo = sortNo,
                    Content = dialog.ReturnInfoType == InfoType.folder ? null : CellUtils.GetBlankCellContent()
                }, m => m.ReturnInfo);

                var node = MappingNode(info);
                parentNode.Nodes.Add(node);
                // Selecting raises BeforeSelect, which saves the previous sheet, then AfterSelect
                // shows the new blank one.
                InfoTreeView.SelectedNode = node;
            }
        }

        private void EditCurrentNode()
        {
            var node = InfoTreeView.SelectedNode;
            if (node == null)
            {
                return;
            }
            var info = (TemplateInfo)node.Tag;

            using (var dialog = new EditNodeDialog(_commandSender, _eventPublisher, _logFactory, info.Name, info.JianNo, info.Type, info.FenXiangId))
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (string.IsNullOrEmpty(dialog.ReturnName))
                {
                    MessageBox.Show(this, "请输入名称");
                    return;
                }

                // Pending edits must be saved first. ShowNodeContent below reloads the sheet from
                // info.Content and would discard them.
                SaveOpenedNodeContent();
                _commandSender.Send(new UpdateCommand
                {
                    DbFilePath = _dbFilePath,
                    InfoId = info.Id,
                    Name = dialog.ReturnName,
                    Type = dialog.ReturnInfoType,
                    JianNo = dialog.ReturnFbfxId,
                    FenXiangId = dialog.ReturnFenXiangId
                });
                info.Name = dialog.ReturnName;
                info.Type = dialog.ReturnInfoType;
                info.JianNo = dialog.ReturnFbfxId;
                info.FenXiangId = dialog.ReturnFenXiangId;
                node.Text = info.Name;

                // 类别可能在目录与表格之间改变
                ShowNodeContent(node);
            }
        }

        /// <summary>
        /// 删除节点及其全部下级
        /// </summary>
        private void DeleteCurrentNode()
        {
            var node = InfoTreeView.SelectedNode;
            if (node == null)
            {
                return;
            }
            if (MessageBox.Show(this, $"确定要删除“{node.Text}”及其下级？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // One delete command per node, the selected node last.
            var nodes = TreeNodeUtils.GetChildNodes(node).ToList();
            nodes.Add(node);
            foreach (var item in nodes)
            {
                _commandSender.Send(new DeleteCommand { DbFilePath = _dbFilePath, InfoId = ((TemplateInfo)item.Tag).Id });
            }
            // Stops a later save from sending content for a deleted Id.
            if (nodes.Contains(_openedNode))
            {
                _openedNode = null;
            }
            node.Remove();
        }

        /// <summary>
        /// 同级节点按显示顺序重新编号，只保存有变化的
        /// </summary>
        private void ReSortNodes(TreeNodeCollection nodes)
        {
            for (var i = 0; i < nodes.Count; i++)
            {
                var info = (TemplateInfo)nodes[i].Tag;
                // SortNo is 1-based position. After moving the third node to first, positions 1 to
                // 3 are resent and the rest are not.
                if (info.SortNo != i + 1)
                {
                    _commandSender.Send(new UpdateSortCommand { DbFilePath = _dbFilePath, InfoId = info.Id, SortNo = i + 1 });
                    info.SortNo = i + 1;
                }
            }
        }

        private TreeNodeCollection GetSiblingNodes(TreeNode node)
        {
            return node.Parent != null ? node.Parent.Nodes : InfoTreeView.Nodes;
        }

        /// <summary>
        /// 移到新的上级（null 为顶级）的 index 位置
        /// </summary>
        private void MoveNodeToParent(TreeNode node, TreeNode newParentNode, int index)
        {
            var info = (TemplateInfo)node.Tag;
            // Captured before Remove, because node.Parent is gone afterwards.
            var oldSiblings = GetSiblingNodes(node);

            node.Remove();
            var newSiblings = newParentNode != null ? newParentNode.Nodes : InfoTreeView.Nodes;
            // index refers to the target collection after the node has left its old one.
            newSiblings.Insert(index, node);

            // A null new parent gives a null ParentId, which LoadTemplate places at top level.
            info.ParentId = ((TemplateInfo)newParentNode?.Tag)?.Id;
            info.SortNo = index + 1;
            _commandSender.Send(new UpdateParentCommand { DbFilePath = _dbFilePath, InfoId = info.Id, ParentId = info.ParentId, SortNo = info.SortNo });

            // Renumbering closes the gap in the old collection and shifts the nodes after the
            // insertion point. The moved node already holds index + 1, so it is not resent.
            ReSortNodes(oldSiblings);
            ReSortNodes(newSiblings);
            InfoTreeView.SelectedNode = node;
        }

        #endregion

        #region 界面事件

        private void ToolOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "模板文件(*.nytm;*.nydb)|*.nytm;*.nydb|所有文件(*.*)|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Saves to the current file before LoadTemplate switches _dbFilePath.
                SaveOpenedNodeContent();
                LoadTemplate(dialog.FileName);
            }
        }

        private void ToolAddChild_Click(object sender, EventArgs e)
        {
            AddNode(InfoTreeView.SelectedNode);
        }

        private void ToolAddSibling_Click(object sender, EventArgs e)
        {
            // A top-level selection has no parent, so AddNode refuses. This keeps the single root.
            AddNode(InfoTreeView.SelectedNode?.Parent);
        }

        private void ToolProperty_Click(object sender, EventArgs e)
        {
            EditCurrentNode();
        }

        private void ToolDelete_Click(object sender, EventArgs e)
        {
            DeleteCurrentNode();
        }

        private void ToolMoveUp_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.SelectedNode;
            // Renumbering runs only when MoveUp reports a move.
            if (node != null && TreeNodeUtils.MoveUp(node))
            {
                ReSortNodes(GetSiblingNodes(node));
                InfoTreeView.SelectedNode = node;
            }
        }

        private void ToolMoveDown_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.SelectedNode;
            if (node != null && TreeNodeUtils.MoveDown(node))
            {
                ReSortNodes(GetSiblingNodes(node));
                InfoTreeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// 移左：成为原上级的下一个同级
        /// </summary>
        private void ToolMoveLeft_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.SelectedNode;
            if (node?.Parent == null)
            {
                return;
            }
            var parentNode = node.Parent;
            // Inserted right after the old parent among its siblings. If the parent is at index 2,
            // the node goes to index 3.
            MoveNodeToParent(node, parentNode.Parent, parentNode.Index + 1);
        }

        /// <summary>
        /// 移右：成为上一个同级的最后一个下级
        /// </summary>
        private void ToolMoveRight_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.SelectedNode;
            var prevNode = node?.PrevNode;
            if (prevNode == null)
            {
                return;
            }
            // prevNode's child count as the index appends the node after its existing children.
            MoveNodeToParent(node, prevNode, prevNode.Nodes.Count);
        }

        private void ToolSave_Click(object sender, EventArgs e)
        {
            SaveOpenedNodeContent();
        }

        private void InfoTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Runs while _openedNode is still the old node, so its edits are saved before
            // AfterSelect loads the next one.
            SaveOpenedNodeContent();
        }

        private void InfoTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowNodeContent(e.Node);
        }

        private void InfoTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // 取消编辑或名称为空时不改名
            if (string.IsNullOrWhiteSpace(e.Label))
            {
                // A cancelled edit gives a null Label. CancelEdit keeps the old text.
                e.CancelEdit = true;
                return;
            }
            var info = (TemplateInfo)e.Node.Tag;
            // The trimmed name is stored in the info and sent to the file.
            info.Name = e.Label.Trim();
            _commandSender.Send(new UpdateNameCommand { DbPath = _dbFilePath, InfoId = info.Id, NewName = info.Name });
        }

        private void InfoTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && InfoTreeView.SelectedNode != null)
            {
                InfoTreeView.SelectedNode.BeginEdit();
            }
        }

        private void TemplateEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved sheet edits are written on close. Closing is never cancelled here.
            SaveOpenedNodeContent();
        }

        #endregion
    }
}
