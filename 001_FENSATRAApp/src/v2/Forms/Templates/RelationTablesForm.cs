/*
 * Shows the tables named by a list of relations as a tree and lets the user add, open or unlink
 * them. When the form is shown, each relation's URI is resolved to an Info, and its chain of
 * parents is added so the tree has every ancestor. The tree is then built inside a progress task,
 * which the user can cancel. Node handlers add leaf tables to the project through a callback, send
 * commands to show a node, or clear a table's relations before removing its node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Entities;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.Contract.Commands.UserSettings.Relations;
using WELMEREL.Contract.Entities.Mbs;
using WELMEREL.Contract.Entities.UserSettings;
using FENSATRA.App.v2.Utils;
using TreeNode = NY.Common.Entities.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace FENSATRA.App.v2.Forms.Templates
{
    public partial class RelationTablesForm : Form
    {
        /// <summary>
        /// Message bus used to show nodes in the template view and to save or clear relations.
        /// </summary>
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// Optional callbacks: the open action runs only after the tree loads without error, and
        /// the close action runs whenever the form is closing.
        /// </summary>
        private XAction _openAction;
        private XAction _closeAction;

        /// <summary>
        /// Lookups given by the caller; either may return null, and callers skip a null result.
        /// </summary>
        private XFunc<Info, string> _getInfoByUri;
        private XFunc<Info, string, string> _getInfoByMbCodeAndId;
        private List<Relation> _relations;

        /// <summary>
        /// Called with the chosen Info when a table is added to the project, by a double-click or
        /// by the Add menu item.
        /// </summary>
        private Action<Info> _addToProject;

        public RelationTablesForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            XFunc<Info, string> getInfoByUri, XFunc<Info, string, string> getInfoByMbCodeAndId,
            List<Relation> relations, Action<Info> addToProject,
            XAction openAction, XAction closeAction)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            // The logger is created here so that errors raised during the load can be logged.
            _log = logFactory.Create<RelationTablesForm>();

            _getInfoByUri = getInfoByUri;
            _getInfoByMbCodeAndId = getInfoByMbCodeAndId;
            _relations = relations;

            _addToProject = addToProject;

            _openAction = openAction;
            _closeAction = closeAction;

            InitializeComponent();
        }

        /// <summary>
        /// Builds a detached node whose Name is the Info Id and whose Tag holds the Info; every
        /// other handler casts Tag back to Info.
        /// </summary>
        private System.Windows.Forms.TreeNode MappingInfoNode(Info info)
        {
            var node = new System.Windows.Forms.TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;
            SetInfoNodeImage(node);
            return node;
        }

        /// <summary>
        /// Picks the icon by the name of the InfoType, which is looked up among the keys set on the
        /// image list.
        /// </summary>
        private void SetInfoNodeImage(System.Windows.Forms.TreeNode node)
        {
            var info = (Info) node.Tag;
            var keyValue = info.InfoType.ToString();
            node.ImageKey = keyValue;
            node.SelectedImageKey = keyValue;
        }

        /// <summary>
        /// Nodes that end up with children get the Bu icon, whatever their own InfoType is.
        /// </summary>
        private void SetNodeImageToFolder(System.Windows.Forms.TreeNode node)
        {
            node.ImageKey = InfoType.Bu.ToString();
            node.SelectedImageKey = InfoType.Bu.ToString();
        }

        /// <summary>
        /// Adds root Infos (empty ParentId), ordered by SortNo and then Name, and builds each one's
        /// subtree depth-first. Each node is added through Invoke, so the change runs on the form's
        /// thread. The method stops early once the progress callback returns false.
        /// </summary>
        private void BindSetToTreeView(List<Info> infos, XFunc<bool, int, int> progressReportAndCheckContinue)
        {
            var parentInfos = infos.FindAll(m => string.IsNullOrEmpty(m.ParentId)).OrderBy(m => m.SortNo, true, m => m.Name, true);
            var infoAmount = infos.Count;
            // Progress is reported about once per 1% of the items. With 250 infos the step is 2,
            // so a report goes out after every second node and after the last one. With fewer than
            // 100 infos the step is 0, so every node is reported.
            var percentOneAmount = infoAmount / 100;
            var addAmount = 0;
            var lastReportIndex = 0;
            XFunc<bool> addOneActionAndCheckContinue = () =>
            {
                addAmount++;
                if (addAmount >= infoAmount || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(infoAmount, addAmount);
                }
                return true;
            };
            foreach (Info info in parentInfos)
            {
                var node = MappingInfoNode(info);
                this.Invoke(() =>
                {
                    InfoTreeView.Nodes.Add(node);
                });
                if (!addOneActionAndCheckContinue())
                {
                    return;
                }
                if (!BindChildTreeViewAndContinue(node, infos, addOneActionAndCheckContinue))
                {
                    return;
                }
                // The folder icon is set only after the subtree is built, because only then is the
                // child count known.
                if (node.Nodes.Count > 0)
                {
                    this.Invoke(() =>
                    {
                        SetNodeImageToFolder(node);
                    });
                }
            }
        }

        /// <summary>
        /// Finds the children whose ParentId equals the parent's Id, ignoring case, and adds them
        /// in SortNo and then Name order, recursing into each child. It returns false as soon as
        /// any add is refused, and that false is passed up through every level so the whole build
        /// stops.
        /// </summary>
        private bool BindChildTreeViewAndContinue(System.Windows.Forms.TreeNode parentNode, List<Info> infos, XFunc<bool> addOneActionAndCheckContinue)
        {
            var parentNodeTag = (Info)parentNode.Tag;
            var childInfos = infos.FindAll(m => StringUtils.CommonCompare(m.ParentId, parentNodeTag.Id, StringComparison.OrdinalIgnoreCase)).OrderBy(m => m.SortNo, true, m => m.Name, true);
            foreach (var info in childInfos)
            {
                var node = MappingInfoNode(info);
                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(node);
                });
                if (!addOneActionAndCheckContinue())
                {
                    return false;
                }
                if (!BindChildTreeViewAndContinue(node, infos, addOneActionAndCheckContinue))
                {
                    return false;
                }
                if (node.Nodes.Count > 0)
                {
                    this.Invoke(() =>
                    {
                        SetNodeImageToFolder(node);
                    });
                }
            }
            return true;
        }

        private void SetInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            if (InfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(() =>
                {
                    InfoTreeView.CurrentNodeFontStyle = fontStyle;
                });
            }
        }

        /// <summary>
        /// Walks up the parent chain one lookup at a time. It stops at an empty id, at a parent the
        /// lookup cannot find, or at a parent the list already contains. That last check keeps
        /// shared ancestors from being added twice and ends the recursion if the chain loops.
        /// </summary>
        private void AddParentInfoIfNot(List<Info> infos, string infoMbCode, string infoId)
        {
            if (string.IsNullOrEmpty(infoId))
            {
                return;
            }
            else
            {
                var parentInfo = _getInfoByMbCodeAndId(infoMbCode, infoId);
                if (parentInfo == null)
                {
                    return;
                }
                if (infos.Contains(parentInfo))
                {
                    return;
                }
                infos.Add(parentInfo);
                // The parent's own model code, taken from its URI, is used to look up the next
                // level up.
                AddParentInfoIfNot(infos, parentInfo.GetMbCodeFromUri(), parentInfo.ParentId);
            }
        }

        /// <summary>
        /// Collects the related Infos and their ancestors before the task starts, then builds the
        /// tree inside a cancellable progress task.
        /// </summary>
        private void RelationTablesForm_Shown(object sender, EventArgs e)
        {
            // The tree is docked to fill the window here, so it fills the whole client area
            // instead of keeping its designer size.
            InfoTreeView.Dock = DockStyle.Fill;

            var infos = new List<Info>();
            foreach (var relation in _relations)
            {
                var info = _getInfoByUri(relation.MbUri);
                if (info != null)
                {
                    infos.Add(info);
                    AddParentInfoIfNot(infos, info.GetMbCodeFromUri(), info.ParentId);
                }
            }

            ProgressTaskForm.Start("加载关联表格", true, 
                (progressReport, checkCancel, form) =>
                {
                    // A value of -1 is passed at the start; the callback below ignores the total
                    // and current counts and only checks for cancel.
                    progressReport(-1, null);
                    BindSetToTreeView(infos, (total, current) =>
                    {
                        if (checkCancel())
                        {
                            // Returning false here makes the tree build stop at the next node.
                            return false;
                        }
                        return true;
                    });
                }, 
                form =>
                {
                    this.Invoke(() =>
                    {
                        InfoTreeView.Visible = true;
                        InfoTreeView.ExpandAll();
                    });
                    _openAction?.Invoke();
                },
                (exception, form) =>
                {
                    // On error, the exception is logged and shown over the progress form, and then
                    // this form is closed.
                    _log.Error(exception);
                    System.Windows.Forms.MessageBox.Show(form, exception.Message, "错误提示");
                    this.Invoke(() =>
                    {
                        Close();
                    });
                }, 
                form =>
                {
                    this.Invoke(() =>
                    {
                        Close();
                    });
                }, _log, 500);
        }

        private void RelationTablesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _closeAction?.Invoke();
        }

        private void InfoTreeView_TreeNodeDoubleClick(System.Windows.Forms.TreeNode node, EventArgs args)
        {
            var info = (Info)node.Tag;
            // Only types listed in UnStatTable can be added; double-clicking any other node does
            // nothing.
            if (MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                _addToProject(info);
            }
        }

        private void Menu_Add_Click(object sender, EventArgs e)
        {
            // This depends on InfoMenu_Opening having enabled the item only for a leaf table whose
            // type can be added; the type is not checked again here.
            var info = (Info)InfoTreeView.CurrentNode.Tag;
            _addToProject(info);
        }

        private void InfoMenu_Opening(object sender, CancelEventArgs e)
        {
            var currentNode = InfoTreeView.CurrentNode;
            // Add is enabled only for a leaf node whose InfoType is in UnStatTable; in every other
            // case it is disabled.
            if (currentNode.Nodes.Count == 0)
            {
                var info = (Info)currentNode.Tag;
                if (MbInfoTypes.UnStatTable.Contains(info.InfoType))
                {
                    Menu_Add.Enabled = true;
                    return;
                }
            }
            Menu_Add.Enabled = false;
        }

        private void InfoTreeView_TreeNodeSigleClick(System.Windows.Forms.TreeNode node, EventArgs args)
        {
        }

        private void InfoTreeView_TreeNodeChanged(System.Windows.Forms.TreeNode node, EventArgs args)
        {
            // Only leaf nodes are sent to the template view to be shown; selecting a node with
            // children sends nothing.
            if (node.Nodes.Count == 0)
            {
                var nodeInfo = (WELMEREL.Contract.Entities.Mbs.Info)node.Tag;
                _commandSender.Send(new WELMEREL.AppContract.Commands.TemplateManager.ShowNodeByUriCommand
                {
                    InfoUri = nodeInfo.InfoUri
                });
            }
        }

        private void Menu_Delete_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(this, "确定要删除？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The current province and profession are read once for all deletions. Both must
                // have values, because .Value is read on each of them.
                var appSetting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
                Action<System.Windows.Forms.TreeNode> deleteNode = null;
                // Deletes depth-first, so each child's relation is cleared and its node removed
                // before its parent.
                deleteNode = node2 =>
                {
                    if (node2.Nodes.Count > 0)
                    {
                        var cNodes = TreeNodeUtils.GetChildNodes(node2).Mapping(m => m);
                        foreach (var x in cNodes)
                        {
                            deleteNode(x);
                        }
                    }
                    var nodeInfo2 = (Info)node2.Tag;
                    // Nodes of type Bu are only removed from the tree. For other nodes, an
                    // AddOrSaveRelationCommand with RelationItems set to null is sent for the
                    // table's URI.
                    if (nodeInfo2.InfoType != InfoType.Bu)
                    {
                        _commandSender.Send(new AddOrSaveRelationCommand()
                        {
                            ProvinceId = appSetting.ProvinceId.Value,
                            ProfessionId = appSetting.ProfessionId.Value,
                            MainInfoUri = nodeInfo2.InfoUri,
                            MainInfoName = nodeInfo2.Name,
                            RelationItems = null
                        });
                    }
                    node2.Remove();
                };
                // The selected nodes are first passed through TreeNodeUtils.DealWithSelectedNodes,
                // and each node it returns is then deleted.
                var nodes = TreeNodeUtils.DealWithSelectedNodes(InfoTreeView.SelectedNodes);
                foreach (var node in nodes)
                {
                    deleteNode(node);
                }
            }
        }
    }
}
