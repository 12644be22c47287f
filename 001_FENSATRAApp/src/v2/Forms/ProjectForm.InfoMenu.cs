/*
 * Handles the right-click menu of the project info tree in the project manager window. Each
 * handler reads the tree's current node or its selection and checks it, rejecting the root where
 * that matters. It then either calls a shared helper on the form (AddFolder, AddTable, CopyNode,
 * Paste, DeleteInfoNode, ReSortInfoChildsNode, FastAdd, AddAttachment, BuildBYD) or sends a
 * command through _commandSender. Before a copy, cut, project copy, Excel/PDF export or
 * save-as-sample, the handler runs _saveCurrentOpenCellAction, when set, ahead of reading content
 * or sending the command. Bad input is mostly raised as BizException, but some cases show a
 * message box and return instead. Deletion and renumbering run inside ProgressTaskForm and check
 * for cancellation as they go.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Bus.Events;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Dialogs.EnterPropertyMessageDialog;
using NY.Common.WinForm.Forms;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Utils;
using FENSATRA.SecurityCode;
using WELMEREL.AppContract.Commands.CenterForms.Cells;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using SearchCommand = WELMEREL.AppContract.Commands.ProjectManager.SearchCommand;
using FindInfoByPathCommand = WELMEREL.AppContract.Commands.UserTemplates.FindInfoByPathCommand;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserTemplates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Contract.Entities.Projects;
using WELMEREL.Contract.Entities.Templates;
using WELMEREL.Contract.Entities.UserTables;
using ICSharpCode.SharpZipLib.Zip;
using Info = WELMEREL.Contract.Entities.Projects.Info;
using InfoType = WELMEREL.Contract.Entities.Projects.InfoType;
using System.IO;
using NY.Common.Services.Config;
using static WELMEREL.AppContract.Commands.CenterForms.Cells.ExportCellCommand;

namespace FENSATRA.App.v2.Forms
{
    /// <summary> 资料管理器窗口 </summary>
    public partial class ProjectForm : Form,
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
        ICommandHandler<UploadToGcYunForCurrentProjectCommand>,
        ICommandHandler<UploadToGcYunForProjectsCommand>,
        ICommandHandler<DownloadGcYunRecordCommand>,
        ICommandHandler<OpenGcYunCommand>,
        IEventHandler<OpenProjectEvent>,
        IEventHandler<CloseProjectEvent>,
        IEventHandler<LeftTabChangeEvent>
    {
        /// <summary> 右键菜单 根节点编辑工程信息 </summary>
        private void InfoMenu_Root_EditProjectInfo_Click(object sender, EventArgs e)
        {
            // The form itself implements ICommandHandler<ShowProjectSettingFormCommand>, so this
            // command can be routed back into this class.
            _commandSender.Send(new ShowProjectSettingFormCommand());
        }

        /// <summary> 右键菜单 添加文件夹 </summary>
        private void InfoMenu_Root_AddFolder_Click(object sender, EventArgs e)
        {
            // On the root menu, a new folder or table goes directly under the current node. A null
            // current node is ignored silently, not reported.
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            AddFolder(node);
        }

        /// <summary> 右键菜单 添加表格 </summary>
        private void InfoMenu_Root_AddTable_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            AddTable(node);
        }

        /// <summary> 右键菜单 复制工程 </summary>
        private void InfoMenu_Root_CopyProject_Click(object sender, EventArgs e)
        {
            // The save runs before the copy command, unlike the export-project handler below,
            // which sends its command without saving the open cell.
            _saveCurrentOpenCellAction?.Invoke();
            _commandSender.Send(new CopyCurrentProjectCommand());
        }

        /// <summary> 右键菜单 导出工程 </summary>
        private void InfoMenu_Root_ExportProject_Click(object sender, EventArgs e)
        {
            // Only the path of the open project is passed as the default. There is no VIP check
            // and no save of the open cell here, unlike the Excel and PDF export handlers.
            _commandSender.Send(new WELMEREL.AppContract.Commands.MainForm.ShowExportDataCommand()
            {
                DefulatIncludeProjectPath = _currentOpenedProjectFilePath
            });
        }

        /// <summary> 右键菜单 粘贴 </summary>
        private void InfoMenu_Root_Paste_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                // Paste with no current node throws, whereas the add handlers just return.
                throw new BizException("请选择要粘贴的节点");
            }
            Paste(node);
        }

        /// <summary> 右键菜单 复制 </summary>
        private void InfoMenu_Copy_Click(object sender, EventArgs e)
        {
            var nodes = InfoTreeView.SelectedNodes.Copy();
            if (!nodes.HasLength())
            {
                return;
            }
            // A node with no parent is the root. One root anywhere in a multi-selection rejects
            // the whole copy.
            if (nodes.Any(m => m.Parent == null))
            {
                throw new BizException("根结点不允许复制");
            }

            // Runs only after the root check passes, so a rejected copy does not trigger a save.
            _saveCurrentOpenCellAction?.Invoke();

            CopyNode(nodes, cut: false);
        }

        /// <summary> 右键菜单 剪切 </summary>
        private void InfoMenu_Cut_Click(object sender, EventArgs e)
        {
            var nodes = InfoTreeView.SelectedNodes.Copy();
            if (!nodes.HasLength())
            {
                return;
            }
            if (nodes.Any(m => m.Parent == null))
            {
                throw new BizException("根结点不允许剪切");
            }

            _saveCurrentOpenCellAction?.Invoke();

            // Same path as copy; the cut flag alone tells CopyNode to treat the nodes as moved.
            CopyNode(nodes, cut: true);
        }

        /// <summary> 右键菜单 粘贴 </summary>
        private void InfoMenu_Paste_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                throw new BizException("请选择要粘贴的节点");
            }
            Paste(node);
        }

        /// <summary> 右键菜单 删除 </summary>
        private void InfoMenu_Delete_Click(object sender, EventArgs e)
        {
            var selectNodes = InfoTreeView.SelectedNodes;
            if (!selectNodes.HasLength())
            {
                throw new BizException("未选择节点");
            }
            // The selection is put into its own list because related nodes may be appended to it,
            // and the list is later replaced by the filtered result.
            List<TreeNode> deleteNodes = new List<TreeNode>();
            foreach (var node in selectNodes)
            {
                deleteNodes.Add(node);
            }

            // Deleting the root is refused with a message box and a return, not an exception, so
            // no confirmation dialog appears.
            var rootNode = deleteNodes.Find(m => m.Parent == null);
            if (rootNode != null)
            {
                MessageBox.Show("根节点不能删除！", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            var isDeleteInfo = false;
            // A node counts as related when GetRelationOrBeRelationInfos returns a non-empty list.
            // A null result makes ?.Count > 0 false, so that node counts as unrelated. Related
            // nodes get the dialog that can also delete the linked infos; otherwise a plain yes/no
            // box is shown.
            if (deleteNodes.Exists(x => _projectDataProxy.GetRelationOrBeRelationInfos(((Info)x.Tag).Id)?.Count > 0))
            {
                using (var deleteRelationInfoDialog = new DeleteWithRelationDialog($"确定要删除选中的{selectNodes.Count}个节点！", true))
                {
                    deleteRelationInfoDialog.StartPosition = FormStartPosition.CenterParent;
                    if (deleteRelationInfoDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The dialog's checkbox result decides whether linked infos are deleted
                        // too. Cancel aborts the whole delete. On the plain yes/no path,
                        // isDeleteInfo stays false.
                        isDeleteInfo = deleteRelationInfoDialog.DeleteRelatioinInfo;
                    } else
                    {
                        return;
                    }
                }
            }
            else
            {
                // The count shown is the original selection count, taken before any related nodes
                // are added.
                var result = MessageBox.Show($"确定要删除选中的{selectNodes.Count}个节点！", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            if (isDeleteInfo)
            {
                // Tree nodes are located with Nodes.Find(Id, true), which matches node names
                // across all levels. Related infos with no matching tree node are skipped.
                // Example: selecting A related to B and C, where only B is in the tree, deletes A
                // and B.
                var realTreeNodes = new List<TreeNode>();
                foreach (var node in deleteNodes)
                {
                    var ls = _projectDataProxy.GetRelationOrBeRelationInfos(((Info)node.Tag).Id) ?? new List<Info>();
                    foreach (var ls0 in ls)
                    {
                        var node0 = InfoTreeView.Nodes.Find(ls0.Id, true).FirstOrDefault();
                        if (node0 != null)
                        {
                            realTreeNodes.Add(node0);
                        }

                    }
                }

                if (realTreeNodes.Count > 0)
                {
                    foreach (var node in realTreeNodes)
                    {
                        // The Contains check keeps a node from being added twice when two selected
                        // nodes share a relation or when a related node was also selected.
                        if (!deleteNodes.Contains(node))
                        {
                            deleteNodes.Add(node);
                        }
                    }
                }
            }

            //先处理选中节点的包含与被包含关系
            deleteNodes = TreeNodeUtils.DealWithSelectedNodes(deleteNodes);

            // Siblings are renumbered only when at least one deleted node is a Table. Deleting
            // folders only leaves the existing numbering alone.
            var hasDeleteJian = deleteNodes.Exists(m => ((Info)m.Tag).InfoType == InfoType.Table);
            // Parents are collected before the progress task runs, while every node still reports
            // its parent, so renumbering targets the folders the nodes were deleted from.
            var parents = deleteNodes.FindAll(m => m.Parent != null).Mapping(m => m.Parent).ExcludeRepeat();
            ProgressTaskForm.Start("删除", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                foreach (var node in deleteNodes)
                {
                    DeleteInfoNode(node);
                    // Cancellation is checked after each node, so the current node always
                    // finishes. Nodes already deleted stay deleted, and renumbering is skipped
                    // entirely.
                    if (checkCancel())
                    {
                        return;
                    }
                }
                if (hasDeleteJian)
                {
                    foreach (var parent in parents)
                    {
                        bool needExit = false;
                        // Returning false from the callback stops ReSortInfoChildsNode. needExit
                        // then ends the loop over the remaining parents as well.
                        ReSortInfoChildsNode(parent, () =>
                        {
                            if (checkCancel())
                            {
                                needExit = true;
                                return false;
                            }
                            return true;
                        });
                        if (needExit)
                        {
                            return;
                        }
                    }
                }
            }, form =>
            {
                // The notification is sent from the completion callback, not from inside the loop.
                _commandSender.Send(new ShowNotifyCommand("删除操作完成"));
            }, null, null, _log);
        }

        /// <summary> 右键菜单 添加同级文件夹 </summary>
        private void InfoMenu_AddFolderOfSameLevel_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            // The same-level folder is created under the parent. The root has no parent, so it
            // gets a message instead.
            var parent = node.Parent;
            if (parent == null)
            {
                MessageBox.Show(this, "根节点不能添加同级文件夹！");
                return;
            }
            AddFolder(parent);
        }

        /// <summary> 右键菜单 添加子文件夹 </summary>
        private void InfoMenu_AddFolderOfChildren_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            // Adding a child folder uses the current node as the parent, the same as adding a
            // folder from the root menu.
            AddFolder(node);
        }

        /// <summary> 右键菜单 添加表格 </summary>
        private void InfoMenu_AddTable_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            AddTable(node);
        }

        /// <summary> 右键菜单 添加附件 </summary>
        private void InfoMenu_AddAttachment_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            // The dialog allows several files and uses Configs.AllowAttachmentFileFilter. An OK
            // with no file names is reported as an error rather than passing an empty array to
            // AddAttachment.
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = Configs.AllowAttachmentFileFilter;
                dlg.Multiselect = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (!dlg.FileNames.HasLength())
                    {
                        throw new BizException("请选择附件");
                    }

                    AddAttachment(node, dlg.FileNames);
                }
            }
        }

        /// <summary> 右键菜单 导入表格 </summary>
        private void InfoMenu_ImportTable_Click(object sender, EventArgs e)
        {
            // Only .xls files are offered, and this handler does not check for a current node.
            // ImportExcelCommand carries only the file name, and the user must confirm the
            // overwrite before it is sent.
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Excel文件(*.xls)|*.xls;";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string impFilePath = openFileDialog.FileName;
                    if (MessageBox.Show(this, "导入表格将覆盖当前表格，继续？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _commandSender.Send(new ImportExcelCommand()
                        {
                            FileName = impFilePath
                        });
                    }
                }
            }
        }

        /// <summary> 右键菜单 导出 Excel </summary>
        private void InfoMenu_Export_Excel_Click(object sender, EventArgs e)
        {
            // The VIP check depends on the current province. If
            // MakeSureIsVipOrThrowExceptionCommand throws, the save and export below never run.
            var proviceId = _commandSender.SendAndGetResult(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);
            _commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(proviceId));

            _saveCurrentOpenCellAction?.Invoke();
            // Name is the current node's text, or null when no node is current.
            _commandSender.Send(new ExportCellCommand()
            {
                Type = FileType.Excel,
                Name = this.InfoTreeView.CurrentNode?.Text,
            });
        }

        /// <summary> 右键菜单  导出 PDF </summary>
        private void InfoMenu_Export_PDF_Click(object sender, EventArgs e)
        {
            var proviceId = _commandSender.SendAndGetResult(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);
            _commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(proviceId));

            _saveCurrentOpenCellAction?.Invoke();
            // Same flow as the Excel export; only FileType.PDF differs.
            _commandSender.Send(new ExportCellCommand()
            {
                Type = FileType.PDF,
                Name = this.InfoTreeView.CurrentNode?.Text,
            });
        }

        /// <summary> 右键菜单 编辑 </summary>
        private void InfoMenu_EditNode_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowCurrentNodePropertyEditCommand());
        }

        /// <summary> 右键菜单 重新排序 </summary>
        private void InfoMenu_ReNumber_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            // Renumbers the children of the current node. A cancel makes the callback return false
            // so the resort stops, and the completion callback is empty, so no notification
            // follows.
            ProgressTaskForm.Start("重新编号", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                ReSortInfoChildsNode(node, () =>
                {
                    if (checkCancel())
                    {
                        return false;
                    }
                    return true;
                });
            }, form =>
            {
            }, null, null, _log);
        }

        /// <summary> 右键菜单 快捷添加 </summary>
        private void InfoMenu_FastAdd_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            // Quick add does nothing when no node is current.
            if (node != null)
            {
                FastAdd(node);
            }
        }

        // Saves the current table as a sample. Tables without MbUri go into the personal
        // templates, located by their folder path; tables with MbUri go to the template library,
        // located by that URI.
        private void InfoMenu_SaveLi_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            var info = (Info)node.Tag;

            // Only info types listed in ProjectInfoTypes.UnStatTable can be saved as a sample; all
            // others throw.
            bool cur = ProjectInfoTypes.UnStatTable.Contains(info.InfoType);
            if (!cur)
            {
                throw new BizException("该类型表格不能存为示例");
            }

            // The open cell is saved before GetInfoCellContent reads the table's content.
            _saveCurrentOpenCellAction?.Invoke();

            var content = _projectDataProxy.GetInfoCellContent(info.Id);
            if (content == null)
            {
                throw new ArgumentNullException("cellContent");
            }

            if (string.IsNullOrEmpty(info.MbUri))
            {
                var infos = _projectDataProxy.GetInfos();
                // The ancestor list is reversed and its first entry removed, which drops the
                // element GetParents returned last. The remaining names, in reversed order, form
                // the path sent to FindInfoByPathCommand.
                var ls = info.GetParents(m => infos?.Find(m2 => m2.Id == m.ParentId));
                ls.Reverse();
                ls.RemoveAt(0);
                var path = ls?.Mapping(m => m.Name);
                string infoId = null;
                if (path?.Count > 0)
                {
                    var mbInfo = _commandSender.SendAndGetResult(new FindInfoByPathCommand() { Path = path }, m => m.ReturnInfo);
                    // A match is accepted only when it is not a user-table Table. A path that
                    // resolves to a table is treated the same as no match.
                    if (mbInfo != null && mbInfo.InfoType != WELMEREL.Contract.Entities.UserTables.InfoType.Table)
                    {
                        infoId = mbInfo.Id;
                    }
                }
                if (string.IsNullOrEmpty(infoId))
                {
                    // When no source is found, code "1" copies the node with CopyNode so it can be
                    // pasted elsewhere. Escape maps to "0", which just returns.
                    var result = MessageDialog.ShowMessageAndGetResultCode(this, "未找到来源表格！您可以复制当前表格，然后在个人模板相应位置右击粘贴为示例。", new List<MessageDialog.ButtonItem>()
                    {
                        new MessageDialog.ButtonItem(){ Code = "1",Text="复制当前表格"},
                        new MessageDialog.ButtonItem(){ Code = "0",Text="取消", Key = Keys.Escape},
                    });
                    if (result == "1")
                    {
                        CopyNode(new List<TreeNode>() { node }, cut: false);
                    }
                    return;
                }
                // On success, the user template append is followed by a status text, a jump to the
                // new node and a switch of the right panel to the myInfos tab.
                _commandSender.Send(new WELMEREL.AppContract.Commands.UserTemplates.AppendUserLiCommand()
                {
                    InfoId = infoId,
                    Name = info.Name,
                    CellContent = content
                });
                _commandSender.Send(new ShowStatusTextCommand($"{info.Name}存到个人表格成功"));
                _commandSender.Send(new ShowNodeCommand() { InfoId = infoId });
                _commandSender.Send(new TurnRightTabPageCommand(TurnRightTabPageCommand.TabPageType.myInfos));
                return;
            }

            // The template library path returns a ResultType. Success and NotFound are handled;
            // any other value reaches the exception at the end.
            var result2 = _commandSender.SendAndGetResult(new WELMEREL.AppContract.Commands.TemplateManager.AppendUserLiCommand()
            {
                CellContent = content,
                MbInfoUri = info.MbUri,
                Name = info.Name
            }, m => m.ReturnResult);

            // On success, the right panel switches to mbInfos before ShowNodeByUriCommand selects
            // the saved template.
            if (result2 == WELMEREL.AppContract.Commands.TemplateManager.AppendUserLiCommand.ResultType.Success)
            {
                _commandSender.Send(new ShowStatusTextCommand($"{info.Name}存到模板库成功"));
                _commandSender.Send(new TurnRightTabPageCommand(TurnRightTabPageCommand.TabPageType.mbInfos));
                _commandSender.Send(new ShowNodeByUriCommand() { InfoUri = info.MbUri });
                return;
            }
            if (result2 == WELMEREL.AppContract.Commands.TemplateManager.AppendUserLiCommand.ResultType.NotFound)
            {
                var result = MessageDialog.ShowMessageAndGetResultCode(this, "未找到来源表格！您可以复制当前表格，然后在官方模板相应位置右击粘贴为示例。", new List<MessageDialog.ButtonItem>()
                    {
                        new MessageDialog.ButtonItem(){ Code = "1",Text="复制当前表格"},
                        new MessageDialog.ButtonItem(){ Code = "0",Text="取消", Key = Keys.Escape},
                    });
                if (result == "1")
                {
                    CopyNode(new List<TreeNode>() { node }, cut: false);
                }
                return;
            }
            // Any ResultType other than Success or NotFound ends in ArgumentOutOfRangeException.
            throw new ArgumentOutOfRangeException("result");
        }

        /// <summary> 右键菜单 编制委托 </summary>
        private void InfoMenu_BYD_Selected_Click(object sender, EventArgs e)
        {
            // Folders in the selection are dropped silently. The handler throws only when nothing
            // but folders was selected.
            var selected = InfoTreeView.SelectedNodes.FindAll(m => ((Info)m.Tag).InfoType != InfoType.Folder);
            if (selected.Count == 0)
            {
                throw new BizException("请选择表格");
            }
            BuildBYD(selected);
        }
    }
}
