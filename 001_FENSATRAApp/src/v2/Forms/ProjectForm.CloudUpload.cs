/*
 * Handles the cloud upload, cloud download and cloud-open commands, the project open/close and
 * left-tab events, table sharing and the batch plan dialog for the project form. Command handlers
 * may run off the UI thread, so dialogs and control changes go through Invoke, while long work
 * runs inside ProgressTaskForm or DoubleProgressTaskForm lambdas that receive a progress callback
 * and a checkCancel function. Shared state includes _currentOpenedProjectFilePath, which the
 * upload, tab-change and reload paths read, and the _formClose, _formIsShow and _hadRecover flags.
 * Downloads confirm an overwrite first, then fetch a package into a temp file, import it and load
 * the project.
 */
using NY.Cell;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Utils;
using FENSATRA.SecurityCode;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Controls;
using NY.Common.WinForm.Entities;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.Forms.Messages;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DratebexApi;
using WELMEREL.AppContract.Commands.DratebexApi.GcYun;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Commands.ProjectManager;
using ExportCommand = WELMEREL.AppContract.Commands.ProjectManager.ExportCommand;
using CommandInfo = NY.Common.Models.CommandInfo;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell;
using WELMEREL.Contract.Entities.Projects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Net;
using System.Windows.Forms;
using NY.Common.WinForm.Forms.Dsp;

namespace FENSATRA.App.v2.Forms
{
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
        #region ICommandHandler

        // Uploads the currently open project. The path is copied to a local once, so the progress
        // lambda always uses the project that was open when the command arrived. With nothing
        // open, only a message is shown.
        void ICommandHandler<UploadToGcYunForCurrentProjectCommand>.Handle(UploadToGcYunForCurrentProjectCommand command)
        {
            var projectFileName = _currentOpenedProjectFilePath;
            if (string.IsNullOrEmpty(projectFileName))
            {
                this.Invoke(() => { MessageBox.Show(this, "当前还未打开任何工程"); });
                return;
            }
            ProgressTaskForm.Start($"上传工程“{Path.GetFileNameWithoutExtension(projectFileName)}”", true,
                (progressReport, checkCancel, form) =>
                {
                    // A cancel requested before the work starts skips the upload, and the
                    // completion callback still decides what is shown.
                    if (checkCancel())
                    {
                        return;
                    }
                    // Reports -1 before the blocking upload and 100 after it, with no step in
                    // between. checkCancel is handed on so UploadToGcYun can react to cancellation
                    // itself.
                    progressReport(-1, null);
                    UploadToGcYun(projectFileName, checkCancel);
                    progressReport(100, null);
                },
                form =>
                {
                    MessageBox.Show(form, "上传成功");
                    command.CompleteCallback?.Invoke();
                }, null, null, _log);
        }

