/*
 * Handles the project-file commands of the project form: export, backup, search and replace over
 * the info tree, deleting and adding project files on disk, reading project tags, a table limit
 * for non-VIP users, and purging or recovering soft-deleted infos and sub-infos. Most handlers
 * read and write the opened project through _projectDataProxy and dispatch other commands through
 * _commandSender; the current-project backup, for example, sends BackupProjectCommand, which this
 * class also handles. A project file is paired with an attachment folder that has the same name
 * without extension and sits in the same directory, and delete, add and purge all derive that
 * folder the same way. Handlers either call CheckProjectOpened or test
 * _currentOpenedProjectFilePath and quietly do nothing when no project is open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Configuration;
using NY.Common.Caching;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Remoting;
using NY.Common.Utils;
using NY.Common.WinForm;
using NY.Common.WinForm.Converters;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.Helpers;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.ProjectManager;
using SearchCommand = WELMEREL.AppContract.Commands.ProjectManager.SearchCommand;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Templates;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract;
using WELMEREL.AppContract.Commands;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell;
using WELMEREL.Contract.Entities;
using WELMEREL.Contract.Entities.Projects;
using FENSATRA.App.v2.Forms.Projects;
using System.Web;
using NY.Common.WinForm.Dialogs;
using NY.Common.DataSecurity;
using Newtonsoft.Json;
using System.Security.Cryptography;
using PdfiumViewer;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    ///     项目窗体
    /// </summary>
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
        // The province id is fetched first because the VIP command is built from it, and that
        // command is sent before the dialog is created, so if it throws the dialog never opens.
        void ICommandHandler<ExportCommand>.Handle(ExportCommand command)
        {
            var currentProvinceId = _commandSender.SendAndGetResult<int, GetCurrentProvinceCommand>(new GetCurrentProvinceCommand(),
                m => m.ReturnProvinceId);
            _commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(currentProvinceId));

            // The dialog gets lambdas rather than data, so infos, sub-infos and cell contents are
            // read from the proxy only when the dialog calls them. Entries with Deleted true are
            // filtered out, and a null list from the proxy stays null through the ?. operator.
            using (var infoCellDlg = new ExportDialog(_commandSender, _eventPublisher, _logFactory
                , () => _projectDataProxy.GetInfos()?.FindAll(m => m.Deleted == false)
                , infoId => _projectDataProxy.GetInfoCellContent(infoId)
                , _cellFillInfoAction
                , infoId => _projectDataProxy.GetSubInfos(infoId)?.FindAll(m => m.Deleted == false)
                , subInfoId => _projectDataProxy.GetSubInfoCellContent(subInfoId)))
            {
                infoCellDlg.StartPosition = FormStartPosition.CenterScreen;
                infoCellDlg.ShowDialog(this);
            }
        }

        // CheckProjectOpened runs before the progress form is started. The work itself is
        // delegated to the BackupProjectCommand handler through the bus, using the current project
        // path. It reports -1 before the copy and 100 after it, and the message box appears in the
        // completion callback.
        void ICommandHandler<BackupCurrentProjectCommand>.Handle(BackupCurrentProjectCommand command)
        {
            CheckProjectOpened();

            ProgressTaskForm.Start("本地备份", canCancel: true
                , (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, null);

                    _commandSender.Send(new BackupProjectCommand
                    {
                        ProjectFilePath = _currentOpenedProjectFilePath
                    });

                    progressReport(100, null);
                }
                , form =>
                {
                    MessageBox.Show(form, "备份完成");
                }

             , null, null, _log, 500);
        }

        // The backup name is the original name plus a second-resolution timestamp before the
        // extension, so Demo.ext becomes Demo_<yyyyMMddHHmmss>.ext in the backup subfolder. Two
        // backups of the same file within one second map to the same target name. Only the project
        // file is copied, not its attachment folder.
        void ICommandHandler<BackupProjectCommand>.Handle(BackupProjectCommand command)
        {
            var nameWithoutExtensions = Path.GetFileNameWithoutExtension(command.ProjectFilePath);
            var extensions = Path.GetExtension(command.ProjectFilePath);
            var targetPath = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"工程文件\工程备份");
            var targetFilePath =
                Path.Combine(targetPath, $"{nameWithoutExtensions}_{DateTime.Now:yyyyMMddHHmmss}{extensions}");
            IOUtils.CopyFile(command.ProjectFilePath, targetFilePath, true);
        }


        void ICommandHandler<SearchCommand>.Handle(SearchCommand command)
        {
            // All four argument checks run before anything else, even when no project is open.
            // Keywords must be non-empty, at least one of title or cell must be searched, and both
            // callbacks must be set.
            if (string.IsNullOrEmpty(command.Keywords))
            {
                throw new ArgumentNullException(nameof(command.Keywords));
            }

            if (!(command.SearchOnCell || command.SearchOnTitle))
            {
                throw new ArgumentException();
            }

            if (command.ReceiveSearchedInfoCallback == null)
            {
                throw new ArgumentNullException(nameof(command.ReceiveSearchedInfoCallback));
            }

            if (command.CheckContinueFunc == null)
            {
                throw new ArgumentNullException(nameof(command.CheckContinueFunc));
            }

            // With no open project the loop is skipped, so the callback is never invoked and
            // nothing is thrown.
            if (!string.IsNullOrEmpty(_currentOpenedProjectFilePath))
            {
                // One cell object is created and disposed around the whole loop, and
                // SearchReplaceUtils.Match reuses it for every node whose cell content it loads.
                using (var cell = CellUtils.CreateCell())
                {
                    foreach (var node in FENSATRA.App.v2.Utils.TreeNodeUtils.GetAllNodes(InfoTreeView))
                    {
                        if (SearchReplaceUtils.Match(node, command.Keywords, command.SearchOnTitle,
                            command.SearchOnCell, cell,
                            infoId => _projectDataProxy.GetInfoCellContent(infoId)))
                        {
                            // Every node's Tag must be an Info, because it is cast directly.
                            command.ReceiveSearchedInfoCallback((Info)node.Tag);
                        }

                        // Continuation is checked after each node, including one that just
                        // matched. If it returns false, the search stops once the current node is
                        // done.
                        if (!command.CheckContinueFunc())
                        {
                            break;
                        }
                    }
                }
            }
        }

        // Does nothing when no project is open. The scope decides which nodes are processed, and
        // each node may get its title and/or its cell content replaced.
        void ICommandHandler<ReplaceCommand>.Handle(ReplaceCommand command)
        {
            if (!string.IsNullOrEmpty(_currentOpenedProjectFilePath))
            {
                
                IEnumerable<TreeNode> nodes;
                switch (command.Scope)
                {
                    case ReplaceCommand.ScopeType.All:
                        nodes = FENSATRA.App.v2.Utils.TreeNodeUtils.GetAllNodes(InfoTreeView);
                        break;
                    case ReplaceCommand.ScopeType.Brother:
                        // A top-level current node has no parent, so its siblings are the root
                        // nodes.
                        nodes = InfoTreeView.CurrentNode.Parent?.Nodes.Mapping(m => (TreeNode)m)
                                ?? InfoTreeView.Nodes.Mapping(m => (TreeNode)m);
                        break;
                    case ReplaceCommand.ScopeType.Children:
                        // Children uses GetChildNodes on the current node, while Selected takes
                        // the tree's multi-selection as it stands.
                        nodes = FENSATRA.App.v2.Utils.TreeNodeUtils.GetChildNodes(InfoTreeView.CurrentNode);
                        break;
                    case ReplaceCommand.ScopeType.Selected:
                        nodes = InfoTreeView.SelectedNodes;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(command.Scope));
                }

                // The current node is saved before the selection is moved to the first root node,
                // and it is restored after the loop. A false return from CheckContinueFunc leaves
                // the method at once, so that restore step is not reached.
                TreeNode currentNode = InfoTreeView.CurrentNode;
                // UI changes go through this.Invoke so they run on the form's thread, while the
                // data proxy calls run on the calling thread.
                this.Invoke(() =>
                {
                    InfoTreeView.SetCurrentNode(InfoTreeView.Nodes[0], selectIt: true);
                });
                using (var cell = CellUtils.CreateCell())
                {
                    foreach (var node in nodes)
                    {
                        var info = (Info) node.Tag;
                        // hadRplace gathers whether anything changed for this node. In the title
                        // branch it is still false, so ReplaceTitle always runs.
                        bool hadRplace = false;
                        if (command.ReplaceOnTitle)
                        {
                            hadRplace = hadRplace || SearchReplaceUtils.ReplaceTitle(node, command.Keywords,
                                            command.ExactMatch, command.ReplaceToWords,
                                            title =>
                                            {
                                                // Each replaced title is written to the proxy first,
                                                // then shown on the node through Invoke.
                                                _projectDataProxy.UpdateInfoName(info.Id, title);
                                                this.Invoke(() =>
                                                {
                                                    node.Text = title;
                                                });
                                            });
                        }

                        if (command.ReplaceOnCell)
                        {
                            // A null cell content skips cell replacement for this info. Otherwise
                            // the content is loaded into the shared cell, and the thread blocks
                            // for 100 ms before replacing.
                            var ic = _projectDataProxy.GetInfoCellContent(info.Id);
                            if (ic != null)
                            {
                                CellUtils.SetContent(cell, ic);
                                Thread.CurrentThread.Join(100);
                                // ReplaceCell sits on the left of ||, so it runs even when the
                                // title already changed. Swapping the operands would skip the cell
                                // replacement whenever the title had matched.
                                hadRplace = SearchReplaceUtils.ReplaceCell(cell, command.Keywords,
                                                command.ExactMatch, command.ReplaceToWords,
                                                infoNewCell =>
                                                {
                                                    // The changed cell content is saved back under the
                                                    // same info id.
                                                    _projectDataProxy.SaveInfoCellContent(info.Id, infoNewCell);
                                                }) || hadRplace;
                            }
                        }

                        if (hadRplace)
                        {
                            // Only infos that actually changed are reported, and unlike in search
                            // this callback is not null-checked first.
                            command.ReceiveReplacedInfoFunc(info);
                        }

                        if (!command.CheckContinueFunc())
                        {
                            return;
                        }
                    }
                }

                if (currentNode != null)
                {
                    this.Invoke(() =>
                    {
                        InfoTreeView.SetCurrentNode(currentNode, selectIt: true);
                    });
                }
            }
        }

        void ICommandHandler<DeleteProjectFileCommand>.Handle(DeleteProjectFileCommand command)
        {
            // Paths are compared case-insensitively, so differently cased spellings of the open
            // project's path still count as the open file.
            bool hadOpen = !string.IsNullOrEmpty(_currentOpenedProjectFilePath)
                          && _currentOpenedProjectFilePath.Equals(command.FileName, StringComparison.OrdinalIgnoreCase);

            // Deletes the project file and then its attachment folder (C:\P\Demo.ext pairs with
            // C:\P\Demo) recursively. Either one is skipped if it is already missing.
            XAction deleteAction = () =>
            {
                if (File.Exists(command.FileName))
                {
                    File.Delete(command.FileName);
                }

                var attachFileFolderPath = Path.Combine(Path.GetDirectoryName(command.FileName),
                    Path.GetFileNameWithoutExtension(command.FileName));
                if (Directory.Exists(attachFileFolderPath))
                {
                    Directory.Delete(attachFileFolderPath, true);
                }
            };

            // An open project is closed first, and deletion then runs in a progress form with
            // retries. A file that is not open is deleted once, directly, and any exception
            // propagates before CompletedAction.
            if (hadOpen)
            {
                CloseProjectIfExistsOpen();

                const int allowTryDeleteTimes = 30;
                ProgressTaskForm.Start("删除工程", canCancel: false, (progressReport, checkCancel, form) =>
               {
                   progressReport(-1, null);

                   // Each failure is logged and counts once, and it is retried after a 1 s wait
                   // while the count is at most 30. The 31st failure is rethrown, so there are at
                   // most 31 attempts and about 30 s of waiting.
                   int hadTryDeleteTimes = 0;
                   while (true)
                   {
                       try
                       {
                           deleteAction();
                       }
                       catch (Exception exp)
                       {
                           _log.Error(exp);
                           hadTryDeleteTimes++;
                           if (hadTryDeleteTimes <= allowTryDeleteTimes)
                           {
                               Thread.CurrentThread.Join(1000);
                               continue;
                           }
                           else
                           {
                               throw;
                           }
                       }
                       break;
                   }

                   progressReport(100, null);
               }, form =>
               {
                   // CompletedAction runs in the progress form's completion callback, after the
                   // retry loop has succeeded.
                   command.CompletedAction?.Invoke();
               }, null, null, _log, 500);
            }
            else
            {
                deleteAction();
                command.CompletedAction?.Invoke();
            }
        }

        // Copies a source project file into the user's project folder and returns the final path.
        // It picks a free name unless overriding, closes the project if it is the target, backs up
        // and removes an existing target, then copies or creates the attachment folder.
        void ICommandHandler<AddProjectFileCommand>.Handle(AddProjectFileCommand command)
        {
            string projectFileFolder = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"工程文件");

            string projectFileNameWithoutExtensions = command.ProjectFileNameWithoutExtensions;
            // Free-name search: if Name exists, try Name(1), then Name(2) and so on up to
            // Name(100). Once Name(100) also exists, repeatTime reaches 101 and Name(<new GUID>)
            // is tried each time until one is free.
            if (!command.RepeatOverride)
            {
                int repeatTime = 0;
                while (true)
                {
                    if (File.Exists(IOUtils.PathCombine(projectFileFolder,
                        $"{projectFileNameWithoutExtensions}{Configs.ProjectFileExtensions}")))
                    {
                        repeatTime++;
                        if (repeatTime > 100)
                        {
                            projectFileNameWithoutExtensions =
                                $"{command.ProjectFileNameWithoutExtensions}({Guid.NewGuid()})";
                        }
                        else
                        {
                            projectFileNameWithoutExtensions = $"{command.ProjectFileNameWithoutExtensions}({repeatTime})";
                        }
                        continue;
                    }

                    break;
                }
            }

            var projectFilePath = IOUtils.PathCombine(projectFileFolder,
                $"{projectFileNameWithoutExtensions}{Configs.ProjectFileExtensions}");
            var projectAttachFileFolder = IOUtils.PathCombine(Path.GetDirectoryName(projectFilePath),
                Path.GetFileNameWithoutExtension(projectFilePath));

            // If the target path is the open project, the project is closed before its file is
            // backed up and replaced.
            if (!string.IsNullOrEmpty(_currentOpenedProjectFilePath)
                && _currentOpenedProjectFilePath.Equals(projectFilePath, StringComparison.OrdinalIgnoreCase))
            {
                CloseProjectIfExistsOpen();
            }

            // Without RepeatOverride the loop above has already chosen a name with no file, so
            // this branch handles overriding an existing project.
            if (File.Exists(projectFilePath))
            {
                // 备份文件       

                _commandSender.Send(new BackupProjectCommand()
                {
                    ProjectFilePath = projectFilePath
                });

                // 删除本地文件
                XAction deleteAction = () =>
                {
                    if (File.Exists(projectFilePath))
                    {
                        File.Delete(projectFilePath);
                    }

                    if (Directory.Exists(projectAttachFileFolder))
                    {
                        Directory.Delete(projectAttachFileFolder, true);
                    }
                };

                // Same retry rule as in delete: up to 31 attempts with 1 s waits, and the last
                // failure is rethrown. Here it runs on the calling thread with no progress form.
                const int allowTryDeleteTimes = 30;
                int hadTryDeleteTimes = 0;
                while (true)
                {
                    try
                    {
                        deleteAction();
                    }
                    catch (Exception exp)
                    {
                        _log.Error(exp);
                        hadTryDeleteTimes++;
                        if (hadTryDeleteTimes <= allowTryDeleteTimes)
                        {
                            Thread.CurrentThread.Join(1000);
                            continue;
                        }
                        else
                        {
                            throw;
                        }
                    }
                    break;
                }
            }

            IOUtils.CopyFile(command.SourceFilePath, projectFilePath, true);

            // When no usable source attachment folder is given, an empty one is created, so every
            // added project ends up with an attachment folder.
            if (!string.IsNullOrEmpty(command.SourceAttachFileFolder) &&
                Directory.Exists(command.SourceAttachFileFolder))
            {
                IOUtils.CopyDirectory(command.SourceAttachFileFolder, projectAttachFileFolder);
            }
            else
            {
                Directory.CreateDirectory(projectAttachFileFolder);

            }

            command.ReturnResult=new AddProjectFileCommand.Result
            {
                AddedProjectFileName = projectFilePath
            };
        }

        void ICommandHandler<GetProjectInfoCommand>.Handle(GetProjectInfoCommand command)
        {
            // Throws through CheckProjectOpened when no project is open. The two names are read
            // from the project's tag values under the keys shown.
            CheckProjectOpened();

            command.ReturnProjectName = _projectDataProxy.GetTagValue("a100");
            command.ReturnUnitProjectName = _projectDataProxy.GetTagValue("a101");
        }

        void ICommandHandler<CheckTableAmountExceedCommand>.Handle(CheckTableAmountExceedCommand command)
        {
            CheckProjectOpened();

            var currentProvinceId = _commandSender.SendAndGetResult<int, GetCurrentProvinceCommand>(new GetCurrentProvinceCommand(),
                 m => m.ReturnProvinceId);
            bool hadVipPermission = _commandSender.SendAndGetResult<bool, CheckHasVipPermissionCommand>(
                new CheckHasVipPermissionCommand(currentProvinceId),
                m => m.ReturnHasPermission
            );

            // Only users without VIP permission are limited. The count covers every info the proxy
            // returns except relation tables, deleted ones included, and a null list yields a null
            // count, which never compares greater.
            if (!hadVipPermission)
            {
                var rootInfos = _projectDataProxy.GetInfos()?
                    .FindAll(m => m.InfoType != InfoType.RelationTable)?.Count;
                // With a limit of N, N tables pass and N + 1 throws NotVipPermissionException.
                if (rootInfos > Configs.NotVipCreateTableAmount)
                {
                    throw new NotVipPermissionException($"该工程新建表格已超过{Configs.NotVipCreateTableAmount}张限制,开通VIP可任意新建。");
                }
            }
        }

        void ICommandHandler<ClearDeletedInfoCommand>.Handle(ClearDeletedInfoCommand command)
        {
            // Permanently removes one info. For each of its file-type sub-infos it first deletes
            // the attached file, then it deletes every sub-info record of any type, and finally
            // the info record itself.
            Action<string> clearAction = infoId =>
             {
                 var childSubInfos = _projectDataProxy.GetSubInfos(infoId);
                 if (childSubInfos?.Count > 0)
                 {
                     foreach (var subInfo in childSubInfos)
                     {
                         if (subInfo.SubInfoType == SubInfoType.File)
                         {
                             if (!string.IsNullOrEmpty(subInfo.FilePath))
                             {
                                 // The file lies under the attachment folder. For project
                                 // C:\P\Demo.ext and FilePath a\b.pdf, the path is
                                 // C:\P\Demo\a\b.pdf.
                                 var subInfoFilePath = IOUtils.PathCombine(
                                     Path.GetDirectoryName(_currentOpenedProjectFilePath),
                                     Path.GetFileNameWithoutExtension(_currentOpenedProjectFilePath),
                                     subInfo.FilePath);
                                 if (File.Exists(subInfoFilePath))
                                 {
                                     try
                                     {
                                         File.Delete(subInfoFilePath);
                                     }
                                     catch (Exception)
                                     {
                                         // If the file cannot be deleted, its path is recorded
                                         // through RecordTempFileOrFolderCommand and the sub-info
                                         // record is still removed.
                                         _commandSender.Send(new RecordTempFileOrFolderCommand
                                         {
                                             Type = RecordTempFileOrFolderCommand.InfoType.File
                                             , Path = subInfoFilePath
                                         });
                                     }
                                 }
                             }
                         }
                         _projectDataProxy.DeleteSubInfo(subInfo.Id);
                     }
                 }

                 _projectDataProxy.DeleteInfo(infoId);
             };

            string idWillDelete = command.InfoId;
            // DeleteChildInfos is given clearAction before the info itself is cleared, so the
            // info's own record is deleted last.
            DeleteChildInfos(idWillDelete, clearAction);
            clearAction(idWillDelete);
        }

        void ICommandHandler<ClearDeletedSubInfoCommand>.Handle(ClearDeletedSubInfoCommand command)
        {
            // An unknown sub-info id returns quietly. Otherwise its attached file is removed the
            // same way as in the info purge, with the same fallback when the delete fails.
            var subInfo = _projectDataProxy.GetSubInfo(command.SubInfoId);
            if (subInfo == null)
            {
                return;
            }

            if (subInfo.SubInfoType == SubInfoType.File)
            {
                if (!string.IsNullOrEmpty(subInfo.FilePath))
                {
                    var subInfoFilePath = IOUtils.PathCombine(
                        Path.GetDirectoryName(_currentOpenedProjectFilePath),
                        Path.GetFileNameWithoutExtension(_currentOpenedProjectFilePath),
                        subInfo.FilePath);
                    if (File.Exists(subInfoFilePath))
                    {
                        try
                        {
                            File.Delete(subInfoFilePath);
                        }
                        catch
                        {
                            _commandSender.Send(new RecordTempFileOrFolderCommand
                            {
                                Type = RecordTempFileOrFolderCommand.InfoType.File
                                ,
                                Path = subInfoFilePath
                            });
                        }
                    }
                }
            }

            _projectDataProxy.DeleteSubInfo(subInfo.Id);
        }

        void ICommandHandler<RecoverDeletedInfoCommand>.Handle(RecoverDeletedInfoCommand command)
        {
            // Recovery only sets the Deleted flag back to false, and _hadRecover is set after both
            // info and sub-info recovery.
            _projectDataProxy.UpdateInfoDeleteStatus(command.InfoId, false);
            _hadRecover = true;
        }

        void ICommandHandler<RecoverDeletedSubInfoCommand>.Handle(RecoverDeletedSubInfoCommand command)
        {
            _projectDataProxy.UpdateSubInfoDeleteStatus(command.SubInfoId, false);
            _hadRecover = true;
        }

        void ICommandHandler<GetDeletedInfosAndSubInfosCommand>.Handle(GetDeletedInfosAndSubInfosCommand command)
        {
            // With no open project the method returns without setting either result, so both keep
            // their prior values.
            if (string.IsNullOrEmpty(_currentOpenedProjectFilePath))
            {
                return;
            }

            command.ReturnDeletedInfos = _projectDataProxy.GetInfos()?.FindAll(m => m.Deleted == true);
            // The parameterless GetSubInfos is filtered to deleted entries, and a null list from
            // the proxy gives a null result.
            command.ReturnDeletedSubInfos = _projectDataProxy.GetSubInfos()?.FindAll(m => m.Deleted == true);
        }
    }
}
