using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Formula;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm :
           System.Windows.Forms.Form,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.OpenProjectCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CloseProjectCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.GetCurrentOpenProjectFilePathCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.TurnToInfoNodeCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.InfoEnsureVisibleCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ReloadProjectListCommand>,  //广播命令
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowCurrentNodePropertyEditCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.GetProjectInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowProjectAllSettingFormCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowProjectSettingFormCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowCreateProjectFormCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.RefreshAllTableCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ShowProjectManagerCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.AddTableCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CreateRelationCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CurrentProjectBatchPlanCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BuildBydForSelectedNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BuildOrinigalRecordForSelectedNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CollectionAllCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CollectionSelectedNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.UpdateCapationForCurrentXiangNodeCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.PrintCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ExportCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BackupCurrentProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.BackupProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.SearchCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ReplaceCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CopyCurrentProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.DeleteProjectFileCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.AddProjectFileCommand>,

           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ClearDeletedInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ClearDeletedSubInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.RecoverDeletedInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.RecoverDeletedSubInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.GetDeletedInfosAndSubInfosCommand>,

           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.CheckTableAmountExceedCommand>,

           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.UploadToGcYunForCurrentProjectCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.UploadToGcYunForProjectsCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.DownloadGcYunRecordCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.OpenGcYunCommand>,

           IEventHandler<OpenProjectEvent>,
           IEventHandler<CloseProjectEvent>,
           ICommandHandler<UpdateInfoContentCommand>,
           ICommandHandler<ShowSubInfoCommand>,
           ICommandHandler<WELMEREL.AppContract.Commands.MainManager.AddOrUpdateSubInfoCommand>,
           IEventHandler<WELMEREL.AppContract.Events.MainManager.LeftTabChangeEvent>  //监听左边的选项页签的改变事件
    {
        #region 工程的打开、关闭与列表

        void ICommandHandler<OpenProjectCommand>.Handle(OpenProjectCommand command)
        {
            LoadProject(command.ProjectFilePath, null);
        }

        // The tree is built under a progress form; openCompletedAction runs after OpenProject.
        // The project already open is not loaded again.
        private void LoadProject(string projectFilePath, XAction openCompletedAction)
        {
            // Paths are compared ignoring case, so the same file reached with different casing is
            // not loaded twice. Two null paths also compare equal, so a null path while nothing is
            // open only runs openCompletedAction.
            if (string.Equals(_currentOpenedProjectFilePath, projectFilePath, StringComparison.OrdinalIgnoreCase))
            {
                openCompletedAction?.Invoke();
                return;
            }

            // The previous project is closed before the data proxy is switched to the new file.
            CloseProjectIfExistsOpen();
            _projectDataProxy.SetDb(projectFilePath);

            ProgressTaskForm.Start(string.Format("加载工程“{0}”", Path.GetFileNameWithoutExtension(projectFilePath)), false,
                (progressReport, checkCancel, form) =>
                {
                    // -1 is passed as the percentage because the number of tables is not known
                    // yet.
                    progressReport(-1, "加载目录树");
                    // Deleted tables are left out of the tree. The callback reports progress as,
                    // for example, "40/200" at 20%.
                    BindTreeView(_projectDataProxy.GetInfos().FindAll(m => !m.Deleted), (total, amount) =>
                    {
                        progressReport(NumberUtils.GetPercentage(amount, total), $"{amount}/{total}");
                        return true;
                    });
                    // This runs inside the progress work after the tree is bound, so
                    // openCompletedAction only runs once the tree holds the new project.
                    OpenProject(projectFilePath, openCompletedAction);
                }, null, null, null, _log, 500);
        }

        void ICommandHandler<CloseProjectCommand>.Handle(CloseProjectCommand command)
        {
            CloseProjectIfExistsOpen();
        }

        void ICommandHandler<GetCurrentOpenProjectFilePathCommand>.Handle(GetCurrentOpenProjectFilePathCommand command)
        {
            command.ReturnFilePath = _currentOpenedProjectFilePath;
        }

        // Recently opened projects that still exist, then the create and cloud entries. The
        // selection handler is detached while the list is rebuilt, so nothing is opened here.
        void ICommandHandler<ReloadProjectListCommand>.Handle(ReloadProjectListCommand command)
        {
            // Missing app data gives an empty recent list rather than a failure.
            var projects = GetAppData()?.NearestOpenProjects ?? new List<string>();
            this.Invoke(() =>
            {
                ProjectsComboBox.SelectedIndexChanged -= ProjectsComboBox_SelectedIndexChanged;
                ProjectsComboBox.Items.Clear();
                // Recent entries whose file no longer exists are dropped from the list, not from
                // the app data.
                projects.FindAll(File.Exists).ForEach(m => ComboBoxItem.AppendProject(m, ProjectsComboBox));
                if (!string.IsNullOrEmpty(_currentOpenedProjectFilePath))
                {
                    // The open project is listed even when it is not in the recent list.
                    ComboBoxItem.AppendProject(_currentOpenedProjectFilePath, ProjectsComboBox);
                }
                ProjectsComboBox.Items.Add(new ComboBoxCreateItem());
                ProjectsComboBox.Items.Add(new ComboboxGcYunItem());
                // With nothing open, the empty string is passed, so no project entry is meant to
                // be selected.
                ComboBoxItem.SetSelected(_currentOpenedProjectFilePath ?? string.Empty, ProjectsComboBox);
                // This is reattached only after the selection is set, so rebuilding the list never
                // opens a project.
                ProjectsComboBox.SelectedIndexChanged += ProjectsComboBox_SelectedIndexChanged;
            });
        }

        void ICommandHandler<ShowProjectManagerCommand>.Handle(ShowProjectManagerCommand command)
        {
            this.Invoke(() =>
            {
                using (var dialog = new ManagerDialog(_commandSender, _eventPublisher, _logFactory,
                    (form, projectFilePath) =>
                    {
                        // The manager dialog is closed before loading starts, so the progress form
                        // is not stacked over it.
                        form.Close();
                        // OpenProjectAction gets the path only after the load completes, or at
                        // once when that project is already open.
                        LoadProject(projectFilePath, () => command.OpenProjectAction?.Invoke(projectFilePath));
                    },
                    form =>
                    {
                        form.Close();
                        // The caller's OpenProjectAction is handed on, so creating a project
                        // reports back through the same callback.
                        _commandSender.Send(new ShowCreateProjectFormCommand() { CreatedAction = command.OpenProjectAction });
                    },
                    command.DeleteEnabled))
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    dialog.ShowDialog(this);
                }
            });
        }

        #endregion

        #region 节点定位与属性

        // Selects the node without raising TreeNodeChanged, then opens it with the named sub-info.
        void ICommandHandler<TurnToInfoNodeCommand>.Handle(TurnToInfoNodeCommand command)
        {
            this.Invoke(() =>
            {
                var nodes = InfoTreeView.Nodes.Find(command.InfoId ?? string.Empty, true);
                // An id with no matching node in the tree is ignored.
                if (nodes.Length == 0)
                {
                    return;
                }
                // EnsureVisible comes before selection so that a collapsed node is scrolled into
                // view when it becomes current.
                nodes[0].EnsureVisible();
                InfoTreeView.SetCurrentNode(nodes[0]);
                ShowInfoNodeContent(nodes[0], command.OpenSubInfoName);
            });
        }

        void ICommandHandler<InfoEnsureVisibleCommand>.Handle(InfoEnsureVisibleCommand command)
        {
            this.Invoke(() => InfoTreeView.CurrentNode?.EnsureVisible());
        }

        // The root node has no properties to edit. The template editor's dialog is used; its types
        // carry the same names in lower case, and a kind it lacks (a table) keeps its own.
        void ICommandHandler<ShowCurrentNodePropertyEditCommand>.Handle(ShowCurrentNodePropertyEditCommand command)
        {
            this.Invoke(() =>
            {
                var node = InfoTreeView.CurrentNode;
                var info = node?.Tag as Info;
                // This also returns when nothing is selected or the node's Tag is not an Info.
                if (string.IsNullOrEmpty(info?.ParentId))
                {
                    return;
                }
                // The type is mapped by name, ignoring case. When no name matches, editType keeps
                // the enum's default value and known stays false.
                var known = Enum.TryParse(info.InfoType.ToString(), true, out WELMEREL.Contract.Entities.TemplateEditors.InfoType editType);
                using (var dialog = new TemplateEditors.EditNodeDialog(_commandSender, _eventPublisher, _logFactory, info.Name, info.FbfxId, editType, null))
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The dialog's type is taken only when the original type mapped and the
                        // returned type maps back. Otherwise the stored type is kept, so an
                        // unmapped kind is never overwritten by the default value.
                        var infoType = known && Enum.TryParse(dialog.ReturnInfoType.ToString(), true, out InfoType newType) ? newType : info.InfoType;
                        _projectDataProxy.UpdateInfo(info.Id, dialog.ReturnName, dialog.ReturnFbfxId, infoType);
                        node.Text = info.Name;
                        SetInfoNodeImage(node);
                    }
                }
            });
        }

        #endregion

        #region 工程概况与刷新表格

        void ICommandHandler<ShowProjectSettingFormCommand>.Handle(ShowProjectSettingFormCommand command)
        {
            ShowProjectSettingDialog(false);
        }

        // After saving, the user may refresh every table with the new settings.
        void ICommandHandler<ShowProjectAllSettingFormCommand>.Handle(ShowProjectAllSettingFormCommand command)
        {
            ShowProjectSettingDialog(true);
        }

        private void ShowProjectSettingDialog(bool askRefreshAllTable)
        {
            // This check runs on the calling thread, before any dialog is shown.
            CheckProjectOpened();
            this.Invoke(() =>
            {
                using (var form = new ProjectSettingDialog(_commandSender, _eventPublisher, _logFactory, "工程概况"
                    , tagId => _projectDataProxy.GetTagValue(tagId)
                    , (f, tagValues) =>
                    {
                        // The values are saved before the dialog closes, so they are stored even
                        // when the refresh prompt is declined.
                        _projectDataProxy.SaveTagValues(tagValues);
                        f.Close();
                        if (!askRefreshAllTable)
                        {
                            return;
                        }
                        using (var dlg = new ProjectRefreshTipsDialog("工程概况已保存！", true))
                        {
                            dlg.StartPosition = FormStartPosition.CenterParent;
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                // The refresh is sent only on OK, and it carries the prompt's
                                // choice about redrawing random values.
                                _commandSender.Send(new RefreshAllTableCommand() { ReBuildRandom = dlg.ReBuildRandom });
                            }
                        }
                    }))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.ShowDialog(this);
                }
            });
        }

        // Every table is filled again with the project settings and its own info; random values are
        // drawn again only when asked. The open cell is closed first so its edits are saved.
        void ICommandHandler<RefreshAllTableCommand>.Handle(RefreshAllTableCommand command)
        {
            CheckProjectOpened();
            _commandSender.Send(new CloseCellCommand());
            // The settings are read once here, so every table in the run uses the same random
            // ranges and digit counts.
            var appSetting = GetAppSetting();
            // Folders hold no table and deleted tables are not refreshed.
            var infos = _projectDataProxy.GetInfos().FindAll(m => !m.Deleted && m.InfoType != InfoType.Folder);

            ProgressTaskForm.Start("刷新全部表格", true, (progressReport, checkCancel, form) =>
            {
                // One hidden cell is reused for every table and disposed after the last one or on
                // cancel.
                using (var cell = CellUtils.CreateCell(null))
                {
                    // Cancel is checked before each table. Tables already saved stay refreshed and
                    // the rest keep their old content.
                    for (var i = 0; i < infos.Count && !checkCancel(); i++)
                    {
                        var info = infos[i];
                        // The count is 1-based and reported before the table is worked on: the 3rd
                        // of 10 shows "3/10" and 30%.
                        progressReport(NumberUtils.GetPercentage(i + 1, infos.Count), $"{i + 1}/{infos.Count}");
                        var content = _projectDataProxy.GetInfoCellContent(info.Id);
                        // A table with no stored content is skipped but still counted in the
                        // progress.
                        if (content == null)
                        {
                            continue;
                        }
                        CellUtils.SetContent(cell, content);
                        _cellFillProjectDefaultSettingAction(cell, true);
                        _cellFillInfoAction(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                        if (command.ReBuildRandom)
                        {
                            // Random.Next excludes its upper bound, hence the +1. With a start of
                            // 80 and an end of 95, values run from 80 to 95 inclusive.
                            _commandSender.Send(new FillRandomCommand(cell, RandomFillingRangeType.AllTable,
                                () => RandomUtils.CreateRandom().Next(appSetting.RandomPassPercentStart, appSetting.RandomPassPercentEnd + 1),
                                appSetting.RandomDecimalDigits,
                                appSetting.RandomLess2DecimalDigits,
                                appSetting.PassRateDecimalDigits,
                                appSetting.JianCheckRecordFormat,
                                appSetting.RandomPassPercentStart > 0));
                            // This update only follows a random fill. Without ReBuildRandom the
                            // table keeps its stored values.
                            _commandSender.Send(new UpdatePZHGLCommand(cell));
                        }
                        // Every table with content is saved, whether or not random values were
                        // redrawn.
                        _projectDataProxy.SaveInfoCellContent(info.Id, CellUtils.GetContent(cell));
                    }
                }
            }, form => command.FinishAction?.Invoke(), null, null, _log, 500);
        }

        #endregion

        #region 右键菜单：汇总、报验、原始记录、附表

        // This returns an empty list when nothing is selected. match receives each candidate
        // node's Tag as an Info.
        private List<TreeNode> GetMenuNodes(bool childs, XFunc<bool, Info> match)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return new List<TreeNode>();
            }
            // When childs is true, the nodes come from GetChilds on the current node. Otherwise
            // they are its siblings, the node itself included, or the top-level nodes when it has
            // no parent.
            var nodes = childs ? node.GetChilds(m => m.Nodes.Mapping(obj => (TreeNode)obj)) : (node.Parent?.Nodes ?? InfoTreeView.Nodes).Mapping(obj => (TreeNode)obj);
            return nodes.FindAll(m => match((Info)m.Tag));
        }

        private void InfoMenu_Collection_Selected_Click(object sender, EventArgs e) => _commandSender.Send(new CollectionSelectedNodeCommand());

        // Only stat-table types are summarised. Other siblings are passed over.
        private void InfoMenu_Collection_SameLevel_Click(object sender, EventArgs e) => Collection(GetMenuNodes(false, m => ProjectInfoTypes.StatTable.Contains(m.InfoType)));

        private void InfoMenu_Collection_Childs_Click(object sender, EventArgs e) => Collection(GetMenuNodes(true, m => ProjectInfoTypes.StatTable.Contains(m.InfoType)));

        private void InfoMenu_Collection_All_Click(object sender, EventArgs e) => _commandSender.Send(new CollectionAllCommand());

        // Folders are skipped because they carry no inspection sheet.
        private void InfoMenu_BYD_SameLevel_Click(object sender, EventArgs e) => BuildBYD(GetMenuNodes(false, m => m.InfoType != InfoType.Folder));

        private void InfoMenu_BYD_Childs_Click(object sender, EventArgs e) => BuildBYD(GetMenuNodes(true, m => m.InfoType != InfoType.Folder));

        private void InfoMenu_OriginalReocrd_Selected_Click(object sender, EventArgs e) => _commandSender.Send(new BuildOrinigalRecordForSelectedNodeCommand());

        private void InfoMenu_OriginalReocrd_SameLevel_Click(object sender, EventArgs e) => BuildOriginalRecord(GetMenuNodes(false, m => m.InfoType == InfoType.Jian), true);

        private void InfoMenu_OriginalReocrd_Childs_Click(object sender, EventArgs e) => BuildOriginalRecord(GetMenuNodes(true, m => m.InfoType == InfoType.Jian), false);

        private void InfoMenu_OriginalReocrd_All_Click(object sender, EventArgs e)
        {
            // An empty tree gives an empty list, so nothing is built.
            var root = InfoTreeView.Nodes.Count > 0 ? InfoTreeView.Nodes[0] : null;
            BuildOriginalRecord(root?.GetChilds(m => m.Nodes.Mapping(obj => (TreeNode)obj)).FindAll(m => ((Info)m.Tag).InfoType == InfoType.Jian) ?? new List<TreeNode>(), false);
        }

        private void SubInfoTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
        {
            // A null node, as when the selection is cleared, shows nothing.
            if (node != null)
            {
                ShowSubInfoNodeContent(node);
            }
        }

        // Only the deleted flag is set, so the sub-info can be recovered later.
        private void SubInfoMenu_Delete_Click(object sender, EventArgs e)
        {
            var node = SubInfoTreeView.CurrentNode;
            // This ignores a missing selection or a node whose Tag is not a SubInfo.
            if (!(node?.Tag is SubInfo subInfo))
            {
                return;
            }
            if (MessageBox.Show(this, $"确定要删除“{node.Text}”吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
            {
                return;
            }
            // If the sub-info is the one on show, its cell is closed first so the open sheet does
            // not outlive the deleted entry.
            if (node == _currentOpendNode)
            {
                _commandSender.Send(new CloseCellCommand());
            }
            // The flag is stored before the node leaves the tree.
            _projectDataProxy.UpdateSubInfoDeleteStatus(subInfo.Id, true);
            node.Remove();
        }

        #endregion

        #region 粘贴之后

        void ICommandHandler<UpdateInfoContentCommand>.Handle(UpdateInfoContentCommand command)
        {
            _projectDataProxy.SaveInfoCellContent(command.InfoId, command.Cell);
        }

        // A sub-info of the given type is overwritten, or added when the table has none.
        void ICommandHandler<WELMEREL.AppContract.Commands.MainManager.AddOrUpdateSubInfoCommand>.Handle(WELMEREL.AppContract.Commands.MainManager.AddOrUpdateSubInfoCommand command)
        {
            _projectDataProxy.AddOrUpdateSubInfo(command.InfoId, command.SubInfoType, command.Content);
            // True is set only after the save returns. An exception from the proxy leaves
            // ReturnStatus unset.
            command.ReturnStatus = true;
        }

        // After a paste the cached sub-info and relation lists are dropped; they are read again
        // from the project file when next asked.
        private void ClearSharedInfoIdsInMemory()
        {
            _projectDataProxy.ClearSubInfosAndRelations();
        }

        // The project file is stamped as changed now.
        private void HadChanged()
        {
            // This needs an open project. A null path makes File.SetLastWriteTime throw
            // ArgumentNullException.
            File.SetLastWriteTime(_currentOpenedProjectFilePath, DateTime.Now);
        }

        // The cell shown in the centre is closed (and saved), so the next open reads the stored content.
        private void DisposeVirtualCellControl()
        {
            _commandSender.Send(new CloseCellCommand());
        }

        // Every table is filled again with the project settings; random values only when asked.
        private void RebuildTableContent(bool reBuildRandom)
        {
            _commandSender.Send(new RefreshAllTableCommand() { ReBuildRandom = reBuildRandom });
        }

        // The project overview page (the root's home page); leaving it does not close the project.
        private void ShowProjectPreview()
        {
            // With an empty tree no page is shown.
            var root = InfoTreeView.Nodes.Count > 0 ? (Info)InfoTreeView.Nodes[0].Tag : null;
            if (root != null)
            {
                // The project info is requested only after the home page has been shown.
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () => _commandSender.Send(new GetProjectInfoCommand() { InfoId = root.Id, InfoName = root.Name })
                });
            }
        }

        // The node is expanded so its new children show; an open node is shown again.
        private void OpenInfoNode(string infoId)
        {
            this.Invoke(() =>
            {
                var nodes = InfoTreeView.Nodes.Find(infoId ?? string.Empty, true);
                if (nodes.Length == 0)
                {
                    return;
                }
                // Expanding does not change the selection.
                nodes[0].Expand();
                // Only the node currently open is shown again. Other nodes just expand.
                if (nodes[0] == _currentOpendNode)
                {
                    ShowInfoNodeContent(nodes[0]);
                }
            });
        }

        #endregion

        #region 子表

        void ICommandHandler<ShowSubInfoCommand>.Handle(ShowSubInfoCommand command)
        {
            this.Invoke(() =>
            {
                // Only top-level sub-info nodes are searched, and the first with a matching SortNo
                // wins. No match leaves the selection as it was.
                foreach (TreeNode node in SubInfoTreeView.Nodes)
                {
                    if (node.Tag is SubInfo subInfo && subInfo.SortNo == command.SortNo)
                    {
                        SubInfoTreeView.SetCurrentNode(node);
                        ShowSubInfoNodeContent(node);
                        return;
                    }
                }
            });
        }

        // The sub-infos are listed, then loadedAction runs with true.
        private void LoadSubInfos(string infoId, XAction<bool> loadedAction, string openSubInfoName = null)
        {
            // loadedAction may be null. It always receives true once the list is loaded.
            LoadSubInfos(infoId, openSubInfoName);
            loadedAction?.Invoke(true);
        }

        #endregion

        #region 表格字体

        // Empty names keep the font. The sheet keeps both names (string vars TableFont and
        // UserFont), so they go with its content; the control draws with the user font, else the
        // table font.
        private void UpdateCellFont(AxCELL50Lib.AxCell cell, string tableFont, string userFont)
        {
            if (!string.IsNullOrEmpty(tableFont)) cell.DefineStringVar("TableFont", tableFont);
            if (!string.IsNullOrEmpty(userFont)) cell.DefineStringVar("UserFont", userFont);
            var name = !string.IsNullOrEmpty(userFont) ? userFont : tableFont;
            if (!string.IsNullOrEmpty(name))
            {
                // Only the family changes. The cell's current font size is kept.
                cell.Font = new System.Drawing.Font(name, cell.Font.Size);
            }
        }

        #endregion

        #region 报验与汇总的工作

        // Dates first (InfoApplyDates), then the inspection sheet of every node; cancelling stops
        // between nodes.
        private XAction<XAction<int, string>, XFunc<bool>, Form> MakeBydWork(SelectInfoForBYDDialog.ResultModel result, DateTime? byDate, List<TreeNode> nodes)
        {
            return (progressReport, checkCancel, form) =>
            {
                using (var cell = CellUtils.CreateCell(null))
                {
                    // With no date data, this step is skipped. These dates are written before the
                    // cancel check and cannot be cancelled part way.
                    foreach (var kv in result.DateData?.InfoApplyDates ?? new Dictionary<string, DateTime?>())
                    {
                        // A table whose date is null keeps its stored date.
                        if (kv.Value == null) continue;
                        CellUtils.SetContent(cell, _projectDataProxy.GetInfoCellContent(kv.Key));
                        _commandSender.Send(new FillBaoYanDateTimeCommand { Cell = cell, DateTime = kv.Value.Value });
                        _projectDataProxy.SaveInfoCellContent(kv.Key, CellUtils.GetContent(cell));
                    }
                    // The date chosen in the dialog wins over byDate. Without either, only the
                    // inspection sheet is written.
                    var applyDate = result.DateData?.ApplyDate ?? byDate;
                    for (var i = 0; i < nodes.Count && !checkCancel(); i++)
                    {
                        var info = (Info)nodes[i].Tag;
                        progressReport(NumberUtils.GetPercentage(i + 1, nodes.Count), $"{i + 1}/{nodes.Count}");
                        // The inspection sheet is written for every node reached, with or without
                        // an apply date.
                        _projectDataProxy.AddOrUpdateBYD(info.Id, result.CellContent);
                        // The open table is filled in the shown cell, which is saved when it closes.
                        if (applyDate != null && nodes[i] == _currentOpendNode)
                        {
                            _commandSender.Send(new FillBaoYanDateTime2Command { Cell = _commandSender.SendAndGetResult<AxCELL50Lib.AxCell, AccessCellCommand>(new AccessCellCommand(), m => m.ReturnCell), DateTime = applyDate.Value });
                        }
                        else if (applyDate != null)
                        {
                            // Other tables are loaded into the shared hidden cell, filled and
                            // saved one at a time.
                            CellUtils.SetContent(cell, _projectDataProxy.GetInfoCellContent(info.Id));
                            _commandSender.Send(new FillBaoYanDateTime2Command { Cell = cell, DateTime = applyDate.Value });
                            _projectDataProxy.SaveInfoCellContent(info.Id, CellUtils.GetContent(cell));
                        }
                    }
                }
            };
        }

        // On this form's thread: the dialog (bydForm) is closed, the last node opens on its
        // inspection sheet, then finishAction.
        private XAction<Form> MakeBydWorkComplete(string bydInfoPartName, string bydInfoFbfxName, string bydOriginalTableName, List<TreeNode> nodes, Form bydForm, XAction finishAction)
        {
            return form => this.Invoke(() =>
            {
                // The dialog is closed before the node is opened, so the result is shown with the
                // dialog gone.
                bydForm.Close();
                // nodes must hold at least one node. An empty list makes this index -1 and throws.
                _commandSender.Send(new TurnToInfoNodeCommand { InfoId = ((Info)nodes[nodes.Count - 1].Tag).Id, OpenSubInfoName = "报验单" });
                MessageBox.Show(this, $"{bydInfoFbfxName}{bydInfoPartName}：操作完成，报验了{nodes.Count}份。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                finishAction?.Invoke();
            });
        }

        // Xiang tables total their Jian children; Bu and Zi tables their Xiang and Zi children. A table
        // the command refuses (BizException) is left as it was.
        private XAction<XAction<int, string>, XFunc<bool>, Form> GatherSummaryWork(List<TreeNode> nodes)
        {
            return (progressReport, checkCancel, form) =>
            {
                using (var cell = CellUtils.CreateCell(null))
                {
                    for (var i = 0; i < nodes.Count && !checkCancel(); i++)
                    {
                        var node = nodes[i];
                        var info = (Info)node.Tag;
                        // The children are gathered before the cell is filled. The command's
                        // callbacks read this list, not the tree.
                        var childs = node.GetChilds(m => m.Nodes.Mapping<TreeNode>(n => (TreeNode)n));
                        progressReport(NumberUtils.GetPercentage(i + 1, nodes.Count), $"{i + 1}/{nodes.Count}");
                        // The stored content is loaded before the try, so a refused table is
                        // simply not saved back.
                        CellUtils.SetContent(cell, _projectDataProxy.GetInfoCellContent(info.Id));
                        try
                        {
                            if (info.InfoType == InfoType.Xiang)
                            {
                                _commandSender.Send(new XiangCollectionCommand
                                {
                                    Cell = cell,
                                    GetFbfxNameFunc = () => _fbfxDataProxy.Get(info.FbfxId)?.Name,
                                    GetFbfxBuZiNameFunc = () => _fbfxDataProxy.Get(info.FbfxId)?.FenBuName,
                                    GetFbfxNumberFunc = () => _fbfxDataProxy.Get(info.FbfxId)?.Number,
                                    GetJianListFunc = () => childs.Mapping(m => (Info)m.Tag).FindAll(m => m.InfoType == InfoType.Jian)
                                        .Mapping<Info, XiangCollectionCommand.JianItemModel>(m => new JianItemModel(m, _fbfxDataProxy, _projectDataProxy))
                                });
                            }
                            else
                            {
                                _commandSender.Send(new BuZiCollectionCommand
                                {
                                    Cell = cell,
                                    GetXiangAmountFunc = () => childs.FindAll(m => ((Info)m.Tag).InfoType == InfoType.Xiang).Count,
                                    GetZiAmountFunc = () => childs.FindAll(m => ((Info)m.Tag).InfoType == InfoType.Zi).Count,
                                    GetXiangListFunc = () => childs.FindAll(m => ((Info)m.Tag).InfoType == InfoType.Xiang)
                                        .Mapping<TreeNode, BuZiCollectionCommand.XiangItemModel>(m => new XiangItemModel(m, _fbfxDataProxy, _projectDataProxy)),
                                    GetZiListFunc = () => childs.FindAll(m => ((Info)m.Tag).InfoType == InfoType.Zi)
                                        .Mapping<TreeNode, BuZiCollectionCommand.ZiItemModel>(m => new ZiItemModel(m, _fbfxDataProxy, _projectDataProxy))
                                });
                            }
                        }
                        catch (BizException)
                        {
                            // Only BizException is skipped. Any other exception ends the whole
                            // run.
                            continue;
                        }
                        // Project defaults are applied after the summary, just before saving.
                        _cellFillProjectDefaultSettingAction(cell, true);
                        _projectDataProxy.SaveInfoCellContent(info.Id, CellUtils.GetContent(cell));
                    }
                }
            };
        }

        private XAction<Form> GatherSummaryWorkComplete(List<TreeNode> nodes)
        {
            return form => this.Invoke(() =>
            {
                // As with the inspection run, nodes must not be empty, and the last one is opened.
                _commandSender.Send(new TurnToInfoNodeCommand { InfoId = ((Info)nodes[nodes.Count - 1].Tag).Id });
                MessageBox.Show(this, $"操作完成，汇总了{nodes.Count}份。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            });
        }

        #endregion

        #region 报验单的自动数量

        // The amount continues from the previous QianZhuangJian table (in cell): its capacity
        // amount. Not finished when that table states none.
        private (bool, double) AutomaticAmount(Info info, CellHost cell)
        {
            // The amount is read from the given cell's "检验批容量[]" variable.
            var amounts = WELMEREL.Cell.Utils.CommonUtils.AnayleCapacityAmountAndUnit(CellUtils.GetCellStringByCellVar(cell.Cell, "检验批容量[]"));
            // Amounts under every unit are added together: 3 and 2.5 under two units give (true,
            // 5.5). Nothing parsed gives (false, 0).
            return amounts.Count == 0 ? (false, 0) : (true, amounts.Values.Sum(m => m.Item1));
        }

        #endregion

        #region 工程数据：目标查找、标签与统计

        private partial class ProjectDataProxy
        {
            // The project tag as an item; null when the project has no value for it.
            public TagValue GetInfoItem(string tagId)
            {
                var value = GetTagValue(tagId);
                // Only null means no value. An empty string still produces an item with empty
                // content.
                return value == null ? null : new TagValue { TagId = tagId, Content = value };
            }

            // The tags of the user, read when asked.
            public CellTagsInfo InitializeCurrentCellTagsInfo() => new CellTagsInfo(_commandSender);

            public class CellTagsInfo
            {
                private readonly ICommandSender _commandSender;

                public CellTagsInfo(ICommandSender commandSender)
                {
                    _commandSender = commandSender;
                }

                /// <summary>
                /// The first non-empty line is returned. The split is on the CR and LF characters
                /// with empty entries removed, so "A\r\nB" gives "A". A null reply gives null.
                /// </summary>
                public string GetTagFirstValue(string tagId) => _commandSender.SendAndGetResult<string, WELMEREL.AppContract.Commands.DataProxy.TagData.GetUserTagValueCommand>(
                    new WELMEREL.AppContract.Commands.DataProxy.TagData.GetUserTagValueCommand { TagId1 = tagId }, m => m.ReturnValue)?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            }

            // The Xiang table numbered docBh (its SortNo) in the first of the project files that
            // has one; without files, in this project. Item1 is the file, Item3 the table.
            public Tuple<string, int, Info> GetTargetByDocBh(int docBh, string[] projectFilePaths = null)
            {
                // A null list searches only this project. An empty array searches nothing and
                // returns null.
                foreach (var path in projectFilePaths ?? new[] { _projectDbPath })
                {
                    // This project's file is read from the loaded list. Other files are queried by
                    // path.
                    var infos = path == _projectDbPath ? GetInfos() : _commandSender.SendAndGetResult<List<Info>, WELMEREL.Contract.Commands.Projects.Queries.QueryInfosCommand>(new WELMEREL.Contract.Commands.Projects.Queries.QueryInfosCommand { DbPath = path }, m => m.ReturnList);
                    var info = infos?.Find(m => !m.Deleted && m.InfoType == InfoType.Xiang && m.SortNo == docBh);
                    if (info != null)
                    {
                        // The found table is stamped with the file it came from before it is
                        // returned.
                        info.ProjectFilePath = path;
                        return Tuple.Create(path, docBh, info);
                    }
                }
                // Null means no file has a live Xiang table with that SortNo.
                return null;
            }

            // The code a Jian cell carries is the id of the table it was copied from, in this project.
            public Tuple<string, string, Info> GetTargetByCode(string code)
            {
                // Deleted tables are never matched, and the result always points at this project's
                // file.
                var info = GetInfos().Find(m => m.Id == code && !m.Deleted);
                return info == null ? null : Tuple.Create(_projectDbPath, code, info);
            }

            // The first relation of the table; the related cell has the same inner id.
            public InfoCellRelation GetInfoRelation(string infoId, string innerId)
            {
                // Only the first relation is used. A table with none gives null.
                var relation = GetRelations(infoId)?.FirstOrDefault();
                return relation == null ? null : new InfoCellRelation { InfoId2 = relation.RelationInfoId, InnerId2 = innerId };
            }

            public class InfoCellRelation
            {
                public string InfoId2 { get; set; }
                public string InnerId2 { get; set; }
            }

            // The cell the table was last filled from, kept as project tag "AutoComplete:<id>".
            public AutoCompleteCell GetAutoCompleteCell(string infoId)
            {
                // The tag key is the prefix plus the id, as in "AutoComplete:abc". An empty value
                // is treated like a missing one.
                var value = GetTagValue("AutoComplete:" + infoId);
                return string.IsNullOrEmpty(value) ? null : new AutoCompleteCell { ComplCellInfo = value };
            }

            public class AutoCompleteCell
            {
                public string ComplCellInfo { get; set; }
            }

            // The stat item: the table's sub-infos in order, one per stat line.
            public StatInfo GetStatInfo(string infoId, string itemGuid)
            {
                // Deleted sub-infos are left out. A null list gives null, while an empty one gives
                // a StatInfo with no SortNos.
                var subInfos = GetSubInfos(infoId)?.FindAll(m => !m.Deleted);
                return subInfos == null ? null : new StatInfo { ItemGuid = itemGuid, SortNos = subInfos.OrderBy(m => m.SortNo).Select(m => m.SortNo).ToList() };
            }

            // The children of a table; LinkedFromContent is each child's stored sheet.
            public List<Info> GetInfos(string parentId)
            {
                // Only direct, undeleted children are returned. A null parentId matches tables
                // with no parent.
                var infos = GetInfos().FindAll(m => m.ParentId == parentId && !m.Deleted);
                // Each child's content is read separately, one read per child.
                infos.ForEach(m => m.LinkedFromContent = GetInfoCellContent(m.Id));
                return infos;
            }

            public void AddOrUpdateSubInfo(string infoId, SubInfoType subInfoType, byte[] content)
            {
                // The first sub-info of that type is overwritten. When the list is null or has
                // none of that type, a new one is added.
                var model = GetSubInfos(infoId)?.Find(m => m.SubInfoType == subInfoType);
                if (model != null)
                {
                    SaveSubInfoCellContent(model.Id, content);
                    return;
                }
                // A new sub-info gets a fresh GUID id, the type's display name and SortNo 0.
                AddSubInfo(new SubInfo { Id = Guid.NewGuid().ToString(), InfoId = infoId, Name = subInfoType.GetDisplay(), SortNo = 0, SubInfoType = subInfoType }, content);
            }

            public void ClearSubInfosAndRelations()
            {
                _subInfos = null;
                _infoRelations = null;
            }
        }

        #endregion
    }
}
