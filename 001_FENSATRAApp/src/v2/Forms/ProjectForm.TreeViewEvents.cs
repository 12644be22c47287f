/*
 * Handles the project window's tree, toolbar, project combo box and context-menu events, and
 * copies, cuts and pastes subtrees of info nodes. Copying turns the selected tree nodes, whose Tag
 * holds an Info, into NodeModel trees that carry cell and sub-info contents, and sends them out
 * through _commandSender. Pasting fetches those models back and rebuilds them depth-first under
 * the target node inside a progress task, then refreshes the view. Most other handlers only
 * forward a command on the same bus. The double-click handler and the before-expand and
 * before-collapse handlers share the _stopCurrentNodeCollapseOrExpandOnce flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using WELMEREL.AppContract.Commands.MainManager;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Contract.Entities.Projects;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using System.Drawing.Imaging;
using System.Security.AccessControl;
using NY.Common.Exceptions;
using NY.Common.Extensions;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm :
        ICommandHandler<OpenProjectCommand>,                  //打开项目
        ICommandHandler<CloseProjectCommand>,                 //关闭项目
        ICommandHandler<GetCurrentOpenProjectFilePathCommand>,     //打开项目的路径
        ICommandHandler<TurnToInfoNodeCommand>,                //已知项目详情Id上步或下步
        ICommandHandler<InfoEnsureVisibleCommand>,             //已知项目详情Id跳转到可视区域
        ICommandHandler<ReloadProjectListCommand>,            //刷新项目列表
        ICommandHandler<ShowCurrentNodePropertyEditCommand>,  //显示当前节点属性编辑
        ICommandHandler<GetProjectInfoCommand>,               //获取当前项目信息
        ICommandHandler<ShowProjectAllSettingFormCommand>,    //显示项目所有设置界面
        ICommandHandler<ShowProjectSettingFormCommand>,       //显示项目设置界面
        ICommandHandler<ShowCreateProjectFormCommand>,         //显示新建项目
        ICommandHandler<RefreshAllTableCommand>,                //刷新预览
        ICommandHandler<ShowProjectManagerCommand>,           //显示项目管理
        ICommandHandler<AddTableCommand>,                    //新增表
        ICommandHandler<CreateRelationCommand>,                //建立关联关系
        ICommandHandler<CurrentProjectBatchPlanCommand>,     //现有项目批量建表
        ICommandHandler<BuildBydForSelectedNodeCommand>,     //表结构生成
        ICommandHandler<BuildOrinigalRecordForSelectedNodeCommand>,     //原始记录单生成
        ICommandHandler<CollectionAllCommand>,                  //汇总
        ICommandHandler<CollectionSelectedNodeCommand>,         //选中节点往上归集汇总
        ICommandHandler<UpdateCapationForCurrentXiangNodeCommand>,         //项下表格标题更新
        ICommandHandler<PrintCommand>,                      //打印
        ICommandHandler<ExportCommand>,                     //导出
        ICommandHandler<BackupCurrentProjectCommand>,      //备份当前项目
        ICommandHandler<BackupProjectCommand>,             //备份项目
        ICommandHandler<SearchCommand>,                   //查找
        ICommandHandler<ReplaceCommand>,                  //替换
        ICommandHandler<CopyCurrentProjectCommand>,       //复制当前项目
        ICommandHandler<DeleteProjectFileCommand>,       //删除现有项目文件
        ICommandHandler<AddProjectFileCommand>,          //导入表格到现有项目
        ICommandHandler<ClearDeletedInfoCommand>,        //彻底删除分期
        ICommandHandler<ClearDeletedSubInfoCommand>,     //彻底删除档案
        ICommandHandler<RecoverDeletedInfoCommand>,      //恢复分期
        ICommandHandler<RecoverDeletedSubInfoCommand>,   //恢复档案
        ICommandHandler<GetDeletedInfosAndSubInfosCommand>,   //获取已删除的分期和档案
        ICommandHandler<CheckTableAmountExceedCommand>,  //检查表格是否超过数量限制
        ICommandHandler<UploadToGcYunForCurrentProjectCommand>,    //当前项目上传到工程云
        ICommandHandler<UploadToGcYunForProjectsCommand>,          //项目集上传到工程云
        ICommandHandler<DownloadGcYunRecordCommand>,  //通知下载工程云上的记录数据
        ICommandHandler<OpenGcYunCommand>,                   //打开工程云Tab页
        IEventHandler<OpenProjectEvent>,                     //打开项目通知
        IEventHandler<CloseProjectEvent>,                    //关闭项目通知
        IEventHandler<LeftTabChangeEvent>                    //位置Tab页切换通知
    {
        #region 操作记录

        /// <summary>
        /// 获取当前账户的操作记录
        /// </summary>
        /// <returns>当前账户的操作记录</returns>
        private GetCurrentAccountHistoryCommand.Data GetAppData()
        {
            // Asks the bus for the current account's record and returns its ReturnData. Paste
            // calls this once for every node it creates, to fill in CjrId, so each pasted node
            // costs one extra command.
            return _commandSender.SendAndGetResult<GetCurrentAccountHistoryCommand.Data, GetCurrentAccountHistoryCommand>(
                new GetCurrentAccountHistoryCommand(), m => m.ReturnData);
        }

        #endregion

        #region 拷贝与粘贴

        /// <summary>
        /// 获取节点类型
        /// </summary>
        /// <param name="infoType">信息类型</param>
        /// <returns></returns>
        private NodeType GetNodeType(InfoType infoType)
        {
            // Maps an info type to the node type used in copy models. Nine members are matched
            // case by case. Any other member falls through to a lookup by name.
            switch (infoType)
            {
                case InfoType.TableHeaderInfo:
                    return NodeType.TableHeaderInfo;
                case InfoType.BackupInfo:
                    return NodeType.BackupInfo;
                case InfoType.TjbInfo:
                    return NodeType.TjbInfo;
                case InfoType.OrdinaryInfo:
                    return NodeType.OrdinaryInfo;
                case InfoType.CoverInfo:
                    return NodeType.CoverInfo;
                case InfoType.JszagInfo:
                    return NodeType.JszagInfo;
                case InfoType.JszagTableInfo:
                    return NodeType.JszagTableInfo;
                case InfoType.SpecialTableInfo:
                    return NodeType.SpecialTableInfo;
                case InfoType.XiangInfo:
                    return NodeType.XiangInfo;
                default:
                    // 两边同名的类型（Folder、Jian、Xiang…）按名称对应
                    if (Enum.IsDefined(typeof(NodeType), infoType.ToString())) return (NodeType)Enum.Parse(typeof(NodeType), infoType.ToString());
                    // Reached only when NodeType has no member whose name equals infoType's name,
                    // so an unknown type stops the whole copy instead of being silently mapped.
                    throw new ArgumentOutOfRangeException(nameof(infoType));
            };
        }

        /// <summary>
        /// 获取信息类型
        /// </summary>
        /// <param name="nodeType">节点类型</param>
        /// <returns></returns>
        private InfoType GetInfoType(NodeType nodeType)
        {
            // Inverse of GetNodeType, used when pasting. The same nine explicit cases are followed
            // by the same match by name, so a type survives the round trip only if both enums can
            // represent it.
            switch (nodeType)
            {
                case NodeType.TableHeaderInfo:
                    return InfoType.TableHeaderInfo;
                case NodeType.BackupInfo:
                    return InfoType.BackupInfo;
                case NodeType.TjbInfo:
                    return InfoType.TjbInfo;
                case NodeType.OrdinaryInfo:
                    return InfoType.OrdinaryInfo;
                case NodeType.CoverInfo:
                    return InfoType.CoverInfo;
                case NodeType.JszagInfo:
                    return InfoType.JszagInfo;
                case NodeType.JszagTableInfo:
                    return InfoType.JszagTableInfo;
                case NodeType.SpecialTableInfo:
                    return InfoType.SpecialTableInfo;
                case NodeType.XiangInfo:
                    return InfoType.XiangInfo;
                default:
                    // 两边同名的类型（Folder、Jian、Xiang…）按名称对应
                    if (Enum.IsDefined(typeof(InfoType), nodeType.ToString())) return (InfoType)Enum.Parse(typeof(InfoType), nodeType.ToString());
                    // Thrown when InfoType has no member with nodeType's name; inside Paste this
                    // aborts the copy loop partway through.
                    throw new ArgumentOutOfRangeException(nameof(nodeType));
            };
        }

        /// <summary>
        /// 创建拷贝节点
        /// </summary>
        /// <param name="node">拷贝树节点</param>
        /// <returns>拷贝节点</returns>
        private NodeModel CreateCopyNode(TreeNode node)
        {
            // Builds a NodeModel snapshot of one tree node and its whole subtree by recursion. It
            // assumes every node's Tag is an Info; a node without one would fail this cast.
            Info info = (Info)node.Tag;

            // Cell content and sub-infos are loaded from _projectDataProxy by the info Id rather
            // than read from the tree, so the snapshot reflects stored data at copy time.
            NodeModel rootNode = new NodeModel()
            {
                Name = info.Name,
                FbfxId = info.FbfxId,
                MbUri = info.MbUri,
                CellContent = _projectDataProxy.GetInfoCellContent(info.Id),
                NodeType = GetNodeType(info.InfoType)
            };

            //子表信息
            var subInfos = _projectDataProxy.GetSubInfos(info.Id);
            // A null or empty sub-info list leaves BaoCellContent and YuanCellContent null, and
            // Paste then skips creating those sub-infos.
            if (subInfos?.Count > 0)
            {
                //树图档
                WELMEREL.Contract.Entities.Projects.SubInfo tuSubInfo = subInfos.Find(m => m.SubInfoType == SubInfoType.TuFx && m.Deleted == false);
                // Only the first non-deleted TuFx sub-info is taken; deleted entries and further
                // matches are ignored.
                if (tuSubInfo != null)
                {
                    // Null content is not copied, so the pasted node gets no TuFx sub-info at all.
                    var content = _projectDataProxy.GetSubInfoCellContent(tuSubInfo.Id);
                    if (content != null)
                    {
                        rootNode.BaoCellContent = content;
                    }
                }

                //原档
                WELMEREL.Contract.Entities.Projects.SubInfo yuanSubInfo = subInfos.Find(m => m.SubInfoType == SubInfoType.YuanXhfsys && m.Deleted == false);
                // Same rule for the YuanXhfsys sub-info: the first non-deleted match, or nothing.
                if (yuanSubInfo != null)
                {
                    var content = _projectDataProxy.GetSubInfoCellContent(yuanSubInfo.Id);
                    if (content != null)
                    {
                        rootNode.YuanCellContent = content;
                    }
                }
            }

            //子节点
            if (node.Nodes.Count > 0)
            {
                // Nodes stays null for a leaf, which Paste tests with a null-conditional check.
                // Children are added in tree order, so the sibling order is kept on paste.
                rootNode.Nodes = new List<NodeModel>();
                foreach (var item in node.Nodes)
                {
                    rootNode.Nodes.Add(CreateCopyNode((TreeNode)item));
                }
            }

            return rootNode;
        }

        /// <summary>
        /// 复制节点
        /// </summary>
        /// <param name="nodes">要复制的节点</param>
        /// <param name="cut">剪切时使用</param>
        private void CopyNode(List<TreeNode> nodes, bool cut = false)
        {
            // The selection is replaced by the list TreeNodeUtils.DealWithSelectedNodes returns.
            // Both the snapshot and the deferred cut work on that replaced list.
            nodes = TreeNodeUtils.DealWithSelectedNodes(nodes);

            // Holds one snapshot tree per remaining selected node, in list order.
            List<NodeModel> rootNode = new List<NodeModel>();

            foreach (var node in nodes)
            {
                rootNode.Add(CreateCopyNode(node));
            }

            var command = new CopyNodeCommand()
            {
                Nodes = rootNode,
            };

            // For a cut, nothing is deleted here. The nodes are captured in CutAction and deleted
            // only when something runs that action.
            if (cut)
            {
                command.CutAction = () =>
                {
                    foreach (var node in nodes)
                    {
                        DeleteInfoNode(node);
                    }
                };
            }

            // Handing the models to the copy manager replaces whatever copy data it held before.
            _commandSender.Send(command);
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        private void Paste(TreeNode toNode)
        {
            // Reads the models stored by the last CopyNode; with no copy data, pasting does
            // nothing.
            var copyNodes = _commandSender.SendAndGetResult<List<NodeModel>, GetCopyNodesCommand>(new GetCopyNodesCommand(), m => m.ReturnNodes);

            if (!(copyNodes?.Count > 0))
            {
                return;
            }

            // Declared as null first so the lambda can call itself for child models.
            XAction<NodeModel, TreeNode, XFunc<bool>> copyFunc = null;
            // For one model cn and parent tree node p, creates the info, fills its contents, then
            // recurses into children under the new node. The third argument r is an optional
            // callback run after the subtree is done; every call here passes null.
            copyFunc = (cn, p, r) =>
            {
                // A parent node without a Tag gives a null ParentId, so the new info is added at
                // the top level.
                var info = new Info()
                {
                    CjrId = this.GetAppData().Id,
                    Name = cn.Name,
                    ParentId = p.Tag == null ? null : ((Info)p.Tag).Id,
                    FbfxId = cn.FbfxId,
                    MbUri = cn.MbUri,
                    InfoType = GetInfoType(cn.NodeType),
                };

                // The node must exist before its contents are sent, because the sub-info and
                // content commands need the Id that AddInfoNode assigns. Info is then reassigned
                // to the node's own Tag for that reason.
                TreeNode node = AddInfoNode(info.ParentId, info.InfoType, info.Name, null, info.FbfxId, info.MbUri);
                ((Info)node.Tag).CjrId = info.CjrId;
                info = (Info)node.Tag;
                if (cn.BaoCellContent != null)
                {
                    // Recreates the TuFx sub-info from the copied content. The returned status is
                    // not checked, so a failed add does not stop the paste.
                    var addResult = _commandSender.SendAndGetResult<bool, AddOrUpdateSubInfoCommand>(
                         new AddOrUpdateSubInfoCommand()
                         {
                             InfoId = info.Id,
                             ChangePage = false,
                             Content = cn.BaoCellContent,
                             SubInfoType = SubInfoType.TuFx
                         }, m => m.ReturnStatus);
                }

                if (cn.YuanCellContent != null)
                {
                    // Recreates the YuanXhfsys sub-info the same way, also without checking the
                    // status.
                    var addResult = _commandSender.SendAndGetResult<bool, AddOrUpdateSubInfoCommand>(
                         new AddOrUpdateSubInfoCommand()
                         {
                             InfoId = info.Id,
                             ChangePage = false,
                             Content = cn.YuanCellContent,
                             SubInfoType = SubInfoType.YuanXhfsys
                         }, m => m.ReturnStatus);
                }
                // The new info's Id is passed as the single unsaved id, marking only this node's
                // content as changed.
                if (cn.CellContent != null)
                {
                    _commandSender.Send(new UpdateInfoContentCommand()
                    {
                        InfoId = info.Id,
                        Cell = cn.CellContent,
                        UnSaveInfoIds = new List<string>() { info.Id },
                    });
                }

                // Children are pasted under the node just created, not under toNode, which keeps
                // the copied hierarchy.
                if (cn.Nodes?.Count > 0)
                {
                    cn.Nodes.ForEach(n => copyFunc(n, node, null));
                }

                if (r != null)
                {
                    r.Invoke();
                }
            };

            // All models are pasted under toNode in a background progress task. The second
            // delegate runs the UI refresh afterwards.
            ProgressTaskForm.Start("正在粘贴", true, () =>
            {
                copyNodes.ForEach(cn =>
                {
                    copyFunc(cn, toNode, null);
                });

                // Runs once, after every copied tree has been added.
                ClearSharedInfoIdsInMemory();

                // A cut source is deleted only after the copy is pasted.
                if (_commandSender.SendAndGetResult<CheckNeedCutCommand, bool>(new CheckNeedCutCommand(), m => m.ReturnStatus))
                {
                    // Copy data is cleared before the cut is done, so a cut can be pasted only
                    // once.
                    _commandSender.Send(new ClearCopyDataCommand());
                    _commandSender.Send(new DoCutIfNeedCommand());
                }
            },
                () =>
                {
                    // Assumes toNode carries an Info in its Tag; the target is reopened so its new
                    // children show up.
                    var info = (Info)toNode.Tag;

                    OpenInfoNode(info.Id);

                    // The refresh runs in this order: mark the project changed, drop the virtual
                    // cell control, rebuild the table content, show the preview, and reselect the
                    // target.
                    HadChanged();
                    DisposeVirtualCellControl();
                    RebuildTableContent(false);
                    ShowProjectPreview();
                    InfoTreeView.SetCurrentNode(toNode, true);
                }, null, null, _log, 300);
        }

        #endregion

        private void ProjectForm_Shown(object sender, EventArgs e)
        {
            // Loads the project list through the bus once the form is first shown, rather than in
            // the constructor.
            _commandSender.Send(new ReloadProjectListCommand());
        }

        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before CloseProjectIfExistsOpen, so anything that checks it during that call
            // sees the form as closing.
            _formClose = true;

            CloseProjectIfExistsOpen();
        }

        #region ProjectCombo

        // Handles three kinds of combo item. A project item opens its file. The create item and
        // the cloud item first close any open project, then open their own view.
        private void ProjectsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = (ComboBox)sender;
            if (combo.SelectedItem is ComboBoxItem)
            {
                var item = (ComboBoxItem)combo.SelectedItem;
                _commandSender.Send(new OpenProjectCommand()
                {
                    ProjectFilePath = item.FilePath
                });
            }
            else if (combo.SelectedItem is ComboBoxCreateItem)
            {
                CloseProjectIfExistsOpen();

                //点击新建项目按钮
                _commandSender.Send(new ShowCreateProjectFormCommand());
            }
            else if (combo.SelectedItem is ComboboxGcYunItem)
            {
                CloseProjectIfExistsOpen();

                //点击工程云
                _commandSender.Send(new OpenGcYunCommand());
            }
            else
            {
                // Any other kind of selected item, including a null one, raises an exception
                // instead of being ignored.
                throw new ArgumentOutOfRangeException();
            }
        }

        private void ReLoadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the project manager with deleting disabled; the toolbar's manager button opens
            // it with deleting enabled.
            _commandSender.Send(new ShowProjectManagerCommand()
            {
                DeleteEnabled = false
            });
        }

        #endregion

        #region splitContainer1

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // After a splitter drag, focus is put back on the first panel, but only when the
            // container can take focus.
            var split = (NY.Common.WinForm.UserControls.SplitContainer)sender;
            if (split.CanFocus)
            {
                split.Panel1.Focus();
            }
        }

        #endregion

        #region ToolStrip

        /// <summary>
        /// 新建
        /// </summary>
        private void Tool_Create_Click(object sender, EventArgs e) => _commandSender.Send(new ShowCreateProjectFormCommand());

        /// <summary>
        /// 展开
        /// </summary>
        private void ToolExpand_Click(object sender, EventArgs e) => InfoTreeView?.CurrentNode?.ExpandAll();

        /// <summary>
        /// 收缩
        /// </summary>
        private void ToolCollapse_Click(object sender, EventArgs e) => InfoTreeView?.CurrentNode?.Collapse();

        /// <summary>
        /// 下移
        /// </summary>
        private void ToolMoveDown_Click(object sender, EventArgs e)
        {
            // The current node is kept before the move so its Id can be used afterwards to scroll
            // back to it.
            var currentNode = InfoTreeView.CurrentNode;
            // Moves the whole selection down one place. The view scrolls to the remembered node
            // only when the move reports success.
            if (MoveInfoNodesUpOrDown(InfoTreeView.SelectedNodes, false))
            {
                _commandSender.Send(new TurnToInfoNodeCommand()
                {
                    InfoId = ((Info)currentNode.Tag).Id
                });
            }
        }

        /// <summary>
        /// 上移
        /// </summary>
        private void ToolMoveUp_Click(object sender, EventArgs e)
        {
            // Same as moving down, with up as the direction.
            var currentNode = InfoTreeView.CurrentNode;
            if (MoveInfoNodesUpOrDown(InfoTreeView.SelectedNodes, true))
            {
                _commandSender.Send(new TurnToInfoNodeCommand()
                {
                    InfoId = ((Info)currentNode.Tag).Id
                });
            }
        }

        /// <summary>
        /// 升级
        /// </summary>
        private void ToolMoveLeft_Click(object sender, EventArgs e)
        {
            // Promotes the current node one level by moving it under its grandparent. For Root > A
            // > B, B becomes a child of Root, alongside A.
            var currentNode = InfoTreeView.CurrentNode;

            if (currentNode == null)
            {
                throw new BizException("请选择要移动的节点");
            }

            var parentNode = currentNode.Parent;

            // A top-level node has no parent to leave.
            if (parentNode == null)
            {
                throw new BizException("顶部节点不能移动");
            }

            var grandParentNode = parentNode.Parent;

            // A child of a top-level node has no grandparent, so it is already as high as it can
            // go.
            if (grandParentNode == null)
            {
                throw new BizException("已升至最高节点");
            }

            if (MoveInfoNode(currentNode, grandParentNode))
            {
                // The new parent is expanded so the moved node is visible when the view turns to
                // it.
                if (!grandParentNode.IsExpanded)
                {
                    grandParentNode.Expand();
                }
                _commandSender.Send(new TurnToInfoNodeCommand()
                {
                    InfoId = ((Info)currentNode.Tag).Id
                });
            }
        }

        /// <summary>
        /// 降级
        /// </summary>
        private void ToolMoveRight_Click(object sender, EventArgs e)
        {
            // Demotes the current node by making it a child of its previous sibling. For siblings
            // A then B under P, B moves under A. With no current node it returns without a
            // message.
            var currentNode = InfoTreeView.CurrentNode;

            if (currentNode == null)
                return;

            var parentNode = currentNode.Parent;

            if (parentNode == null)
            {
                throw new BizException("顶部节点不能移动");
            }

            var prevNode = currentNode.PrevNode;

            // The first child has no previous sibling to move under.
            if (prevNode == null)
            {
                throw new BizException("已降至最尾节点");
            }

            if (MoveInfoNode(currentNode, prevNode))
            {
                // The new parent is expanded so the moved node is visible.
                if (!prevNode.IsExpanded)
                {
                    prevNode.Expand();
                }

                _commandSender.Send(new TurnToInfoNodeCommand()
                {
                    InfoId = ((Info)currentNode.Tag).Id
                });
            }
        }

        /// <summary>
        /// 管理方案
        /// </summary>
        private void Tool_ProjectsManager_Click(object sender, EventArgs e) => _commandSender.Send(
            new ShowProjectManagerCommand()
            {
                DeleteEnabled = true
            }
        );

        #endregion

        #region TreeView Events

        /// <summary>
        /// 左侧树节点变化
        /// </summary>
        private void InfoTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            // Called when the tree's node changes. It keeps CurrentNode in step, shows the node's
            // content on the right, and then gives focus back to the tree.
            if (node == null)
            {
                return;
            }

            if (InfoTreeView.CurrentNode != node)
            {
                InfoTreeView.SetCurrentNode(node);
            }

            //右侧内容设置
            ShowInfoNodeContent(node);
            // Refocusing goes through Invoke, so it runs on the form's UI thread after the content
            // has been shown.
            this.Invoke(() =>
            {
                if (!InfoTreeView.Focused)
                {
                    InfoTreeView.Focus();
                }
            });
        }

        /// <summary>
        /// 进入左侧树图
        /// </summary>
        private void InfoTreeView_Enter(object sender, EventArgs e)
        {
            // When focus enters the tree, the content is reloaded unless the current node is
            // already the one shown in _currentOpendNode. This avoids reloading on every focus
            // change.
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            if (node == _currentOpendNode)
            {
                return;
            }

            //右侧内容设置
            ShowInfoNodeContent(node);
            this.Invoke(() =>
            {
                if (!InfoTreeView.Focused)
                {
                    InfoTreeView.Focus();
                }
            });
        }

        /// <summary>
        /// 树节点双击
        /// </summary>
        private void InfoTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            // Any type other than TableHeaderInfo sets the flag, so the expand or collapse toggle
            // that comes with this double-click is cancelled once.
            var info = (Info)node.Tag;
            if (info.InfoType != InfoType.TableHeaderInfo)
            {
                _stopCurrentNodeCollapseOrExpandOnce = true;
            }

            // JSZAG types do a fast add. Statistics tables ask for confirmation and then collect
            // that single node. Other types do nothing apart from the flag.
            if (ProjectInfoTypes.JSZAG.Contains(info.InfoType))
            {
                FastAdd(node);
            }
            else if (ProjectInfoTypes.StatTable.Contains(info.InfoType))
            {
                if (MessageBox.Show("是否汇总该表页？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    Collection(new List<TreeNode>() { node });
                }
            }
        }

        /// <summary>
        /// 节点折叠前
        /// </summary>
        /// <param name="sender"></param>
        private void InfoTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Cancels exactly one collapse after a double-click and resets the flag, so later
            // collapses work normally.
            if (_stopCurrentNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopCurrentNodeCollapseOrExpandOnce = false;
            }
        }

        /// <summary>
        /// 节点展开前
        /// </summary>
        private void InfoTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Mirror of the collapse check. Whichever of expand or collapse comes first consumes
            // the flag.
            if (_stopCurrentNodeCollapseOrExpandOnce)
            {
                e.Cancel = true;
                _stopCurrentNodeCollapseOrExpandOnce = false;
            }
        }

        private void InfoTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // Drop coordinates are in screen space and are turned into client coordinates to find
            // the target node. A drop on empty space is ignored.
            var node = InfoTreeView.GetNodeAt(InfoTreeView.PointToClient(new Point(e.X, e.Y)));
            if (node == null)
            {
                return;
            }

            // Only file-drop data is used. When no file names are present, nothing happens.
            var fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (!fileNames.HasLength())
            {
                return;
            }

            // The prompt shows the file count and the target node's text. Answering No cancels the
            // whole drop.
            if (MessageBox.Show(this, $@"确定添加{fileNames.Length}个附件到""{node.Text}""下?",
                    "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            AddAttachment(node, fileNames);
        }

        private void InfoTreeView_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the tree is shown as a link, whatever its data; DragDrop does the
            // filtering.
            e.Effect = DragDropEffects.Link;
        }

        #endregion

        #region Info Menu Events
        /// <summary>
        /// 树节点-打开菜单
        /// </summary>
        private void InfoMenu_Opening(object sender, CancelEventArgs e)
        {
            // The menu is rebuilt on each opening from the current node and the copy manager's
            // state. With no current node, the items keep their previous state.
            var currentNode = InfoTreeView.CurrentNode;

            if (currentNode == null)
                return;

            // Items whose names start with InfoMenu_Root_ are shown only for the top-level node,
            // and all other items only for non-root nodes.
            bool isRoot = currentNode.Parent == null;

            foreach (ToolStripItem item in InfoMenu.Items)
            {
                if (item.Name.StartsWith("InfoMenu_Root_"))
                {
                    item.Visible = isRoot;
                }
                else
                {
                    item.Visible = !isRoot;
                }
            }

            // The upload item is shown only when the session reports an editor.
            if (_commandSender.SendAndGetResult<bool, CheckIsEditorCommand>(new CheckIsEditorCommand(),
                    m => m.ReturnStatus))
            {
                InfoMenu_UploadLies.Visible = true;
            }
            else
            {
                InfoMenu_UploadLies.Visible = false;
            }
            
            // Each item is disabled first, and then the checks below enable what applies. An item
            // not switched on later stays off.
            InfoMenu_FastAdd.Enabled = false;
            InfoMenu_Cut.Enabled = false;
            InfoMenu_Copy.Enabled = false;
            InfoMenu_Paste.Enabled = false;
            InfoMenu_Delete.Enabled = false;
            InfoMenu_AddTable.Enabled = false;
            InfoMenu_AddFolder.Enabled = false;
            InfoMenu_AddFolder_Children.Enabled = false;
            InfoMenu_AddFolder_SameLevel.Enabled = false;
            InfoMenu_ReNumber.Enabled = false;
            InfoMenu_ImportTable.Enabled = false;
            InfoMenu_Export.Enabled = false;
            InfoMenu_Export_Excel.Enabled = false;
            InfoMenu_Export_PDF.Enabled = false;
            InfoMenu_SaveLi.Enabled = false;
            InfoMenu_ShareTable.Visible = false;
            InfoMenu_EditNode.Enabled = false;

            // Cut and copy need a non-empty selection that contains no top-level node.
            InfoMenu_Cut.Enabled = InfoTreeView.SelectedNodes.HasLength() && InfoTreeView.SelectedNodes.Find(m => m.Parent == null) == null;
            InfoMenu_Copy.Enabled = InfoTreeView.SelectedNodes.HasLength() && InfoTreeView.SelectedNodes.Find(m => m.Parent == null) == null;
            var current = (Info)currentNode.Tag;
            
            // Sharing needs all of these: a non-statistics table type, a template URI, no child
            // nodes, and permission from the session. The permission command is sent only if the
            // earlier checks pass.
            InfoMenu_ShareTable.Visible = ProjectInfoTypes.UnStatTable.Contains(current.InfoType) &&
                                          !string.IsNullOrEmpty(current.MbUri) &&
                                          currentNode.Nodes.Count == 0 &&
                                          _commandSender.SendAndGetResult<bool, CheckCanUploadLiCommand>(
                                              new CheckCanUploadLiCommand(), m => m.ReturnStatus);
            InfoMenu_FastAdd.Enabled = ProjectInfoTypes.JSZAG.Contains(current.InfoType);

            // Both paste items follow whether the copy manager holds data, so the root paste can
            // be offered on the top-level node.
            var hadCopy = _commandSender.SendAndGetResult<bool, CheckHadCopyDataCommand>(new CheckHadCopyDataCommand(), m => m.ReturnStatus);
            InfoMenu_Paste.Enabled = hadCopy;
            InfoMenu_Root_Paste.Enabled = hadCopy;

            // A top-level node can't be deleted; adding tables and folders is allowed everywhere.
            InfoMenu_Delete.Enabled = currentNode.Parent != null;
            InfoMenu_AddTable.Enabled = true;
            InfoMenu_AddFolder.Enabled = true;
            InfoMenu_AddFolder_Children.Enabled = true;

            if (currentNode.Parent != null)
            {
                InfoMenu_AddFolder_SameLevel.Enabled = true;
            }

            // Renumbering only makes sense when the node has children.
            InfoMenu_ReNumber.Enabled = currentNode.Nodes.Count > 0;

            // Table header nodes can't import or export.
            if (current.InfoType != InfoType.TableHeaderInfo)
            {
                InfoMenu_ImportTable.Enabled = true;
                InfoMenu_Export.Enabled = true;
                InfoMenu_Export_Excel.Enabled = true;
                InfoMenu_Export_PDF.Enabled = true;
            }

            if (ProjectInfoTypes.UnStatTable.Exists(m => m == current.InfoType))
            {
                InfoMenu_SaveLi.Enabled = true;
                InfoMenu_SaveLi.Visible = true;
                // The label depends on whether the table came from a template URI; the same item
                // saves the table either way.
                if (!string.IsNullOrEmpty(current.MbUri))
                {
                    InfoMenu_SaveLi.Text = "存为示例->官方模板库";
                }
                else
                {
                    InfoMenu_SaveLi.Text = "存为示例->个人表格";
                }
            }
            else
            {
                InfoMenu_SaveLi.Visible = false;
            }

            // Editing needs a parent id, so top-level infos can't be edited here.
            InfoMenu_EditNode.Enabled = !string.IsNullOrEmpty(current.ParentId);
        }

        private void InfoMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Every item is enabled again on close. The state set in Opening lasts only while the
            // menu is shown, and each opening works it out afresh.
            foreach (ToolStripItem item in InfoMenu.Items)
            {
                item.Enabled = true;
            }
        }
        #endregion
    }
}
