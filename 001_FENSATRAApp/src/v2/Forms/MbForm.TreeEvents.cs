/*
 * Handles focus and node selection on two tree views of the template form: the left data-file list
 * (LiTreeView) and the right relation tree (RelationInfoTreeView). Entering either tree, or
 * changing the right tree's node, shows that node's content through ShowLiNodeContent or
 * ShowRelationNodeContent. It then focuses the tree again if the tree no longer has focus. Showing
 * is skipped for a null node and whenever the tree's NodeChangeMouseClicks is 2. The Enter
 * handlers also skip the node already held in _openedLiNode or _openedInfoNode. Dispose releases
 * the designer components.
 */
using System;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Diagnostics.Logging;
using NY.Common.Extensions;
using NY.Common.Helpers;
using NY.Common.Tasks;
using NY.Common.WinForm;
using NY.Common.WinForm.Extensions;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.Events;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;

using NY.Common.Bus;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 模版管理界面
    /// </summary>
    public partial class MbForm :
        Form,
        ICommandHandler<LoadTemplateCommand>,
        ICommandHandler<ShowSwitchFormCommand>,
        ICommandHandler<UpgradeCommand>,
        ICommandHandler<ShowTemplateManagerCommand>,
        ICommandHandler<ShowNodeByUriCommand>,
        ICommandHandler<DeleteCommand>,
        ICommandHandler<CheckNeedUpgradeCommand>,
        ICommandHandler<SearchCommand>,
        ICommandHandler<AppendUserLiCommand>,
        ICommandHandler<ShowTableInfoCommand>,
        ICommandHandler<GetSystemTemplateDbFilePathCommand>,
        ICommandHandler<GetDownladedMbCommand>,
        ICommandHandler<ImportMbCommand>,
        ICommandHandler<GetCurrentProvinceCommand>,
        IEventHandler<LoadTemplateCompletedEvent>,
        IEventHandler<ClearTemplateTreeViewEvent>,
        IEventHandler<DesignStatusChangeEvent>,
        IEventHandler<CloseRelationFormEvent>,
        IEventHandler<ShowRelationFormEvent>,
        IEventHandler<DownloadLiEvent>

    {
        // 左边的数据文件列表框打开时
        private void LiTreeView_Enter(object sender, EventArgs e)
        {
            TreeNode node = LiTreeView.CurrentNode;
            if (node == null)
                return;
            // Entering the list again while its opened node is still current does not reload that
            // content.
            if (node == _openedLiNode)// 如果是当前打开的，不理
                return;
            
            // With a click count of 2 this handler neither shows content nor touches focus.
            if (LiTreeView.NodeChangeMouseClicks == 2)
                return;

            ShowLiNodeContent(node);
            // Focus is asked for only after the content is shown, and only when the tree no longer
            // has it.
            this.Invoke(() => 
            {
                if(!LiTreeView.Focused)
                LiTreeView.Focus();
            });

        }

        // 右边的模版树节点改变 
        private void RelationInfoTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            if (node == null)
                return;
            if (RelationInfoTreeView.NodeChangeMouseClicks == 2)
                return;
            // Brings the tree's current node in line with the node passed by the event before its
            // content is shown.
            if (RelationInfoTreeView.CurrentNode != node)
            {
                RelationInfoTreeView.SetCurrentNode(node, false);
            }
            // Unlike the Enter handler, nothing is compared with _openedInfoNode here, so the same
            // node is shown again on each change.
            ShowRelationNodeContent(node);
            this.Invoke(() => 
            {
                if(!RelationInfoTreeView.Focused)
                RelationInfoTreeView.Focus();
            });
            return;
        }

        private void RelationInfoTreeView_Enter(object sender, EventArgs e)
        {
            TreeNode node = RelationInfoTreeView.CurrentNode;
            if (node == null)
                return;
            // Entering the relation tree while its opened node is still current does not reload
            // that content.
            if (node == _openedInfoNode)
                return;
            if (RelationInfoTreeView.NodeChangeMouseClicks == 2)
                return;
            ShowRelationNodeContent(node);
            this.Invoke(() => 
            {
                if(!RelationInfoTreeView.Focused)
                RelationInfoTreeView.Focus();
            });
            return;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and when it is not null;
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
