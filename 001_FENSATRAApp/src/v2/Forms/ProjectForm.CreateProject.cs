/*
 * Handles two commands that turn a settings dialog into a new project file on disk. One starts
 * from a blank database embedded as a resource; the other starts from a copy of the currently open
 * project. Both dialogs prefill tag values, require a project name and a unit project name, and
 * reject a unit name whose file already exists in the user data folder's project directory. A
 * progress task builds a temporary database under the template path, writes the root node and
 * category A tag values into it, copies it to the final path, creates a folder of the same name
 * beside it, and records the temporary file. On completion the forms close, the new file is
 * loaded, and the command's CreatedAction receives the new path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AxCELL50Lib;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.TagValues;
using WELMEREL.Contract.Entities.Projects;
using WELMEREL.Contract.Entities.Tags;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;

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
        // Callback signature that receives a cell together with one info node's type, name, sort
        // number, FbfxId and parent id.
        public delegate void CellFillProjectInfo(AxCell cell, InfoType infoType, string infoName, int infoSortNo, string infoFbfxId, string infoParentId);

        public delegate void Replace(string keywords);

        // Callback signature returning the Info items matched by keywords; the two flags choose
        // whether titles and cell content are searched.
        public delegate List<Info> Search(string keywords, bool searchOnTitle, bool searchOnCell);

        // Creates a project from the embedded blank template, using values entered in the settings
        // dialog.
        void ICommandHandler<ShowCreateProjectFormCommand>.Handle(ShowCreateProjectFormCommand command)
        {
            // The dialog is built and shown inside this.Invoke, so it runs on the form's thread
            // even when the command is sent from elsewhere.
            this.Invoke(() =>
            {
                // The first lambda supplies the initial value for each tag id. The second lambda
                // runs when the user confirms and gets the dialog plus the entered tag values.
                var form = new ProjectSettingDialog(_commandSender, _eventPublisher, _logFactory, "新建工程"
                    , tagId =>
                    {
                        // a100 (project name) and a101 (unit project name) get placeholder text,
                        // so the user must type real names.
                        if (tagId == "a100")
                            return "XX工程";
                        if (tagId == "a101")
                            return "XX单位工程";
                        // Other tags take the user's stored value. Splitting on both '\r' and '\n'
                        // with RemoveEmptyEntries keeps only the first non-empty line, so "A\r\nB"
                        // prefills "A". A missing value or an empty split gives null.
                        return _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(new GetUserTagValueCommand { TagId1 = tagId }, m => m.ReturnValue)?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                            .FirstOrDefault();
                    }
                    , (f1, tagValues) =>
                    {
                        // On any failed check below, the method returns without closing f1, so the
                        // user can correct the input and confirm again.
                        string projectName = tagValues.GetValue("a100");
                        if (string.IsNullOrEmpty(projectName))
                        {
                            MessageBox.Show(f1, @"请填写工程名称！");
                            return;
                        }
                        string unitProjectName = tagValues.GetValue("a101");
                        // The unit project name becomes the file name, so '/' and '\' are removed.
                        // For example, "A/B" becomes "AB".
                        if (!string.IsNullOrEmpty(unitProjectName))
                        {
                            unitProjectName = unitProjectName.Replace("/", string.Empty).Replace("\\", string.Empty);
                        }
                        // This check runs after stripping, so a name made only of slashes, such as
                        // "//", becomes empty and is rejected.
                        if (string.IsNullOrEmpty(unitProjectName))
                        {
                            MessageBox.Show(f1, @"请填写单位工程名称！");
                            return;
                        }
                        // Target path is UserUnityDataFolder\工程文件\<unit
                        // name><ProjectFileExtensions>. Any existing file with that name stops the
                        // creation.
                        var projectFileName = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件", $"{unitProjectName}{Configs.ProjectFileExtensions}");
                        if (File.Exists(projectFileName))
                        {
                            MessageBox.Show(f1, $@"工程文件名“{unitProjectName}{Configs.ProjectFileExtensions}”已存在,请更换单位工程名称");
                            return;
                        }
                        ProgressTaskForm.Start("正在新建工程", false
                            , (progressReport, checkCancel, f) =>
                            {
                                progressReport(-1, null);
                                // A fresh GUID names the temporary database, so repeated or
                                // overlapping creations never share a working file.
                                string newDbPath = System.IO.Path.Combine(ComputerUtils.GetTemplatePath(), $"{Guid.NewGuid().ToString()}.nytmp");
                                progressReport(-1, "复制工程文件...");
                                // The blank template bytes are written to the temporary file. All
                                // setup is done there before anything reaches the final path.
                                File.WriteAllBytes(newDbPath, Properties.Resources.db_blank_Project);//复制模板文件
                                progressReport(-1, "添加工程节点...");
                                // The single root node has no parent, type WholeProject and sort
                                // number 1. It is named after the unit project name, not the a100
                                // project name.
                                _commandSender.Send(new AddInfoCommand
                                {
                                    DbPath = newDbPath,
                                    Id = Guid.NewGuid().ToString(),
                                    ParentId = null,
                                    Name = $"{unitProjectName}",
                                    InfoType = InfoType.WholeProject,
                                    FbfxId = null,
                                    CellContent = null,
                                    SortNo = 1,
                                    MbUri = null
                                });

                                progressReport(-1, "添加工程设置...");
                                if (tagValues == null)
                                    tagValues = new Dictionary<string, string>();
                                // Only category A tags are considered. A tag the dialog did not
                                // return is filled with the user's stored value, which here is the
                                // whole string, not just its first line. Values from the dialog
                                // are never overwritten.
                                var tagInfos = _commandSender.SendAndGetResult<List<TagInfo>, GetTagInfosCommand>(
                                    new GetTagInfosCommand(), m => m.ReturnList).FindAll(m => m.Category == TagCategory.A);
                                foreach (var tag in tagInfos)
                                {
                                    if (!tagValues.ContainsKey(tag.Id))
                                    {
                                        tagValues.Add(tag.Id, _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(new GetUserTagValueCommand { TagId1 = tag.Id }, m => m.ReturnValue));
                                    }

                                }
                                // The merged dictionary is written into the temporary database in
                                // one command.
                                _commandSender.Send(new SetTagValuesCommand
                                {
                                    DbPath = newDbPath,
                                    TagIdAndValues = tagValues
                                });

                                progressReport(-1, "清除临时文件...");

                                // Overwrite is true, but the File.Exists check earlier means this
                                // normally writes a new file.
                                IOUtils.CopyFile(newDbPath, projectFileName, true);

                                // A folder is created beside the file, named after it without the
                                // extension. For example, ...\工程文件\Foo<ext> gets ...\工程文件\Foo.
                                var projectDir = Path.Combine(Path.GetDirectoryName(projectFileName),
                                  $"{Path.GetFileNameWithoutExtension(projectFileName)}");
                                if (!Directory.Exists(projectDir))
                                {
                                    Directory.CreateDirectory(projectDir);
                                }
                                // The temporary file is not deleted here. It is recorded through
                                // RecordTempFileOrFolderCommand instead.
                                _commandSender.Send(new RecordTempFileOrFolderCommand
                                {
                                    Type = RecordTempFileOrFolderCommand.InfoType.File,
                                    Path = newDbPath
                                });

                                progressReport(100, null);
                            }, (f) =>
                            {
                                // The completion callback closes the progress form and then the
                                // settings dialog. Only after that does it load the new file.
                                // CreatedAction runs in LoadProject's callback, so callers see the
                                // project already open.
                                f.Close();
                                f1.Close();
                                LoadProject(projectFileName, () =>
                                {
                                    command.CreatedAction?.Invoke(projectFileName);
                                });
                            }, null, null, _log, 500);
                    }
                    , "工程概况");

                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(this);
            });
        }

        // Copies the currently open project under a new unit name. Unlike the create handler, this
        // one shows its dialog directly rather than through Invoke.
        void ICommandHandler<CopyCurrentProjectCommand>.Handle(CopyCurrentProjectCommand command)
        {
            var form = new ProjectSettingDialog(_commandSender, _eventPublisher, _logFactory, "复制工程"
                , tagId =>
                {
                    if (tagId == "a100")
                        return "新工程名称XXX";
                    if (tagId == "a101")
                        return "新单位工程名称XXX";
                    // Non-name tags are prefilled from the open project's own values, again
                    // keeping only the first non-empty line.
                    return _projectDataProxy.GetTagValue(tagId)?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                        .FirstOrDefault();
                }
                , (f2, tagValues) =>
                {
                    // Validation matches the create handler: both names are required, slashes are
                    // stripped from the unit name, and an existing file name is rejected while the
                    // dialog stays open.
                    string projectName = tagValues.GetValue("a100");
                    if (string.IsNullOrEmpty(projectName))
                    {
                        MessageBox.Show(f2, @"请填写工程名称！");
                        return;
                    }
                    string unitProjectName = tagValues.GetValue("a101");
                    if (!string.IsNullOrEmpty(unitProjectName))
                    {
                        unitProjectName = unitProjectName.Replace("/", string.Empty).Replace("\\", string.Empty);
                    }
                    if (string.IsNullOrEmpty(unitProjectName))
                    {
                        MessageBox.Show(f2, @"请填写单位工程名称！");
                        return;
                    }
                    var projectFileName = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件", $"{unitProjectName}{Configs.ProjectFileExtensions}");
                    if (File.Exists(projectFileName))
                    {
                        MessageBox.Show(f2, $@"工程文件名“{unitProjectName}{Configs.ProjectFileExtensions}”已存在,请更换单位工程名称");
                        return;
                    }
                    ProgressTaskForm.Start("正在复制工程",false
                        , (progressReport, checkCancel, f) =>
                        {
                            progressReport(-1, null);
                            string newDbPath = System.IO.Path.Combine(ComputerUtils.GetTemplatePath(), $"{Guid.NewGuid().ToString()}.nytmp");
                            progressReport(-1, "复制工程文件...");
                            // The source is the open project's file on disk, so the copy holds
                            // whatever that file contains at this moment.
                            IOUtils.CopyFile(_currentOpenedProjectFilePath, newDbPath, true);
                            progressReport(-1, "更新工程节点...");
                            // The root id is read from the Info stored in the first tree node's
                            // Tag. This relies on the tree showing the open project with its root
                            // at index 0.
                            var rootInfoId = ((Info)InfoTreeView.Nodes[0].Tag).Id;
                            // The existing root is renamed in the copy, not added. Its other nodes
                            // are kept, while FbfxId is cleared and the type is forced to
                            // WholeProject.
                            _commandSender.Send(new UpdateInfoPropertyCommand
                            {
                                DbPath = newDbPath,
                                Id = rootInfoId,
                                Name = $"{unitProjectName}",
                                FbfxId = null,
                                InfoType = InfoType.WholeProject
                            });

                            progressReport(-1, "添加工程设置...");
                            if (tagValues == null)
                                tagValues = new Dictionary<string, string>();
                            var tagInfos = _commandSender.SendAndGetResult<List<TagInfo>, GetTagInfosCommand>(
                                new GetTagInfosCommand(), m => m.ReturnList).FindAll(m => m.Category == TagCategory.A);
                            foreach (var tag in tagInfos)
                            {
                                if (!tagValues.ContainsKey(tag.Id))
                                {
                                    // Tags the dialog did not return fall back to the user-level
                                    // stored value, not the source project's value.
                                    tagValues.Add(tag.Id, _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(new GetUserTagValueCommand { TagId1 = tag.Id }, m => m.ReturnValue));
                                }

                            }
                            _commandSender.Send(new SetTagValuesCommand
                            {
                                DbPath = newDbPath,
                                TagIdAndValues = tagValues
                            });

                            progressReport(-1, "清除临时文件...");

                            // From here on, the steps match the create handler: copy to the final
                            // path, create the folder of the same name, and record the temporary
                            // file.
                            IOUtils.CopyFile(newDbPath, projectFileName, true);

                            var projectDir = Path.Combine(Path.GetDirectoryName(projectFileName),
                              $"{Path.GetFileNameWithoutExtension(projectFileName)}");
                            if (!Directory.Exists(projectDir))
                            {
                                Directory.CreateDirectory(projectDir);
                            }
                            _commandSender.Send(new RecordTempFileOrFolderCommand
                            {
                                Type = RecordTempFileOrFolderCommand.InfoType.File,
                                Path = newDbPath
                            });

                            progressReport(100, null);
                        }, (f) =>
                         {
                             f.Close();
                             f2.Close();
                             // After the copy loads, a tips dialog asks whether to refresh all
                             // tables, and its ReBuildRandom choice is passed to the refresh.
                             LoadProject(projectFileName, () => {
                                 ProjectRefreshTipsDialog dlg = new ProjectRefreshTipsDialog("复制工程成功！",true);
                                 dlg.StartPosition = FormStartPosition.CenterParent;
                                 if (dlg.ShowDialog() == DialogResult.OK)
                                 {
                                     // When the user agrees, CreatedAction is deferred to the
                                     // refresh's FinishAction, so it fires only after the tables
                                     // are rebuilt.
                                     _commandSender.Send(new RefreshAllTableCommand()
                                     {
                                         ReBuildRandom = dlg.ReBuildRandom,
                                         FinishAction = () =>
                                         {
                                             command.CreatedAction?.Invoke(projectFileName);
                                         }
                                     });
                                 }
                                 else
                                 {
                                     // Declining skips the refresh and reports the new path at
                                     // once.
                                     command.CreatedAction?.Invoke(projectFileName);
                                 }
                             });
                         }, null, null, _log, 500);
                });

            // This dialog is centred on its parent, while the create dialog is centred on the
            // screen.
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
        }
    }
}
