/*
 * Builds and drives the template trees of this form and shows the chosen template in the cell
 * view. BindSetToTreeView and BindChildTreeViewAndContinue fill a tree of Info nodes depth-first
 * and report progress through a callback that can stop the work. LoadInfoLi fills LiTreeView with
 * the official Lies of one info, grouped by folder, and fills UserMbLiTreeView with the user Lies
 * found by that info's InfoUri. ShowLiNodeContent turns a clicked node into a ShowCellCommand or a
 * home-page command. Its callbacks share _openedLiNode, _templateCellShowed and
 * _saveCurrentOpenCellAction: the open callback sets them and the close callback clears them, and
 * _isDesign decides whether cell content is saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Entities.Templates;
using WELMEREL.Contract.Entities.TemplateUserLies;
using Info = WELMEREL.Contract.Entities.Templates.Info;
using Li = WELMEREL.Contract.Entities.Templates.Li;

namespace FENSATRA.App.v2.Forms
{
    public partial class TemplateForm : Form,
        ICommandHandler<LoadTemplateCommand>,
        ICommandHandler<ShowSwitchFormCommand>,
        ICommandHandler<UpgradeCommand>,
        ICommandHandler<ShowTemplateManagerCommand>,
        ICommandHandler<ShowNodeByUriCommand>,
        ICommandHandler<ShowAddInRelationCommand>,
        ICommandHandler<ShowEditRelationCommand>,
        ICommandHandler<ShowCreateRelationCommand>,
        ICommandHandler<DeleteCommand>,
        ICommandHandler<FindInfoByUriCommand>,
        ICommandHandler<FindInfoByPathCommand>,
        ICommandHandler<GetLiesByUriCommand>,
        ICommandHandler<GetUserLiByIdCommand>,
        ICommandHandler<GetUserLiesByUriCommand>,
        ICommandHandler<GetInfosCommand>,
        ICommandHandler<GetPathDataForInfoCommand>,
        ICommandHandler<GetPathDataForLiCommand>,
        ICommandHandler<GetPathDataForLi2Command>,
        ICommandHandler<GetPathDataForUserLiCommand>,
        ICommandHandler<CheckNeedUpgradeCommand>,
        ICommandHandler<SearchCommand>,
        ICommandHandler<AppendUserLiCommand>,
        IEventHandler<LoadTemplateCompletedEvent>,
        IEventHandler<ClearTemplateTreeViewEvent>,
        IEventHandler<DesignStatusChangeEvent>,
        IEventHandler<CloseRelationFormEvent>,
        IEventHandler<ShowRelationFormEvent>,
        IEventHandler<RightTabChangeEvent>
    {
        #region 界面操作封装函数

        /// <summary>
        /// 设置表格LiTreeView控件的当前节点的字体样式（Invoke）
        /// </summary>
        /// <param name="fontStyle">字体样式</param>
        private void SetLiTreeViewFontStyle(FontStyle fontStyle)
        {
            // The style is compared first so that this.Invoke runs only when the style actually
            // changes.
            if (LiTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(()=>{LiTreeView.CurrentNodeFontStyle = fontStyle;});
            }
        }
        /// <summary>
        /// 显示模板表格的内容
        /// </summary>
        /// <param name="node">树节点</param>
        private void ShowLiNodeContent(TreeNode node)
        {
            // The node is recorded before the branch, so a folder or root node also counts as the
            // last visited node.
            this._lastVisitNode = node;
            // Root and folder nodes built in LoadInfoLi carry a null Tag, so selecting them shows
            // the user home page instead of a cell.
            if (node.Tag==null) //这是虚节点
            {
                // The page callbacks underline the current tree node while the home page is
                // visible and set it back to regular before the page hides, the same way the cell
                // callbacks do.
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () =>
                    {
                        SetLiTreeViewFontStyle(FontStyle.Underline);
                    },
                    BeforeHidePageAction = () =>
                    {
                        SetLiTreeViewFontStyle(FontStyle.Regular);
                    }
                });
                // ShowEmptyEvent is published so other listeners know that no template is
                // displayed.
                _eventPublisher.Publish(new ShowEmptyEvent());
            }
            else if (node.Tag is Li)
            {
                // This branch handles official template Lies; user Lies have a different type and
                // take the next branch.
                Li li = (Li) node.Tag;
                
                //筹备编辑按钮的初始化命令
                var openSetButtonCommand = new SetButtonEnableCommand();
                // Both button commands are built up front and captured by the cell callbacks: the
                // open one enables quick-add and sets its action, the close one disables it and
                // clears the action.
                var closeSetButtonCommand = new SetButtonEnableCommand();

                //设置快捷添加编辑按钮的命令
                openSetButtonCommand.QuicklyAddButtonStatus = true;
                // In design mode the open cell is saved through _saveCurrentOpenCellAction before
                // AddToProject, so AddToProject runs only after the cell edits have been written
                // back. The Li is read again from node.Tag when the button is clicked.
                openSetButtonCommand.QuicklyAddAction = () =>
                {
                    if (_isDesign)
                    {
                        _saveCurrentOpenCellAction?.Invoke();   //添加前线保存单元格
                    }
                    // The quick-add path passes false; the "新建至工程" prompt below passes true for
                    // the same call.
                    AddToProject((Li) node.Tag,false);
                };
                closeSetButtonCommand.QuicklyAddButtonStatus = false;
                closeSetButtonCommand.QuicklyAddAction = null;
                
                //发送编辑Li的命令
                _commandSender.Send(new ShowCellCommand()
                {
                    AllowCompute = true,
                    CellEditWhenNoDesign = false,
                    CellContentFunc = () => { return _localTemplateDataProxy.GetLiCellContent(li.Id); },
                    AfterOpenCellAction = (cellFunc) =>
                    {
                        // Runs once the cell view has opened. It marks a template cell as shown,
                        // remembers which node owns it and enables quick-add.
                        _templateCellShowed = true;
                        _openedLiNode = node;
                        SetLiTreeViewFontStyle(FontStyle.Underline);
                        _commandSender.Send(openSetButtonCommand);
                        // The save action captures cellFunc and li.Id, so each call reads the live
                        // cell and writes it to this Li.
                        _saveCurrentOpenCellAction = () =>
                        {
                            var cell = cellFunc.Invoke();
                            var content = CellUtils.GetContent(cell);
                            _localTemplateDataProxy.SaveLiCellContent(li.Id, content);
                        };
                    },
                    BeforeCloseCellAction = (cellFunc) =>
                    {
                        // Reverses every change made in AfterOpenCellAction. The save action is
                        // cleared, so a later quick-add cannot write into a cell that is already
                        // closed.
                        _templateCellShowed = false;
                        _saveCurrentOpenCellAction = null;
                        _openedLiNode = null;
                        SetLiTreeViewFontStyle(FontStyle.Regular);
                        _commandSender.Send(closeSetButtonCommand);
                        // Content is saved on close only in design mode; outside design mode the
                        // template is never written.
                        if (_isDesign)
                        {
                            var cell = cellFunc.Invoke();
                            var content = CellUtils.GetContent(cell);
                            _localTemplateDataProxy.SaveLiCellContent(li.Id, content);
                        }
                    },
                    GetEditCommand = (cell) =>
                    {
                        // Outside design mode, editing is refused (AllowChange false) and
                        // NextAction offers to create a project from the template. In design mode
                        // null is returned and no edit command is attached.
                        if (!_isDesign)
                        {
                            return new ShowCellCommand.EditCommand()
                            {
                                AllowChange=false,
                                NextAction = () =>
                                {
                                    // The dialog returns the Code of the clicked button. "1" is
                                    // "新建至工程"; Escape maps to "2", so dismissing the dialog adds
                                    // nothing.
                                    if (MessageDialog.ShowMessageAndGetResultCode(this,"当前编辑的是模板，请新建至工程才编辑！",new MessageDialog.ButtonItem()
                                    {
                                        Text="新建至工程",
                                        Code = "1"
                                    },new MessageDialog.ButtonItem()
                                    {
                                        Text = "取消",
                                        Code = "2",
                                        Key = Keys.Escape
                                    })=="1")
                                    {
                                        // AddToProject runs only when the user confirms in the
                                        // dialog.
                                        AddToProject(li, true);
                                    }
                                }
                            };
                        }
                        else
                        {
                            // null lets design mode edit without the create-project prompt.
                            return null;
                        }
                    }
                });
                //发送显示Li时的事件
                var showLiEvent = new ShowLiEvent()
                {
                    LiId = li.Id,
                    LiName = li.Name
                };
                ((Event) showLiEvent).DateTime = DateTime.Now;
                // The event carries the Li id, name and a timestamp; DateTime is set through the
                // Event base type.
                _eventPublisher.Publish(showLiEvent);
            }
            else if (node.Tag is WELMEREL.Contract.Entities.TemplateUserLies.Li)
            {
                // The user-template branch mirrors the official one step by step. It differs only
                // in the Li type, the GetUserLiCellContent and SaveUserLiCellContnt calls and the
                // ShowUserLiEvent it publishes.
                WELMEREL.Contract.Entities.TemplateUserLies.Li li = (WELMEREL.Contract.Entities.TemplateUserLies.Li) node.Tag;
                
                //筹备编辑按钮的初始化命令
                var openSetButtonCommand = new SetButtonEnableCommand();
                // As in the official branch, the close command disables quick-add and clears its
                // action.
                var closeSetButtonCommand = new SetButtonEnableCommand();

                //设置快捷添加编辑按钮的命令
                openSetButtonCommand.QuicklyAddButtonStatus = true;
                // The cell is saved before adding, as in the official branch, and the user Li is
                // read again from node.Tag.
                openSetButtonCommand.QuicklyAddAction = () =>
                {
                    if (_isDesign)
                    {
                        _saveCurrentOpenCellAction?.Invoke();   //添加前线保存单元格
                    }
                    AddToProject((WELMEREL.Contract.Entities.TemplateUserLies.Li) node.Tag,false);
                };
                closeSetButtonCommand.QuicklyAddButtonStatus = false;
                closeSetButtonCommand.QuicklyAddAction = null;
                
                //发送编辑Li的命令
                _commandSender.Send(new ShowCellCommand()
                {
                    AllowCompute = true,
                    CellEditWhenNoDesign = false,
                    CellContentFunc = () => { return _localTemplateDataProxy.GetUserLiCellContent(li.Id); },
                    AfterOpenCellAction = (cellFunc) =>
                    {
                        _templateCellShowed = true;
                        _openedLiNode = node;
                        SetLiTreeViewFontStyle(FontStyle.Underline);
                        _commandSender.Send(openSetButtonCommand);
                        _saveCurrentOpenCellAction = () =>
                        {
                            var cell = cellFunc.Invoke();
                            var content = CellUtils.GetContent(cell);
                            // Saves to the user Li id captured here, not to an official Li.
                            _localTemplateDataProxy.SaveUserLiCellContnt(li.Id, content);
                        };
                    },
                    BeforeCloseCellAction = (cellFunc) =>
                    {
                        _templateCellShowed = false;
                        _saveCurrentOpenCellAction = null;
                        _openedLiNode = null;
                        SetLiTreeViewFontStyle(FontStyle.Regular);
                        _commandSender.Send(closeSetButtonCommand);
                        if (_isDesign)
                        {
                            var cell = cellFunc.Invoke();
                            var content = CellUtils.GetContent(cell);
                            // The user Li is saved on close only in design mode.
                            _localTemplateDataProxy.SaveUserLiCellContnt(li.Id, content);
                        }
                    },
                    GetEditCommand = (cell) =>
                    {
                        if (!_isDesign)
                        {
                            return new ShowCellCommand.EditCommand()
                            {
                                AllowChange=false,
                                NextAction = () =>
                                {
                                    if (MessageDialog.ShowMessageAndGetResultCode(this,"当前编辑的是模板，请新建至工程才编辑！",new MessageDialog.ButtonItem()
                                    {
                                        Text="新建至工程",
                                        Code = "1"
                                    },new MessageDialog.ButtonItem()
                                    {
                                        Text = "取消",
                                        Code = "2",
                                        Key = Keys.Escape
                                    })=="1")
                                    {
                                        // Reached only after the user picks "新建至工程" in the dialog.
                                        AddToProject(li, true);
                                    }
                                }
                            };
                        }
                        else
                        {
                            return null;
                        }
                    }
                });
                //发送显示Li时的事件
                var showUserLiEvent = new ShowUserLiEvent()
                {
                    LiId = li.Id,
                    LiName = li.Name
                };
                ((Event) showUserLiEvent).DateTime = DateTime.Now;
                // ShowUserLiEvent is published instead of ShowLiEvent, so listeners can tell user
                // templates from official ones.
                _eventPublisher.Publish(showUserLiEvent);
            }
        }
        #endregion
        
        #region 绑定职能

        /// <summary>
        /// 绑定表格节点，表格若存在AutoShow属性，并设置AfterAppendAction事件（若符合条件才会自动跳到对应表格）
        /// </summary>
        private void LoadInfoLi(string infoId)
        {
            // LiTreeView is shown and UserMbLiTreeView hidden, but user nodes are still built into
            // the hidden tree below.
            LiTreeView.Visible = true;
            UserMbLiTreeView.Visible = false;
            // Both trees are cleared first, so calling this for another info replaces the old
            // content instead of adding to it.
            this.Invoke(() =>
            {
                //清空之前绑定到TreeNode的数据，并清空控件界面
                LiTreeView.Nodes.Clear();
                UserMbLiTreeView.Nodes.Clear();
            });
            //获取所有Li
            List<Li> lies = _localTemplateDataProxy.GetLies(infoId)?.OrderBy(li => li.SortNo, true);
            
            // A null or empty result skips the whole official section, including the "官方模板" root.
            if (lies?.Count > 0)
            {
                //筹备结点官方模板节点
                //筹备一组可用的LiFolder
                var folders = lies.Mapping(li => li.Folder).Distinct().OrderBy(folder => folder, true);
                // The root node has a null Tag, so selecting it reaches the home-page branch of
                // ShowLiNodeContent.
                var officialFolderNode = this.Invoke(() =>
                {
                    var kjMbNameRegionNode = new TreeNode();
                    kjMbNameRegionNode.Text = "官方模板";
                    kjMbNameRegionNode.Name = "";
                    kjMbNameRegionNode.ImageKey = "home";
                    kjMbNameRegionNode.SelectedImageKey = "home";
                    kjMbNameRegionNode.Tag = null;
                    LiTreeView.Nodes.Add(kjMbNameRegionNode);
                    return kjMbNameRegionNode;
                });
                // folderIndex counts every distinct folder, including an empty one that gets no
                // node. Example: sorted folders "", "A": "A" has index 1 and is not expanded here.
                int folderIndex = 0;
                // Folders come from the distinct Folder values of the Lies, sorted, so each folder
                // name gets at most one node.
                foreach (var folder in folders)
                {
                    //生成模板名Node的逻辑
                    if (!string.IsNullOrEmpty(folder))
                    {
                        //筹备kjLiNode
                        TreeNode folderNode = this.Invoke(() =>
                        {
                            var newFolderNode = new TreeNode();
                            newFolderNode.Text = folder;
                            newFolderNode.Name = "";
                            newFolderNode.ImageKey = "li_folder";
                            newFolderNode.SelectedImageKey = "li_folder";
                            newFolderNode.Tag = null;
                            officialFolderNode.Nodes.Add(newFolderNode);
                            return newFolderNode;
                        });
                        
                        //将模板添加相同模板名Node的逻辑
                        foreach (Li li in lies.FindAll(li => li.Folder == folder))
                        {
                            // Each Li node uses the Li Id as Name and the Li as Tag;
                            // ShowLiNodeContent reads that Tag.
                            this.Invoke(() =>
                            {
                                var liNode = new TreeNode();
                                liNode.Text = li.Name;
                                liNode.Name = li.Id;
                                liNode.ImageKey = "li";
                                liNode.SelectedImageKey = "li";
                                liNode.Tag = li;
                                folderNode.Nodes.Add(liNode);
                            });
                        }

                        //展开第一个子节点
                        if (folderIndex == 0)
                        {
                            this.Invoke(() =>
                            {
                                folderNode.Expand();
                            });
                        }
                    }
                    // Incremented even for an empty folder, which is why only the first sorted
                    // entry can be expanded.
                    folderIndex++;
                }
                
                //将模板添加根节点的逻辑
                foreach (Li li in lies.FindAll(li => string.IsNullOrEmpty(li.Folder)))
                {
                    // Lies with an empty Folder go straight under the root, after all folder
                    // nodes, in their SortNo order.
                    this.Invoke(() =>
                    {
                        var liNode = new TreeNode();
                        liNode.Text = li.Name;
                        liNode.Name = li.Id;
                        liNode.ImageKey = "li";
                        liNode.SelectedImageKey = "li";
                        liNode.Tag = li;
                        officialFolderNode.Nodes.Add(liNode);
                    });
                }

                this.Invoke(() =>
                {
                    // ExpandAll then opens every folder under the root, so every Li node ends up
                    // visible.
                    officialFolderNode.ExpandAll();
                });
                
            }
            
            
            
            // User Lies are looked up by the info's InfoUri rather than by infoId. This runs even
            // when the info has no official Lies.
            var info = _localTemplateDataProxy.GetInfo(infoId);
            List<WELMEREL.Contract.Entities.TemplateUserLies.Li> userLies = _localTemplateDataProxy.GetUserLiesByInfoUri(info.InfoUri)?.OrderBy(li => li.SortNo, true);
            
            // The "用户模板" root is created only when at least one user Li exists.
            if (userLies?.Count > 0)
            {
                //筹备用户模板节点
                var userFolderNode = this.Invoke(() =>
                {
                    var kjMbNameRegionNode = new TreeNode();
                    kjMbNameRegionNode.Text = "用户模板";
                    kjMbNameRegionNode.Name = "";
                    kjMbNameRegionNode.ImageKey = "home";
                    kjMbNameRegionNode.SelectedImageKey = "home";
                    kjMbNameRegionNode.Tag = null;
                    UserMbLiTreeView.Nodes.Add(kjMbNameRegionNode);
                    return kjMbNameRegionNode;
                });
                
                //将用户模板添加进入模板的逻辑
                foreach (WELMEREL.Contract.Entities.TemplateUserLies.Li userLi in userLies)
                {
                    // User Lies have no folder grouping; each is added directly under the user
                    // root in SortNo order.
                    this.Invoke(() =>
                    {
                        var liNode = new TreeNode();
                        liNode.Text = userLi.Name;
                        liNode.Name = userLi.Id;
                        liNode.ImageKey = "li";
                        liNode.SelectedImageKey = "li";
                        liNode.Tag = userLi;
                        userFolderNode.Nodes.Add(liNode);
                    });
                }
                
                this.Invoke(() =>
                {
                    // Expand opens only the user root; its Li children are leaves.
                    userFolderNode.Expand();
                });
                
            }

        }
        /// <summary>
        /// Maps an Info to a node: Name holds the Id and Tag holds the Info, which SetInfoNodeImage
        /// and BindChildTreeViewAndContinue read back.
        /// </summary>
        private TreeNode MappingInfoNode(Info info)
        {
            TreeNode tn = new TreeNode();
            tn.Text = info.Name;
            tn.Name = info.Id;
            tn.Tag = info;
            SetInfoNodeImage(tn);

            return tn;
        }
        /// <summary>
        /// Group nodes get no Tag, so they carry no Info.
        /// </summary>
        private TreeNode MappingSetGroupNode(string name)
        {
            TreeNode tn = new TreeNode();
            tn.Text = name;
            tn.Name = "";
            tn.ImageKey = "home";
            tn.SelectedImageKey = "home";
            return tn;
        }

        /// <summary>
        /// The image key is the InfoType enum value as text, so each InfoType name selects an image
        /// of the same name.
        /// </summary>
        private void SetInfoNodeImage(TreeNode node)
        {
            Info info = (Info)node.Tag;
            string image = info.InfoType.ToString();
            node.ImageKey = image;
            node.SelectedImageKey = image;
        }

        /// <summary>
        /// 绑定套节点到Gui
        /// </summary>
        /// <param name="setGroupNode">用于绑定节点的树节点</param>
        /// <param name="infos">要绑定的套和附加信息</param>
        /// <param name="progressReportAndCheckContinue">进度报告和中断泛型，参数1表示总数，参数2表示完成数，返回true表示继续绑定，返回false表示中断绑定</param>
        private void BindSetToTreeView(TreeNode setGroupNode, List<Info> infos,
            NY.Common.Delegates.Func<bool, int, int> progressReportAndCheckContinue)
        {
            //获取套并按顺序排序
            var sets = infos.FindAll(m => string.IsNullOrEmpty(m.ParentId))
                .OrderBy(m => m.SortNo, true, m => m.Name, true);
            // The progress step is 1% of all infos, rounded down. Example: 250 infos give a step
            // of 2, so progress is reported every 2 nodes and at node 250. With fewer than 100
            // infos the step is 0 and every node is reported.
            int infoAmount = infos.Count;
            int percentOneAmount = infoAmount / 100; //报告进度的总数控制，当前进度只有大于该数才报告进度
            int addAmount = 0; //已添加数
            int lastReportIndex = 0; //上次报告进度的索引
            NY.Common.Delegates.Func<bool> addOneActionAndCheckContinue = () =>
            {
                // The closure is shared by the whole recursion, so addAmount counts nodes added at
                // every depth.
                addAmount++;
                // Progress is reported on the last node or once a full step has passed since the
                // last report. Only a report can stop binding.
                if (addAmount>=infoAmount || addAmount - lastReportIndex >= percentOneAmount)
                {
                    // The report position moves forward only when a report is made, so the step is
                    // measured from the last report.
                    lastReportIndex = addAmount;
                    return progressReportAndCheckContinue(infoAmount, addAmount);
                }
                else
                {
                    return true;
                }
            };
            // Sets are infos with an empty ParentId, sorted by SortNo and then by Name; each set
            // is followed at once by its whole subtree.
            foreach (var set in sets)
            {
                var node = MappingInfoNode(set);
                this.Invoke(() => { setGroupNode.Nodes.Add(node); });
                // When the callback returns false, binding stops; nodes already added stay in the
                // tree.
                if (!addOneActionAndCheckContinue())
                {
                    return;
                }

                //递归处理子项
                if (!BindChildTreeViewAndContinue(node, infos, addOneActionAndCheckContinue))
                {
                    // A false result from the recursion means the callback asked to stop, so no
                    // later sets are bound.
                    return;
                }
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="infos">要绑定的套和附加信息</param>
        /// <param name="addOneActionAndCheckContinue">每添加一个节点后调用，返回false表示中断绑定</param>
        /// <returns>true表示继续绑定，false表示已中断</returns>
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<Info> infos,
            NY.Common.Delegates.Func<bool> addOneActionAndCheckContinue)
        {
            // The cast relies on every node passed here having come from MappingInfoNode, which
            // sets an Info Tag.
            Info parentNodeTag = (Info)parentNode.Tag;
            // Children are infos whose ParentId matches this node's Id, compared with
            // OrdinalIgnoreCase. Each level searches the full infos list again.
            var sortedInfos = infos.FindAll(m => StringUtils.CommonCompare(m.ParentId, parentNodeTag.Id, StringComparison.OrdinalIgnoreCase))
                .OrderBy(m => m.SortNo, true, m => m.Name, true);
            // Each child is added and then its own subtree is bound before the next sibling,
            // giving depth-first order.
            foreach (var info in sortedInfos)
            {
                var node = MappingInfoNode(info);
                this.Invoke(() => { parentNode.Nodes.Add(node); });
                if (!addOneActionAndCheckContinue())
                {
                    return false;
                }

                // A stop request from deeper levels is passed upward unchanged.
                if (!BindChildTreeViewAndContinue(node, infos, addOneActionAndCheckContinue))
                {
                    return false;
                }
            }

            // true means this subtree was bound fully without a stop request.
            return true;
        }

        /// <summary>
        /// 设置表格InfoTreeView控件的当前节点的字体样式（Invoke）
        /// </summary>
        /// <param name="fontStyle">字体样式</param>
        private void SetInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            // As with the Li tree, this.Invoke runs only when the InfoTreeView style actually
            // changes.
            if (InfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(() => { InfoTreeView.CurrentNodeFontStyle = fontStyle; });
            }
        }
        #endregion
    }
}