        void ICommandHandler<UploadToGcYunForProjectsCommand>.Handle(UploadToGcYunForProjectsCommand command)
        {
            // The selection dialog is shown on the UI thread, and its result is returned through
            // Invoke. Closing it with anything but OK yields null.
            var projectFileNames = this.Invoke(() =>
            {
                using (var form = new FENSATRA.App.v2.Forms.Projects.GcYunSelectProjectForm(_commandSender, _eventPublisher, _logFactory))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        return form.GetSelectedProjectFileNames();
                    }
                    return null;
                }
            });
            // Both a cancelled dialog and an empty selection end here, without opening a progress
            // form.
            if (projectFileNames == null || projectFileNames.Count == 0)
            {
                return;
            }
            DoubleProgressTaskForm.Start("上传工程", true,
                (progressReport, checkCancel, form) =>
                {
                    // The outer bar tracks projects and the inner bar tracks the current upload.
                    // count is raised before each upload, so with 3 projects the first upload
                    // shows GetPercentage(1, 3) for the whole batch.
                    var projectCount = projectFileNames.Count;
                    var count = 0;
                    foreach (var projectFileName in projectFileNames)
                    {
                        // The title is set through form.Invoke because this lambda is not
                        // guaranteed to run on the form's thread.
                        form.Invoke(() => { form.Text = $"上传工程“{Path.GetFileNameWithoutExtension(projectFileName)}”"; });
                        // Cancellation is checked once per project, so a cancel stops before the
                        // next project. Projects already uploaded stay uploaded.
                        if (checkCancel())
                        {
                            return;
                        }
                        count++;
                        progressReport(-1, NumberUtils.GetPercentage(count, projectCount), null);
                        UploadToGcYun(projectFileName, checkCancel);
                        progressReport(100, NumberUtils.GetPercentage(count, projectCount), null);
                    }
                    // Sets both bars to full after the loop, which is only reached when no cancel
                    // occurred.
                    progressReport(100, 100, null);
                },
                form =>
                {
                    MessageBox.Show(form, "上传成功");
                    command.CompleteCallback?.Invoke();
                }, null, null, _log);
        }

        void ICommandHandler<DownloadGcYunRecordCommand>.Handle(DownloadGcYunRecordCommand command)
        {
            // Builds the local path the downloaded project is expected to occupy: the user data
            // folder, a project subfolder, and the project name plus the project extension.
            // LoadProject opens this same path after the import.
            var willBeProjectFileName = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件", $"{command.ProjectName}{Configs.ProjectFileExtensions}");
            // Asks for confirmation only when a project with that name already exists. Choosing
            // Cancel returns before any network request is made.
            if (!this.Invoke(() =>
            {
                if (File.Exists(willBeProjectFileName))
                {
                    if (MessageBox.Show(this, "下载将覆盖本地同名工程，是否继续？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                return true;
            }))
            {
                return;
            }
            ProgressTaskForm.Start($"下载工程“{command.ProjectName}”", true,
                (progressReport, checkCancel, form) =>
                {
                    progressReport(-1, "获取下载信息");
                    // Asks the API for download information on the cloud record id. Its
                    // DownloadUrl is the source of the package.
                    var result = _commandSender.SendAndGetResult<GetDownloadInfoCommand.DownloadResult, GetDownloadInfoCommand>(new GetDownloadInfoCommand() { ProjectRecordId = command.YunProjectRecordId },
                        m => m.ReturnResult);
                    progressReport(-1, "下载数据包");
                    // A GUID in the temp file name keeps parallel or repeated downloads from
                    // colliding. The path is recorded through RecordTempFileOrFolderCommand before
                    // the download begins, so it is registered even if the download throws.
                    var tempFileName = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), $"ny_gcyun_dl_{Guid.NewGuid()}{Configs.PackageFileExtensions}");
                    _commandSender.Send(new RecordTempFileOrFolderCommand() { Type = RecordTempFileOrFolderCommand.InfoType.File, Path = tempFileName });
                    using (var client = new WebClient())
                    {
                        // WebClient.DownloadFile is synchronous and blocks this worker lambda
                        // until the whole package is on disk.
                        client.DownloadFile(result.DownloadUrl, tempFileName);
                    }
                    // ProjectRepeatOverride is true because the user already agreed to overwrite a
                    // same-named project above. Only the requested project name is imported from
                    // the package.
                    _commandSender.Send(new ImportCommand()
                    {
                        ProjectNames = new List<string>() { command.ProjectName },
                        ProjectRepeatOverride = true,
                        InputPakcageFileName = tempFileName,
                    });
                    LoadProject(willBeProjectFileName, null);
                    progressReport(100, null);
                },
                form =>
                {
                    MessageBox.Show(form, "下载成功");
                    command.CompleteCallback?.Invoke();
                }, null, null, _log);
        }

        void ICommandHandler<OpenGcYunCommand>.Handle(OpenGcYunCommand command)
        {
            // The API command has the same name as the handled command, so it is fully qualified.
            // It returns a server CommandInfo, or null.
            var commandInfo = _commandSender.SendAndGetResult<CommandInfo, WELMEREL.AppContract.Commands.DratebexApi.Actions.OpenGcYunCommand>(
               new WELMEREL.AppContract.Commands.DratebexApi.Actions.OpenGcYunCommand(), m => m.ReturnCommandInfo);
            // With a non-null result, the code and parameter are forwarded for execution. A null
            // result does nothing.
            if (commandInfo != null)
            {
                _commandSender.Send(new ExecuteServerCommandInfoCommand()
                {
                    CommandCode = commandInfo.CommandCode,
                    CommandParameter = commandInfo.CommandParameter
                });
            }
        }

        #endregion

        #region IEventHandler

        // Enables the seven tree and plan toolbar items on the UI thread. It then records the
        // opened path as the account's nearest open project.
        void IEventHandler<OpenProjectEvent>.Handle(OpenProjectEvent @event)
        {
            this.Invoke(() =>
            {
                ToolMoveDown.Enabled = true;
                ToolMoveUp.Enabled = true;
                this.ToolMoveLeft.Enabled = true;
                this.ToolMoveRight.Enabled = true;
                this.ToolExpand.Enabled = true;
                this.ToolCollapse.Enabled = true;
                this.Tool_Plan.Enabled = true;
            });

            _commandSender.Send(new AppendCurrentAccountHistoryCommand()
            {
                NearestOpenProject = @event.ProjectFilePath
            });
        }

        void IEventHandler<CloseProjectEvent>.Handle(CloseProjectEvent @event)
        {
            // While the form is closing, the UI update is skipped so Invoke is not called on a
            // form being torn down.
            if (_formClose)
            {
                return;
            }

            // Disables the same seven toolbar items that the open event enables.
            this.Invoke(() =>
            {
                ToolMoveDown.Enabled = false;
                ToolMoveUp.Enabled = false;
                this.ToolMoveLeft.Enabled = false;
                this.ToolMoveRight.Enabled = false;
                this.ToolExpand.Enabled = false;
                this.ToolCollapse.Enabled = false;
                this.Tool_Plan.Enabled = false;
            });
        }

        void IEventHandler<LeftTabChangeEvent>.Handle(LeftTabChangeEvent @event)
        {
            // _formIsShow becomes true only when the tree page is the visible page. Any other page
            // sets it to false.
            _formIsShow = @event.VisiblePage == LeftTabChangeEvent.Page.Tree;
            if (_formIsShow == true)
            {
                if (!string.IsNullOrEmpty(_currentOpenedProjectFilePath))
                {
                    // When tables were restored while the tree was hidden, the open project is
                    // reloaded as soon as the tree becomes visible again. This handler does not
                    // reset _hadRecover.
                    if (_hadRecover)
                    {
                        this.Invoke(() => { MessageBox.Show(this, "工程表格有还原，需重新加载工程。"); });
                        // The path is copied before closing, because closing the project works
                        // from the same field.
                        var projectFilePath = _currentOpenedProjectFilePath;
                        CloseProjectIfExistsOpen();
                        LoadProject(projectFilePath, null);
                    }
                }
            }
        }
        #endregion
        #region InfoMenu

        // Opens the table upload dialog only for a leaf node whose Info has an MbUri and whose
        // type is in UnStatTable. Other nodes are ignored silently.
        private void InfoMenu_ShareTable_Click(object sender, EventArgs e)
        {
            var node = this.InfoTreeView.CurrentNode;
            var info = (Info)node.Tag;
            if (!string.IsNullOrEmpty(info.MbUri) && ProjectInfoTypes.UnStatTable.Contains(info.InfoType) && node.Nodes.Count == 0)
            {
                // The cell content comes from an optional delegate, so it is null when no delegate
                // is set.
                var cellContent = this._getCurrentOpendCellContent?.Invoke();
                using (var form = new FENSATRA.App.v2.Forms.Common.TableUploadForm(_commandSender, _eventPublisher, _logFactory,
                cellContent, info.Name, info.MbUri, info.Id))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowDialog(this);
                }
            }
        }

        #endregion

        #region ToolMenu

        private void Tool_Plan_Click(object sender, EventArgs e)
        {
            // The click sends a command instead of opening the dialog directly, so it goes through
            // the same handler as any other sender.
            _commandSender.Send(new CurrentProjectBatchPlanCommand());
        }

        #endregion
        #region ToolMenu                

        // Shows BuildingForm with three delegates: one reads all infos, one checks whether an info
        // is already related, and one copies parts of an info.
        void ICommandHandler<CurrentProjectBatchPlanCommand>.Handle(CurrentProjectBatchPlanCommand command)
        {
            this.Invoke(() =>
            {
                using (var form = new FENSATRA.App.v2.Forms.Projects.BuildingForm(_commandSender, _eventPublisher, _logFactory,
                   () => _projectDataProxy.GetInfos(),
                   infoId => _projectDataProxy.CheckHadBeRelation(infoId),
                   (infoId1, partNames, random, delete, checkCancel, action) =>
                   {
                       // Saves the open cell first, so the copy reads its latest content.
                       _saveCurrentOpenCellAction?.Invoke();
                       // Maps each related info id to its relation's DateDiffer. Relations whose
                       // info no longer exists are skipped, and for duplicate ids the first
                       // relation wins.
                       var sourceRelationInfoIdAndDateDiffer = new Dictionary<string, int?>();
                       var relations = _projectDataProxy.GetRelations(infoId1);
                       foreach (var relation in relations)
                       {
                           var influencedInfo = _projectDataProxy.GetInfo(relation.RelationInfoId);
                           if (influencedInfo != null)
                           {
                               if (!sourceRelationInfoIdAndDateDiffer.ContainsKey(influencedInfo.Id))
                               {
                                   sourceRelationInfoIdAndDateDiffer.Add(influencedInfo.Id, relation.DateDiffer);
                               }
                           }
                       }
                       // Runs a single CopyPartTask for the chosen info and parts. random, delete
                       // and checkCancel are passed through unchanged from BuildingForm.
                       CopyParts(new List<CopyPartTask>()
                       {
                            new CopyPartTask()
                            {
                                SourceInfoId = infoId1,
                                PartNames = partNames,
                                SourceRelationInfoIdAndDateDiffer =sourceRelationInfoIdAndDateDiffer
                            }
                       }, random, delete, checkCancel,
                       (newInfoId) =>
                       {
                           // Finds the created node by id at any depth, scrolls it into view on
                           // the UI thread, and then runs BuildingForm's follow-up action.
                           var createNode = InfoTreeView.Nodes.Find(newInfoId, true).FirstOrDefault();
                           this.Invoke(() =>
                           {
                               createNode.EnsureVisible();
                           });
                           action?.Invoke();
                       }, null);
                   }))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(this);
                }
            });
        }
        #endregion

        // Disposes the designer components only on an explicit dispose, and always calls the base
        // Form dispose afterwards.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }



}
