using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using WELMEREL.Contract.Commands.Fbfxs.Specials;
using WELMEREL.Contract.Entities.Fbfxs;

namespace FENSATRA.App.v2.Forms.TemplateEditors
{
    /// <summary>
    /// 分部分项选择：按上下级列出全部分部分项，预选传入的编号，确定后 ReturnFbfxId 为选中项的ID
    /// </summary>
    public partial class FbfxSelectDialog : DialogBase
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private string _fbfxId;

        /// <summary>
        /// fbfxId may be null, empty or an Id that is not in the list. In each of these cases
        /// nothing is preselected.
        /// </summary>
        public FbfxSelectDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, string fbfxId)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _fbfxId = fbfxId;

            InitializeComponent();
        }

        /// <summary>
        /// 选中的分部分项ID
        /// </summary>
        public string ReturnFbfxId { get; private set; }

        private void FbfxSelectDialog_Shown(object sender, EventArgs e)
        {
            // A null query result is treated as an empty list, which leaves the tree empty.
            // Sorting first keeps siblings in SortNo order, because children are appended in list
            // order.
            var fbfxes = _commandSender.SendAndGetResult(new QueryFbfxesCommand(), m => m.ReturnList) ?? new List<FbfxInfo>();
            fbfxes.Sort((a, b) => a.SortNo.CompareTo(b.SortNo));

            // 先建全部节点，再按 ParentId 挂到上级（找不到上级的作为顶级）
            var nodes = new Dictionary<string, TreeNode>();
            foreach (var fbfx in fbfxes)
            {
                // The node text is "Number Name", or only Name when Number is empty. EnterHandler
                // reads the FbfxInfo held in Tag.
                nodes[fbfx.Id] = new TreeNode(string.IsNullOrEmpty(fbfx.Number) ? fbfx.Name : $"{fbfx.Number} {fbfx.Name}") { Tag = fbfx };
            }
            FbfxTreeView.BeginUpdate();
            foreach (var fbfx in fbfxes)
            {
                if (!string.IsNullOrEmpty(fbfx.ParentId) && nodes.ContainsKey(fbfx.ParentId))
                {
                    nodes[fbfx.ParentId].Nodes.Add(nodes[fbfx.Id]);
                }
                else
                {
                    FbfxTreeView.Nodes.Add(nodes[fbfx.Id]);
                }
            }
            FbfxTreeView.EndUpdate();

            if (!string.IsNullOrEmpty(_fbfxId) && nodes.ContainsKey(_fbfxId))
            {
                FbfxTreeView.SelectedNode = nodes[_fbfxId];
                nodes[_fbfxId].EnsureVisible();
            }
        }

        private void FbfxTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a leaf submits on double-click. Double-clicking a parent only toggles it.
            if (e.Node.Nodes.Count == 0)
            {
                EnterHandler();
            }
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            EnterHandler();
        }

        /// <summary>
        /// 回车与确定相同：必须选中一项
        /// </summary>
        protected override void EnterHandler()
        {
            var fbfx = FbfxTreeView.SelectedNode?.Tag as FbfxInfo;
            if (fbfx == null)
            {
                MessageBox.Show(this, "请选择分部分项");
                return;
            }
            ReturnFbfxId = fbfx.Id;
            DialogResult = DialogResult.OK;
        }
    }
}
