using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using FENSATRA.App.v2.Utils;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 批量规划：勾选多个表格，按填写的部位（每行一个）逐个复制；
    /// 被关联的表格随其来源表格一起复制，不能单独勾选
    /// </summary>
    public partial class BuildingForm : Form
    {
        /// <summary>
        /// 按部位复制一个表格，每新建一个表格调用一次 infoCreatedAction
        /// </summary>
        public delegate void CopyAction(string infoId, string[] partNames, bool refreshRandom, bool deleteSourceNode, XFunc<bool> checkCancel, XAction infoCreatedAction);

        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private XFunc<List<Info>> _getInfosFunc;
        private XFunc<bool, string> _checkHadBeRelationFunc;
        private CopyAction _copyAction;

        public BuildingForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            XFunc<List<Info>> getInfosFunc, XFunc<bool, string> checkHadBeRelationFunc, CopyAction copyAction)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _getInfosFunc = getInfosFunc;
            _checkHadBeRelationFunc = checkHadBeRelationFunc;
            _copyAction = copyAction;

            InitializeComponent();
        }

        private void BuildingForm_Shown(object sender, EventArgs e)
        {
            // Deleted tables are dropped before the tree is built, so children under a deleted
            // table never appear either. A null list gives an empty tree.
            var infos = _getInfosFunc()?.FindAll(m => !m.Deleted) ?? new List<Info>();
            AddChildNodes(InfoTreeView.Nodes, infos, null);
            InfoTreeView.ExpandAll();
        }

        private void AddChildNodes(TreeNodeCollection nodes, List<Info> infos, string parentId)
        {
            // An empty parentId selects the roots, meaning tables with an empty ParentId. Siblings
            // are shown in SortNo order.
            var childs = infos.FindAll(m => string.IsNullOrEmpty(parentId) ? string.IsNullOrEmpty(m.ParentId) : m.ParentId == parentId);
            childs.Sort((a, b) => a.SortNo.CompareTo(b.SortNo));
            foreach (var info in childs)
            {
                var node = new TreeNode(info.Name) { Name = info.Id, Tag = info };
                if (!CanSelect(info))
                {
                    node.ForeColor = Color.Gray;
                }
                nodes.Add(node);
                AddChildNodes(node.Nodes, infos, info.Id);
            }
        }

        private bool CanSelect(Info info)
        {
            // Only UnStatTable types that are not the target of a relation can be checked. Related
            // tables are copied along with their source.
            return ProjectInfoTypes.UnStatTable.Contains(info.InfoType) && !_checkHadBeRelationFunc(info.Id);
        }

        private void InfoTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling here keeps gray nodes unchecked even when clicked, so GetCheckedInfos
            // never returns one.
            e.Cancel = !CanSelect((Info)e.Node.Tag);
        }

        /// <summary>
        /// Walks depth-first with each parent before its children. Tables are copied in this tree
        /// order.
        /// </summary>
        private List<Info> GetCheckedInfos(TreeNodeCollection nodes, List<Info> result)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    result.Add((Info)node.Tag);
                }
                GetCheckedInfos(node.Nodes, result);
            }
            return result;
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            var infos = GetCheckedInfos(InfoTreeView.Nodes, new List<Info>());
            if (infos.Count == 0)
            {
                MessageBox.Show(this, "请勾选要复制的表格（灰色的表格不能单独复制）", "提示");
                return;
            }
            var partNames = new List<string>();
            foreach (var line in PartNamesTextBox.Lines)
            {
                var partName = line.Trim();
                // Trims each line and skips blank or repeated lines, keeping first-seen order. For
                // example, "A", "", " A", "B" gives A, B.
                if (partName.Length > 0 && !partNames.Contains(partName))
                {
                    partNames.Add(partName);
                }
            }
            if (partNames.Count == 0)
            {
                MessageBox.Show(this, "请填写部位", "提示");
                return;
            }
            bool refreshRandom = RefreshRandomCheckBox.Checked;
            bool deleteSourceNode = DeleteSourceNodeCheckBox.Checked;

            int createdAmount = 0;
            ProgressTaskForm.Start("批量规划", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, "进行中..");
                // Cancel is checked before each table. The copy call also gets checkCancel so it
                // can stop partway through one table.
                for (int i = 0; i < infos.Count && !checkCancel(); i++)
                {
                    progressReport(NumberUtils.GetPercentage(i, infos.Count), $"{infos[i].Name}（{i + 1}/{infos.Count}）");
                    // createdAmount counts each table actually created, including related copies
                    // and tables made before a cancel. It is not simply infos × parts.
                    _copyAction(infos[i].Id, partNames.ToArray(), refreshRandom, deleteSourceNode, checkCancel, () => createdAmount++);
                }
            }, form =>
            {
                MessageBox.Show(form, $"操作完成，新建了{createdAmount}份表格。", "提示");
                // Close is posted rather than called directly, so it runs after this completion
                // callback has returned.
                this.BeginInvoke(new XAction(() => this.Close()));
            }, null, null, _logFactory.Create<BuildingForm>(), 300);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
