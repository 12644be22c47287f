/*
 * Builds and drives the sub-info tree beside the project's info tree. It turns SubInfo and Info
 * entities into TreeNodes with image keys, fills the sub-info tree for one info (its non-deleted
 * sub-infos, then its related infos), and recursively binds child info nodes under a parent.
 * Opening a node sends a ShowCellCommand or ShowUserHomePageCommand whose callbacks track the open
 * node in _currentOpendNode, underline it, register function-key actions on open, unregister them
 * on close and save cell content back through _projectDataProxy. Tree changes are wrapped in
 * this.Invoke, while data lookups happen outside those calls.
 */
using log4net;
using FENSATRA.App.v2.Utils;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Contract.Entities.Projects;
using NY.Cell;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm :
        Form,
        ICommandHandler<OpenProjectCommand>,
        ICommandHandler<CloseProjectCommand>,
        ICommandHandler<GetCurrentOpenProjectFilePathCommand>,
        ICommandHandler<TurnToInfoNodeCommand>,
        ICommandHandler<InfoEnsureVisibleCommand>,
        ICommandHandler<ReloadProjectListCommand>,
        ICommandHandler<ShowCurrentNodePropertyEditCommand>,
        ICommandHandler<GetProjectInfoCommand>,
        ICommandHandler<ShowProjectAllSettingFormCommand>,
        ICommandHandler<ShowProjectSettingFormCommand>,
        ICommandHandler<ShowCreateProjectFormCommand>,
        ICommandHandler<RefreshAllTableCommand>,
        ICommandHandler<ShowProjectManagerCommand>,
        ICommandHandler<AddTableCommand>,
        ICommandHandler<CreateRelationCommand>,
        ICommandHandler<CurrentProjectBatchPlanCommand>,
        ICommandHandler<BuildBydForSelectedNodeCommand>,
        ICommandHandler<BuildOrinigalRecordForSelectedNodeCommand>,
        ICommandHandler<CollectionAllCommand>,
        ICommandHandler<CollectionSelectedNodeCommand>,
        ICommandHandler<UpdateCapationForCurrentXiangNodeCommand>,
        ICommandHandler<PrintCommand>,
        ICommandHandler<ExportCommand>,
        ICommandHandler<BackupCurrentProjectCommand>,
        ICommandHandler<BackupProjectCommand>,
        ICommandHandler<SearchCommand>,
        ICommandHandler<ReplaceCommand>,
        ICommandHandler<CopyCurrentProjectCommand>,
        ICommandHandler<DeleteProjectFileCommand>,
        ICommandHandler<AddProjectFileCommand>,
        ICommandHandler<ClearDeletedInfoCommand>,
        ICommandHandler<ClearDeletedSubInfoCommand>,
        ICommandHandler<RecoverDeletedInfoCommand>,
        ICommandHandler<RecoverDeletedSubInfoCommand>,
        ICommandHandler<GetDeletedInfosAndSubInfosCommand>,
        ICommandHandler<CheckTableAmountExceedCommand>,
        ICommandHandler<UploadToGcYunForCurrentProjectCommand>, // 上传当前项目数据到GcYun
        ICommandHandler<UploadToGcYunForProjectsCommand>,       // 上传多个项目数据到GcYun
        ICommandHandler<DownloadGcYunRecordCommand>,
        ICommandHandler<OpenGcYunCommand>,
        IEventHandler<OpenProjectEvent>,
        IEventHandler<CloseProjectEvent>,
        IEventHandler<LeftTabChangeEvent>
    {
        #region -------------------- private void UnregisterOpenNodeAboutKeysActions(bool currentIsCell) --------------------

        // Undoes RegisterOpenNodeAboutKeysActions for the same flag. F2, F3, F7 and F10 are always
        // removed, and F11 only when currentIsCell is true. The callbacks below pass false for
        // home-page views and true for cell views, so each close must use the same flag as its
        // open.
        private void UnregisterOpenNodeAboutKeysActions(bool currentIsCell)
        {
            _commandSender.Send<UnregisterKeysActionCommand>(new UnregisterKeysActionCommand { Keys = Keys.F2 });
            _commandSender.Send<UnregisterKeysActionCommand>(new UnregisterKeysActionCommand { Keys = Keys.F3 });
            _commandSender.Send<UnregisterKeysActionCommand>(new UnregisterKeysActionCommand { Keys = Keys.F7 });
            _commandSender.Send<UnregisterKeysActionCommand>(new UnregisterKeysActionCommand { Keys = Keys.F10 });
            if (currentIsCell)
            {
                _commandSender.Send<UnregisterKeysActionCommand>(new UnregisterKeysActionCommand { Keys = Keys.F11 });
            }
        }

        #endregion

        #region -------------------- private TreeNode MappingFolderNode(string text) --------------------

        // Builds a plain folder node. Name and Tag are left unset, so ShowSubInfoNodeContent
        // treats such a node as neither SubInfo nor Info and shows the home page for it.
        private TreeNode MappingFolderNode(string text)
        {
            var node = new TreeNode();
            node.Text = text;
            node.ImageKey = "folder";
            node.SelectedImageKey = "folder";
            return node;
        }

        #endregion

        #region -------------------- private TreeNode MappingSubInfoNode(SubInfo info) --------------------

        // Name is set to the sub-info Id and Tag to the entity, so later code can find the node by
        // key and read the entity back. The image key is the SubInfoType name, except for 附图文件
        // entries, whose key is built from the file extension.
        private TreeNode MappingSubInfoNode(SubInfo info)
        {
            TreeNode node = new TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;
            var iconType = info.SubInfoType.ToString();
            if (info.SubInfoType == SubInfoType.附图文件)
            {
                // GetExtension keeps the leading dot, and TrimStart strips it. For FilePath
                // "docs/plan.dwg" this gives "dwg", so the image key becomes "otherFile_dwg".
                var ext = Path.GetExtension(info.FilePath)?.TrimStart(".".ToCharArray());
                iconType = $"otherFile_{ext}";
            }
            node.ImageKey = iconType;
            node.SelectedImageKey = iconType;
            return node;
        }

        #endregion

        #region -------------------- private TreeNode MappingRelationInfoNode(Info info, string text) --------------------

        // Uses the caller's display text, which may be "Parent / Name", but keeps the info's Id
        // and Tag. Opening a relation node therefore goes through the Info branch of
        // ShowSubInfoNodeContent, just like a normal info node.
        private TreeNode MappingRelationInfoNode(Info info, string text)
        {
            TreeNode node = new TreeNode();
            node.Text = text;
            node.Name = info.Id;
            node.Tag = info;
            this.SetInfoNodeImage(node);
            return node;
        }

        #endregion

        #region -------------------- private void SetSubInfoTreeViewFontStyle(FontStyle fontStyle) --------------------

        // Assigns only when the value differs, so repeated open and close callbacks do not set the
        // same font style again.
        private void SetSubInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            if (this.SubInfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.SubInfoTreeView.CurrentNodeFontStyle = fontStyle;
            }
        }

        #endregion

        #region -------------------- private void SetSubInfoTreeViewCurrent(bool status) --------------------

        private void SetSubInfoTreeViewCurrent(bool status)
        {
        }

        #endregion

        #region -------------------- private void ShowSubInfoNodeContent(TreeNode node) --------------------

        // Dispatches on the node's Tag. A SubInfo of type 附图文件 shows the home page, and any other
        // SubInfo opens its own cell content. An Info opens the info's cell along with button and
        // table-status updates. Any other tag, including null on folder nodes, shows the home page
        // and publishes ShowEmptyEvent.
        private void ShowSubInfoNodeContent(TreeNode node)
        {
            if (node.Tag is SubInfo)
            {
                var subInfo = (SubInfo)node.Tag;
                var subInfoType = subInfo.SubInfoType;
                if (subInfo.SubInfoType == SubInfoType.附图文件)
                {
                    // Attached-file sub-infos are not opened in a cell. Their callbacks only track
                    // the open node and the underline, and register keys with false, so F11 stays
                    // unbound.
                    _commandSender.Send<ShowUserHomePageCommand>(new ShowUserHomePageCommand
                    {
                        AfterShowPageAction = () =>
                        {
                            _currentOpendNode = node;
                            SetSubInfoTreeViewFontStyle(FontStyle.Underline);
                            SetSubInfoTreeViewCurrent(true);
                            RegisterOpenNodeAboutKeysActions(false);
                        },
                        BeforeHidePageAction = () =>
                        {
                            _currentOpendNode = null;
                            SetSubInfoTreeViewFontStyle(FontStyle.Regular);
                            SetSubInfoTreeViewCurrent(false);
                            UnregisterOpenNodeAboutKeysActions(false);
                        }
                    });
                }
                else
                {
                    // 这里可能 Info 为空, 应该为单文件编辑打开.
                    var info = _projectDataProxy.GetInfo(subInfo.InfoId);
                    // The cell content, save and key handling work the same whether info is null
                    // or not; only the FillProjectInfoCommand below is skipped when info is null.
                    var showCellCommand = new ShowCellCommand
                    {
                        AllowCompute = true,
                        CellEditWhenNoDesign = true,
                        CellContentFunc = () =>
                        {
                            // Content is read by sub-info Id only when the cell asks for it, not
                            // while the command is being built.
                            return _projectDataProxy.GetSubInfoCellContent(subInfo.Id);
                        },
                        DoubleClickAction = this.GetInfoCellDoubleClickAction(info),
                        AfterOpenCellAction = (getCellFunc) =>
                        {
                            // Runs once the cell is shown. It records the node as open and fills
                            // project fields into the cell when the owning info is known.
                            _currentOpendNode = node;
                            this.SetSubInfoTreeViewFontStyle(FontStyle.Underline);
                            this.SetSubInfoTreeViewCurrent(true);
                            // FillProjectInfo
                            if (info != null)
                            _commandSender.Send<FillProjectInfoCommand>(new FillProjectInfoCommand
                            {
                                IsStatTable = ProjectInfoTypes.StatTable.Contains(info.InfoType),
                                Cell = getCellFunc.Invoke(),
                                AutoFillTableNumber = _commandSender.SendAndGetResult(new GetAppSettingCommand(), (GetAppSettingCommand m) => m.ReturnSetting.AutoFillTableNumber),
                                ProjectInfoName = info.Name,
                                ProjectInfoSortNo = info.SortNo,
                                GetProjectInfoFbfxName = () =>
                                {
                                    // These three lambdas look up the fbfx record each time they
                                    // are invoked and yield null when it is missing, so
                                    // FillProjectInfoCommand gets null rather than an exception.
                                    return _fbfxDataProxy.Get(info.FbfxId)?.Name;
                                },
                                GetProjectInfoFbfxNumber = () =>
                                {
                                    return _fbfxDataProxy.Get(info.FbfxId)?.Number;
                                },
                                GetProjectInfoFbfxBuZiName = () =>
                                {
                                    return _fbfxDataProxy.Get(info.FbfxId)?.FenBuName;
                                }
                            });

                            // Holds a save routine that reads the live cell through getCellFunc,
                            // so the sub-info can be saved while still open. It is cleared in
                            // BeforeCloseCellAction. The Info branch never sets it.
                            this._saveCurrentOpenCellAction = new XAction(() =>
                            {
                                var cell = getCellFunc.Invoke();
                                var content = CellUtils.GetContent(cell);
                                _projectDataProxy.SaveSubInfoCellContent(subInfo.Id, content);
                            });

                            RegisterOpenNodeAboutKeysActions(true);
                        },
                        BeforeCloseCellAction = (getCellFunc) =>
                        {
                            // Tracking state and key bindings are reset first. The cell content is
                            // then read one last time and written with SaveSubInfoCellContent, so
                            // edits made up to the close are kept.
                            _currentOpendNode = null;
                            this._saveCurrentOpenCellAction = null;
                            this.SetSubInfoTreeViewFontStyle(FontStyle.Regular);
                            this.SetSubInfoTreeViewCurrent(false);
                            UnregisterOpenNodeAboutKeysActions(true);

                            var cell = getCellFunc.Invoke();
                            var content = CellUtils.GetContent(cell);
                            _projectDataProxy.SaveSubInfoCellContent(subInfo.Id, content);
                        },
                        GetEditCommand = cell =>
                        {
                            // GetInfoCellEditValueFunc may return null, and then no edit command
                            // is produced (null is returned). Otherwise the function gets the cell
                            // and current position; Item1 says whether to write, and Item2 is the
                            // string to write.
                            var func = GetInfoCellEditValueFunc();
                            if (func != null)
                            {
                                // The position is captured here, before any thread starts, so the
                                // value lands in the cell that was current when the edit began
                                // even if the cursor moves afterwards.
                                var cellPostion = CellUtils.GetCurrentPosition(cell);
                                var result = func.Invoke(cell, cellPostion);

                                return new ShowCellCommand.EditCommand
                                {
                                    AllowChange = true,
                                    NextAction = () =>
                                    {
                                        // 由于此处有跨线程, 导致光标问题, 故而在新线程中处理.
                                        if (result.Item1)
                                        {
                                            new Thread(obj =>
                                            {
                                                CellUtils.SetCellString(cell, cellPostion, result.Item2);
                                            }).Start();
                                        }
                                    }
                                };
                            }
                            // Null means no edit command for this cell.
                            return null;
                        },
                        GetCellAllowChangeCommand = this.GetCellAllowChangeFunc(info)
                    };
                    // ReturnContentGetFunc is read only after Send returns, so it holds whatever
                    // the handler placed on the command while showing the cell.
                    _commandSender.Send(showCellCommand);
                    // Kept as the getter for the content of whichever cell is currently open.
                    _getCurrentOpendCellContent = showCellCommand.ReturnContentGetFunc;
                }

                // 显示表格（附件表格或附图文件）
                _eventPublisher.Publish(new ShowSubInfoEvent { SubInfoId = subInfo.Id, SubInfoName = subInfo.Name, DateTime = DateTime.Now });
            }
            else if (node.Tag is Info)
            {
                // Info branch: opens the info's own cell. Unlike the sub-info branch, it also
                // toggles project cell buttons and the table-status panel.
                var info = (Info)node.Tag;
                var infoType = info.InfoType;

                // 动态中的附属表格.
                Action<byte[]> setCellContentAction = null;
                // Both delegates are null until Send returns and they are assigned from the
                // command. The SetTableStatusCommand lambdas reference them as captured variables,
                // so they only work when invoked after that assignment. Calling LoadLiAction
                // earlier would hit a null setCellContentAction.
                XFunc<byte[]> getCellContentFunc = null;

                // One command enables project cell buttons on open and the other disables them on
                // close. Both are built up front so the callbacks send the same instances.
                var openSetButtonCommand = new SetButtonEnableCommand();
                var closeSetButtonCommand = new SetButtonEnableCommand();
                openSetButtonCommand.ProjectCellAboutButtonStatus = true;
                closeSetButtonCommand.ProjectCellAboutButtonStatus = false;

                var command = new ShowCellCommand
                {
                    AllowCompute = true,
                    CellEditWhenNoDesign = true,
                    DoubleClickAction = this.GetInfoCellDoubleClickAction(info),
                    GetEditCommand = cell =>
                    {
                        var func = GetInfoCellEditValueFunc();
                        if (func != null)
                        {
                            var cellPostion = CellUtils.GetCurrentPosition(cell);
                            var result = func.Invoke(cell, cellPostion);

                            return new ShowCellCommand.EditCommand
                            {
                                AllowChange = true,
                                NextAction = () =>
                                {
                                    // 由于此处有跨线程, 导致光标问题, 故而在新线程中处理.
                                    if (result.Item1)
                                    {
                                        new Thread(obj =>
                                        {
                                            CellUtils.SetCellString(cell, cellPostion, result.Item2);
                                        }).Start();
                                    }
                                }
                            };
                        }
                        return null;
                    },
                    CellContentFunc = () =>
                    {
                        // Content is loaded by info Id each time the cell requests it.
                        return _projectDataProxy.GetInfoCellContent(info.Id);
                    },
                    AfterOpenCellAction = (func) =>
                    {
                        // Same open-tracking as the sub-info branch, but FillProjectInfoCommand is
                        // always sent here because info comes from the node's Tag.
                        _currentOpendNode = node;
                        this.SetSubInfoTreeViewFontStyle(System.Drawing.FontStyle.Underline);
                        this.SetSubInfoTreeViewCurrent(true);
                        // FillProjectInfo
                        _commandSender.Send<FillProjectInfoCommand>(new FillProjectInfoCommand
                        {
                            IsStatTable = ProjectInfoTypes.StatTable.Contains(info.InfoType),
                            Cell = func.Invoke(),
                            AutoFillTableNumber = _commandSender.SendAndGetResult(new GetAppSettingCommand(), (GetAppSettingCommand m) => m.ReturnSetting.AutoFillTableNumber),
                            ProjectInfoName = info.Name,
                            ProjectInfoSortNo = info.SortNo,
                            GetProjectInfoFbfxName = () =>
                            {
                                return _fbfxDataProxy.Get(info.FbfxId)?.Name;
                            },
                            GetProjectInfoFbfxNumber = () =>
                            {
                                return _fbfxDataProxy.Get(info.FbfxId)?.Number;
                            },
                            GetProjectInfoFbfxBuZiName = () =>
                            {
                                return _fbfxDataProxy.Get(info.FbfxId)?.FenBuName;
                            }
                        });
                        // Buttons are enabled only after the project fields have been filled into
                        // the cell.
                        _commandSender.Send(openSetButtonCommand);
                        // 设置表格状态
                        _commandSender.Send(new SetTableStatusCommand
                        {
                            Name = info.Name,
                            Uri = info.MbUri,
                            TableId = info.Id,
                            UploadEnabled = ProjectInfoTypes.UnStatTable.Contains(info.InfoType),
                            GetTableContentFunc = () => getCellContentFunc?.Invoke(),
                            LoadLiAction = content =>
                            {
                                // Builds a temporary cell from the given content and applies
                                // project defaults and this info's fields to it. Its content is
                                // then pushed into the open cell through setCellContentAction. The
                                // using block disposes the temporary cell after its content has
                                // been copied out.
                                using (var cell = CellUtils.CreateCell(content))
                                {
                                    _cellFillProjectDefaultSettingAction.Invoke(cell, true);
                                    _cellFillInfoAction.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                                    setCellContentAction.Invoke(CellUtils.GetContent(cell));
                                }
                            }
                        });

                        // Registers with true, so F11 is bound as well and must be released by the
                        // matching true unregister on close.
                        RegisterOpenNodeAboutKeysActions(true);
                    },
                    BeforeCloseCellAction = (func) =>
                    {
                        _currentOpendNode = null;
                        this.SetSubInfoTreeViewFontStyle(System.Drawing.FontStyle.Regular);
                        this.SetSubInfoTreeViewCurrent(false);
                        _commandSender.Send(closeSetButtonCommand);
                        // A SetTableStatusCommand with no fields set is sent to reset the table
                        // status when the cell closes.
                        _commandSender.Send(new SetTableStatusCommand());
                        UnregisterOpenNodeAboutKeysActions(true);

                        // The final cell content is read just before closing and stored with
                        // SaveInfoCellContent.
                        var cell = func.Invoke();
                        var content = CellUtils.GetContent(cell);
                        _projectDataProxy.SaveInfoCellContent(info.Id, content);
                    },
                    GetCellAllowChangeCommand = this.GetCellAllowChangeFunc(info)
                };
                _commandSender.Send(command);
                // These assignments feed the delegates captured by LoadLiAction and
                // GetTableContentFunc above.
                setCellContentAction = command.ReturnContentSetAction;
                getCellContentFunc = command.ReturnContentGetFunc;
                _getCurrentOpendCellContent = command.ReturnContentGetFunc;

                // 显示表格
                _eventPublisher.Publish(new ShowInfoEvent { InfoId = info.Id, InfoName = info.Name, DateTime = DateTime.Now });
            }
            else
            {
                // Fallback for nodes without a SubInfo or Info tag. Unlike the attachment branch,
                // it does not call SetSubInfoTreeViewCurrent.
                _commandSender.Send<ShowUserHomePageCommand>(new ShowUserHomePageCommand
                {
                    AfterShowPageAction = () =>
                    {
                        _currentOpendNode = node;
                        SetSubInfoTreeViewFontStyle(FontStyle.Underline);
                        RegisterOpenNodeAboutKeysActions(false);
                    },
                    BeforeHidePageAction = () =>
                    {
                        _currentOpendNode = null;
                        SetSubInfoTreeViewFontStyle(FontStyle.Regular);
                        UnregisterOpenNodeAboutKeysActions(false);
                    }
                });
                // Tells listeners that no table is being shown.
                _eventPublisher.Publish(new ShowEmptyEvent());
            }
        }
        #endregion

        #region -------------------- private void LoadSubInfos(string infoId, string openSubInfoName = null) --------------------

        // Clears the tree and adds non-deleted sub-infos ordered by SortNo, then non-deleted
        // related infos. If openSubInfoName is given, the matching sub-info node is selected at
        // the end. When several sub-infos share that name, the last one added wins, because each
        // match overwrites willOpenTreeNode.
        private void LoadSubInfos(string infoId, string openSubInfoName = null)
        {
            this.Invoke(() =>
            {
                this.SubInfoTreeView.Nodes.Clear();
            });

            TreeNode willOpenTreeNode = null;

            // Every step is null-conditional. If GetSubInfos returns null, subInfos is null, the
            // Count check is false, and no sub-info nodes are added.
            var subInfos = _projectDataProxy.GetSubInfos(infoId)?.FindAll(m => !m.Deleted)?.OrderBy(m => m.SortNo, true);
            if (subInfos?.Count > 0)
            {
                foreach (var subInfo in subInfos)
                {
                    TreeNode subTreeNode = null;
                    // Each node is created and added inside Invoke. willOpenTreeNode is captured
                    // and set from inside the delegate.
                    this.Invoke(() =>
                    {
                        subTreeNode = this.MappingSubInfoNode(subInfo);
                        subTreeNode.AddTo(SubInfoTreeView);
                        if (!string.IsNullOrEmpty(openSubInfoName))
                        {
                            if (subInfo.Name == openSubInfoName)
                            {
                                willOpenTreeNode = subTreeNode;
                            }
                        }
                    });
                }
            }

            // #备注# 
            // 关系表是将本表关联到其他表, 关系处显示的是其他表, 本表自身无关系, 顾而不关系本表自身-也就只有这样一个判断唯一性.
            var relationInfos = _projectDataProxy.GetRelationOrBeRelationInfos(infoId)?.FindAll(m => !m.Deleted);
            if (relationInfos?.Count > 0)
            {
                foreach (var info in relationInfos)
                {
                    // 有上级表格时, 显示为 上级表格名 / 表格名.
                    string name = info.Name;
                    if (!string.IsNullOrEmpty(info.ParentId))
                    {
                        // The parent lookup runs outside Invoke. If the parent is not found, the
                        // plain name is kept. For example, parent "Foundation" with child "Pile
                        // test" is shown as "Foundation / Pile test".
                        var parentInfo = _projectDataProxy.GetInfo(info.ParentId);
                        if (parentInfo != null)
                        {
                            name = $"{parentInfo.Name} / {info.Name}";
                        }
                    }

                    this.Invoke(() =>
                    {
                        var subTreeNode = this.MappingRelationInfoNode(info, name);
                        subTreeNode.AddTo(SubInfoTreeView);
                    });
                }
            }

            // Selection happens only after every sub-info and relation node has been added.
            if (willOpenTreeNode != null)
            {
                this.Invoke(() =>
                {
                    SubInfoTreeView.SetCurrentNode(willOpenTreeNode, false);
                });
            }
        }

        #endregion

        #region -------------------- private TreeNode MappingInfoNode(Info info) --------------------

        // Mirrors MappingRelationInfoNode but uses the info's own name as the text.
        private TreeNode MappingInfoNode(Info info)
        {
            TreeNode node = new TreeNode();
            node.Text = info.Name;
            node.Name = info.Id;
            node.Tag = info;
            this.SetInfoNodeImage(node);
            return node;
        }

        #endregion

        #region -------------------- private void SetInfoNodeImage(TreeNode node) --------------------

        // Tag must hold an Info, or the cast throws. Infos with an empty ParentId are roots and
        // get the "home" image; all others use their InfoType name as the image key.
        private void SetInfoNodeImage(TreeNode node)
        {
            Info info = (Info)node.Tag;
            if (string.IsNullOrEmpty(info.ParentId))
            {
                node.ImageKey = "home";
                node.SelectedImageKey = "home";
            }
            else
            {
                string imgKey = info.InfoType.ToString();
                node.ImageKey = imgKey;
                node.SelectedImageKey = imgKey;
            }
        }

        #endregion

        #region -------------------- private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<Info> infos, XFunc<bool> addOneReportAndCheckContinume) --------------------

        // Depth-first binding. For each child of parentNode, it adds the child, reports it, then
        // binds that child's own subtree before moving to the next sibling. Children are matched
        // by ParentId against the parent's Id with OrdinalIgnoreCase and ordered by SortNo, then
        // Name. Returning false stops the whole traversal. For example, with A holding B and C,
        // and B holding D, the order is B, D, C; if the callback returns false after D, C is never
        // added and false propagates up.
        private bool BindChildTreeViewAndContinue(TreeNode parentNode, List<Info> infos, XFunc<bool> addOneReportAndCheckContinume)
        {
            Info parentNodeTag = (Info)parentNode.Tag;
            // The full infos list is filtered again for every node, so each level scans all infos.
            var infosTemp = infos
                .FindAll(m => StringUtils.CommonCompare(m.ParentId, parentNodeTag.Id, StringComparison.OrdinalIgnoreCase))
                .OrderBy(m => m.SortNo, true, m => m.Name, true);
            foreach (var info in infosTemp)
            {
                // The node is mapped outside Invoke, and only the Nodes.Add call is marshalled.
                TreeNode node = this.MappingInfoNode(info);
                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(node);
                });
                // The callback runs once per added node, after it has been added, so progress
                // counts include the node just inserted.
                if (!addOneReportAndCheckContinume())
                {
                    return false;
                }
                // A false from any descendant is passed straight up, so no further siblings are
                // bound at any level.
                if (!BindChildTreeViewAndContinue(node, infos, addOneReportAndCheckContinume))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
