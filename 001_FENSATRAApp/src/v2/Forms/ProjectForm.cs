/*
 * Manages the project tree form, a partial class that is also a handler on the command and event
 * bus for many project commands. The constructor builds two data proxies and sets the start-up
 * layout, with the tree hidden and a reload link shown. It also prepares two delegates that fill
 * cells by sending fill commands. `CloseProjectIfExistsOpen` undoes an open project in a fixed
 * order: it records history, closes the cell, publishes `CloseProjectEvent`, clears state and then
 * resets the UI. `StrippedBydOff` splits a leading "报验单" sheet out of stored tables in one batch
 * update. `UploadToGcYun` exports, uploads and records a project package.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Entities;
using NY.Common.WinForm.Extensions;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi.GcYun;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.Specials;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm : Form,
        ICommandHandler<OpenProjectCommand>, ICommandHandler<CloseProjectCommand>, ICommandHandler<GetCurrentOpenProjectFilePathCommand>,
        ICommandHandler<TurnToInfoNodeCommand>, ICommandHandler<InfoEnsureVisibleCommand>, ICommandHandler<ReloadProjectListCommand>,
        ICommandHandler<ShowCurrentNodePropertyEditCommand>,
        ICommandHandler<GetProjectInfoCommand>, ICommandHandler<ShowProjectAllSettingFormCommand>, ICommandHandler<ShowProjectSettingFormCommand>, ICommandHandler<ShowCreateProjectFormCommand>, ICommandHandler<RefreshAllTableCommand>,
        ICommandHandler<ShowProjectManagerCommand>, ICommandHandler<AddTableCommand>, ICommandHandler<CreateRelationCommand>, ICommandHandler<CurrentProjectBatchPlanCommand>,
        ICommandHandler<BuildBydForSelectedNodeCommand>, ICommandHandler<BuildOrinigalRecordForSelectedNodeCommand>,
        ICommandHandler<CollectionAllCommand>, ICommandHandler<CollectionSelectedNodeCommand>,
        ICommandHandler<UpdateCapationForCurrentXiangNodeCommand>,
        ICommandHandler<PrintCommand>, ICommandHandler<WELMEREL.AppContract.Commands.ProjectManager.ExportCommand>, ICommandHandler<BackupCurrentProjectCommand>, ICommandHandler<BackupProjectCommand>,
        ICommandHandler<SearchCommand>, ICommandHandler<ReplaceCommand>,
        ICommandHandler<CopyCurrentProjectCommand>, ICommandHandler<DeleteProjectFileCommand>, ICommandHandler<AddProjectFileCommand>,
        ICommandHandler<ClearDeletedInfoCommand>, ICommandHandler<ClearDeletedSubInfoCommand>, ICommandHandler<RecoverDeletedInfoCommand>, ICommandHandler<RecoverDeletedSubInfoCommand>, ICommandHandler<GetDeletedInfosAndSubInfosCommand>,
        ICommandHandler<CheckTableAmountExceedCommand>,
        ICommandHandler<UploadToGcYunForCurrentProjectCommand>, ICommandHandler<UploadToGcYunForProjectsCommand>, ICommandHandler<DownloadGcYunRecordCommand>, ICommandHandler<OpenGcYunCommand>,
        IEventHandler<OpenProjectEvent>, IEventHandler<CloseProjectEvent>,
        IEventHandler<LeftTabChangeEvent>
    {
        /// <summary>
        /// 表格单元格的节点停止折叠或展开（一次后将恢复）
        /// </summary>
        private bool _stopCurrentNodeCollapseOrExpandOnce = false;

        // Path of the open project. Null or empty means no project is open: `CheckProjectOpened`
        // throws and `CloseProjectIfExistsOpen` returns early in that case.
        private string _currentOpenedProjectFilePath;
        private XFunc<byte[]> _getCurrentOpendCellContent = null;

        private readonly List<string> _autoFillTagIds = LinkCodes.AutoFillTagIds;

        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly ILog _log;

        private bool _formIsShow;
        private bool _formClose;
        // Reset to false whenever the open project is closed.
        private bool _hadRecover;

        // Both proxies share the form's command sender, event publisher and log factory. The
        // project proxy is cleared when the project closes.
        private readonly FbfxDataProxy _fbfxDataProxy;
        private readonly ProjectDataProxy _projectDataProxy;
        private TreeNode _currentOpendNode;

        private XAction _saveCurrentOpenCellAction;
        // Built once in the constructor. It takes the target cell and a flag that is forwarded as
        // `AllFill`.
        private readonly XAction<AxCell, bool> _cellFillProjectDefaultSettingAction;
        // Built once in the constructor. It sends a `FillProjectInfoCommand` for a given cell and
        // info.
        private readonly CellFillProjectInfo _cellFillInfoAction;

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip InfoMenu;
        private ToolStripMenuItem InfoMenu_FastAdd;
        private ToolStripMenuItem InfoMenu_Copy;
        private ToolStripMenuItem InfoMenu_Cut;
        private ToolStripMenuItem InfoMenu_Paste;
        private ToolStripMenuItem InfoMenu_Delete;
        private ToolStripSeparator ProjectMenu_Separator2;
        private ToolStripMenuItem InfoMenu_AddFolder;
        private ToolStripMenuItem InfoMenu_AddFolder_SameLevel;
        private ToolStripMenuItem InfoMenu_AddFolder_Children;
        private ToolStripMenuItem InfoMenu_AddTable;
        private ToolStripMenuItem InfoMenu_AddAttachment;
        private ToolStripSeparator ProjectMenu_Separator3;
        private ToolStripMenuItem ProjectMenuOfCollection;
        private ToolStripMenuItem InfoMenu_Collection_Selected;
        private ToolStripMenuItem InfoMenu_Collection_SameLevel;
        private ToolStripMenuItem InfoMenu_Collection_Childs;
        private ToolStripMenuItem InfoMenu_Collection_All;
        private ToolStripMenuItem ProjectMenuOfBYD;
        private ToolStripMenuItem InfoMenu_BYD_Selected;
        private ToolStripMenuItem InfoMenu_BYD_SameLevel;
        private ToolStripMenuItem InfoMenu_BYD_Childs;
        private ToolStripMenuItem InfoMenu_OriginalReocrd;
        private ToolStripMenuItem InfoMenu_OriginalReocrd_Selected;
        private ToolStripMenuItem InfoMenu_OriginalReocrd_SameLevel;
        private ToolStripMenuItem InfoMenu_OriginalReocrd_Childs;
        private ToolStripMenuItem InfoMenu_OriginalReocrd_All;
        private ToolStripMenuItem InfoMenu_ReNumber;
        private ToolStripSeparator ProjectMenu_Separator4;
        private ToolStripMenuItem InfoMenu_ImportTable;
        private ToolStripMenuItem InfoMenu_Export;
        private ToolStripMenuItem InfoMenu_Export_Excel;
        private ToolStripMenuItem InfoMenu_Export_PDF;
        private ToolStripSeparator ProjectMenu_Separator5;
        private ToolStripMenuItem InfoMenu_SaveLi;
        private ToolStripMenuItem InfoMenu_EditNode;
        private NY.Common.WinForm.UserControls.SplitContainer SplitContainer1;
        private Panel ProjectPanel;
        private MyTreeView InfoTreeView;
        private Panel ProjectPanel2;
        private ComboBox ProjectsComboBox;
        private Panel ProjectPanel1;
        private ToolStrip Tool;
        private ToolStripButton ToolMoveLeft;
        private ToolStripButton ToolMoveUp;
        private ToolStripButton ToolMoveDown;
        private ToolStripButton ToolMoveRight;
        private ToolStripButton ToolExpand;
        private ToolStripButton ToolCollapse;
        private MyTreeView SubInfoTreeView;
        private ImageList TreeViewNodeImageList;
        private TabControl SubTab;
        private TabPage SubTabPage1;
        private ContextMenuStrip SubInfoMenu;
        private ToolStripMenuItem SubInfoMenu_Delete;
        private ToolStripMenuItem SubInfoMenu_Export;
        private ToolStripMenuItem SubInfoMenu_Export_Excel;
        private ToolStripMenuItem SubInfoMenu_Export_Pdf;
        private ToolStripSeparator Tool_Separator1;
        private ToolStripButton Tool_Create;
        private ToolStripMenuItem InfoMenu_Root_EditProjectInfo;
        private ToolStripMenuItem InfoMenu_Root_AddFolder;
        private ToolStripMenuItem InfoMenu_Root_AddTable;
        private ToolStripSeparator InfoMenu_Root_Separator1;
        private ToolStripMenuItem InfoMenu_Root_CopyProject;
        private ToolStripMenuItem InfoMenu_Root_ExportProject;
        private ToolStripButton Tool_ProjectsManager;
        private ToolStripMenuItem InfoMenu_Root_Paste;
        private ToolStripSeparator InfoMenu_Separator1;
        private ToolStripMenuItem SubInfoMenu_Copy;
        private ToolStripButton Tool_Plan;
        private ToolStripMenuItem InfoMenu_ShareTable;
        private ToolStripMenuItem InfoMenu_UploadLies;
        private LinkLabel ReLoadLinkLabel;

        // The proxies are created before `InitializeComponent`, so they already exist when the
        // designer code runs.
        public ProjectForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<ProjectForm>();
            _fbfxDataProxy = new FbfxDataProxy(_commandSender, _eventPublisher, _logFactory);
            _projectDataProxy = new ProjectDataProxy(_commandSender, _eventPublisher, _logFactory);
            InitializeComponent();

            // The bottom pane gets 15% of the primary screen's working-area height, rounded down.
            // For example, a 1040-pixel working area gives floor(156.0) = 156, and the splitter is
            // placed 156 pixels plus the splitter width above the container's bottom edge.
            var bottomPaneHeight = Convert.ToInt32(Math.Floor(Screen.PrimaryScreen.WorkingArea.Height * 0.15));
            SplitContainer1.SplitterDistance = SplitContainer1.Height - SplitContainer1.SplitterWidth - bottomPaneHeight;

            Tool.Paint += ControlEventHanlders.ToolStrip_Paint;

            // The tree movement and expand/collapse buttons, and the plan button, start disabled.
            ToolMoveDown.Enabled = false;
            ToolMoveUp.Enabled = false;
            ToolMoveLeft.Enabled = false;
            ToolMoveRight.Enabled = false;
            ToolExpand.Enabled = false;
            ToolCollapse.Enabled = false;

            Tool_Plan.Enabled = false;

            // The start-up state has the tree hidden and the reload link filling the panel.
            // `CloseProjectIfExistsOpen` restores this same state.
            InfoTreeView.Dock = DockStyle.Fill;
            InfoTreeView.Visible = false;

            ReLoadLinkLabel.Dock = DockStyle.Fill;
            ReLoadLinkLabel.Visible = true;

            #region 单元格填充默认设置信息

            // The lookup lambdas are evaluated only when the fill handler calls them, so they read
            // the project proxy as it is at that time. `GetTagFirstValue` calls
            // `InitializeCurrentCellTagsInfo` on every lookup. A missing project info item yields
            // null through the null-conditional.
            _cellFillProjectDefaultSettingAction = (cell, allFill) =>
                _commandSender.Send(new FillProjectSettingCommand()
                {
                    Cell = cell,
                    AllFill = allFill,
                    GetProjectTagFirstValue = name => _projectDataProxy.GetInfoItem(name)?.GetTagFirstValue(),
                    GetTagFirstValue = name => _projectDataProxy.InitializeCurrentCellTagsInfo().GetTagFirstValue(name),
                });

            #endregion

            #region 单元格自动填充信息

            // `IsStatTable` is true when the info type is in `ProjectInfoTypes.StatTable`.
            // `AutoFillTableNumber` is fetched from the app settings on every call, so a changed
            // setting applies to the next fill. The fbfx name, number and section-name lookups are
            // lazy and return null when `_fbfxDataProxy.Get` finds nothing for the id.
            _cellFillInfoAction = (cell, infoType, infoName, infoSortNo, infoFbfxId, infoParentId) =>
                _commandSender.Send(new FillProjectInfoCommand()
                {
                    IsStatTable = ProjectInfoTypes.StatTable.Contains(infoType),
                    Cell = cell,
                    AutoFillTableNumber = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting.AutoFillTableNumber),
                    ProjectInfoName = infoName,
                    ProjectInfoSortNo = infoSortNo,
                    GetProjectInfoFbfxName = () => _fbfxDataProxy.Get(infoFbfxId)?.Name,
                    GetProjectInfoFbfxNumber = () => _fbfxDataProxy.Get(infoFbfxId)?.Number,
                    GetProjectInfoFbfxBuZiName = () => _fbfxDataProxy.Get(infoFbfxId)?.FenBuName,
                });

            #endregion
        }

        #region 窗体加载/激活/关闭操作处理

        // Throws a `BizException` with a user-facing message when no project path is set.
        // Otherwise it does nothing.
        private void CheckProjectOpened()
        {
            if (string.IsNullOrEmpty(_currentOpenedProjectFilePath))
            {
                throw new BizException("请先打开或新建工程");
            }
        }

        // The steps run in order: save history, close the cell, publish the event, clear fields,
        // then clear the UI. The event must be published before the path is nulled, because it
        // carries that path.
        private void CloseProjectIfExistsOpen()
        {
            // Returns immediately when nothing is open, so a second call after a close does
            // nothing.
            if (string.IsNullOrEmpty(_currentOpenedProjectFilePath)) return;

            // Null when there is no current node or it has no tag. History is then skipped.
            string currentInfoId = ((Info)InfoTreeView.CurrentNode?.Tag)?.Id;
            if (!string.IsNullOrEmpty(currentInfoId))
            {
                // Appends the pair (project file path, id of the selected info) to the current
                // account's history.
                _commandSender.Send(new AppendCurrentAccountHistoryCommand()
                {
                    ProjectLastOpenId = new XTuple<string, string>() { Item1 = _currentOpenedProjectFilePath, Item2 = currentInfoId },
                });
            }
            // Closes the cell before the close event is published.
            _commandSender.Send(new CloseCellCommand());
            _eventPublisher.Publish(new CloseProjectEvent()
            {
                ProjectFilePath = _currentOpenedProjectFilePath,
                DateTime = DateTime.Now
            });

            // Clearing the path makes later calls to `CheckProjectOpened` throw until a project is
            // opened again.
            _currentOpenedProjectFilePath = null;
            _hadRecover = false;
            _projectDataProxy.Clear();

            // The tree changes run through `Invoke` on the form's UI thread, whatever thread
            // called this method. The tree's current node is reset along with its nodes.
            this.Invoke(() =>
            {
                InfoTreeView.Nodes.Clear();
                InfoTreeView.SetCurrentNode(null);
                SubInfoTreeView.Nodes.Clear();

                InfoTreeView.Visible = false;
                ReLoadLinkLabel.Visible = true;
            });
        }

        /// <summary>
        /// 原始表格瘦身
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <param name="progressReport"></param>
        private void StrippedBydOff(string projectFilePath, XAction<int, int, string> progressReport)
        {
            // Progress is reported as a stage value (50, 60, 90), an inner percentage (-1 when
            // none) and a message. For each non-Table info whose stored cell has a first sheet
            // labelled "报验单", that first sheet is split off. The info keeps the remaining sheets,
            // and the split sheet is added as a `BydOriginal` sub-info.
            progressReport(50, -1, "查询表格");
            var infos = _commandSender.SendAndGetResult(new QueryInfosCommand()
            {
                DbPath = projectFilePath
            }, m => m.ReturnList)?.FindAll(m => m.InfoType != InfoType.Table);

            // `!(x?.Count > 0)` covers both a null result and an empty list, so nothing is queried
            // or written in either case.
            if (!(infos?.Count > 0)) return;

            //获取表格内容
            var infoContents = _commandSender.SendAndGetResult(new GetInfoCellContentsCommand()
            {
                DbPath = projectFilePath
            }, m => m.ReturnContents);
            //检查取到的表格内容是否正确
            if (!(infoContents?.Count > 0)) return;

            //获取表格内容的方法
            XFunc<byte[], string> infoContentFunc = (id) =>
                infoContents.GetValue(id);

            //构造命令数据
            var updateTablesCommand = new BatchUpdateInfoAndAddSubInfoCommand()
            {
                DbPath = projectFilePath,
                AddSubInfos = new List<BatchUpdateInfoAndAddSubInfoCommand.SubInfoModel>(),
                UpdateInfos = new List<BatchUpdateInfoAndAddSubInfoCommand.InfoModel>(),
            };
            // Two cell objects are reused for every info and disposed together after the loop.
            // `bydv` becomes the trimmed info content, and `byd` becomes the single-sheet
            // original.
            progressReport(60, -1, "处理表格报验单");
            using (var byd = CellUtils.CreateCell())
            using (var bydv = CellUtils.CreateCell())
            {
                var progresIndex = 0;
                foreach (var info in infos)
                {
                    // The counter is incremented first, so the message reads, for example, (1/3),
                    // (2/3), (3/3) for three infos.
                    progresIndex++;
                    progressReport(60, NumberUtils.GetPercentage(progresIndex, infos.Count),
                        $"处理表格报验单({progresIndex}/{infos.Count})");

                    // Infos with no stored content are skipped.
                    var content = infoContentFunc(info.Id);
                    if (content == null) continue;

                    //原始表格不为空，取出来以后开始处理
                    CellUtils.SetContent(bydv, content);

                    //只针对报验单进行处理
                    if (bydv.GetSheetLabel(0)?.Trim() != "报验单") continue;

                    // The sheet count is read before any deletion, and it drives both cells. Both
                    // are loaded from the same content.
                    int totalSheets = bydv.GetTotalSheets();

                    //删除第0页前，先清除其变量并将后续页面的变量前移
                    LinkUtils.ClearSheetLink(bydv, 0);
                    // The link variables of sheet 0 are cleared, then the links of sheets 1..n-1
                    // are shifted forward. The remaining sheets therefore keep their own links
                    // after sheet 0 is deleted on the next line.
                    if (totalSheets > 0)
                        LinkUtils.MoveSheetLinkVarForward(bydv, 1, totalSheets - 1);
                    // Deletes one sheet starting at index 0. With 4 sheets, the original sheets
                    // 1–3 become sheets 0–2 of the info.
                    bydv.DeleteSheet(0, 1);

                    //创建original表格数据
                    CellUtils.SetContent(byd, content);
                    // Only sheet 0 is kept in `byd`: links on sheets 1..n-1 are cleared, then
                    // those n-1 sheets are deleted. With a single sheet, nothing is removed.
                    if (totalSheets > 1)
                    {
                        for (var i = 1; i <= totalSheets - 1; i++)
                        {
                            LinkUtils.ClearSheetLink(byd, i);
                        }
                        byd.DeleteSheet(1, totalSheets - 1);
                    }

                    // The new sub-info gets a fresh GUID, sort number 0 and no file path, and it
                    // holds the one-sheet content.
                    updateTablesCommand.AddSubInfos.Add(new BatchUpdateInfoAndAddSubInfoCommand.SubInfoModel()
                    {
                        Id = Guid.NewGuid().ToString(),
                        InfoId = info.Id,
                        CellContent = CellUtils.GetContent(byd),
                        Name = "报验单",
                        SubInfoType = SubInfoType.BydOriginal,
                        SortNo = 0,
                        FilePath = null,
                    });
                    // The info's own content is replaced by the trimmed cell with the first sheet
                    // removed.
                    updateTablesCommand.UpdateInfos.Add(new BatchUpdateInfoAndAddSubInfoCommand.InfoModel()
                    {
                        Id = info.Id,
                        CellContent = CellUtils.GetContent(bydv),
                    });
                }
            }

            progressReport(90, -1, "更新表格数据");
            // All changes go out in one batch command. It is sent even if no info matched, in
            // which case both lists are empty.
            _commandSender.Send(updateTablesCommand);
        }

        // The project is exported to a temporary package, which is then uploaded and recorded.
        // `checkCancel` is polled after the export and again after the upload.
        private void UploadToGcYun(string projectFileName, XFunc<bool> checkCancel)
        {
            #region 导出工程到临时文件

            // The package gets a unique GUID name in the temp path and is registered as a
            // temporary file before it is written.
            var packageFile = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), $"{Guid.NewGuid()}{Configs.PackageFileExtensions}");
            _commandSender.Send(new RecordTempFileOrFolderCommand()
            {
                Type = RecordTempFileOrFolderCommand.InfoType.File,
                Path = packageFile
            });
            // Attachments are excluded from the package, and the creator is the current account
            // name.
            _commandSender.Send(new WELMEREL.AppContract.Commands.DratebexPackages.ExportCommand()
            {
                ProjectFileNames = new List<string>() { projectFileName },
                NotIncludeProjectAttachment = true,
                Creator = _commandSender.SendAndGetResult(new GetUserAccountNameCommand(), m => m.ReturnAccountName),
                OutputPakcageFileName = packageFile
            });
            var projectName = Path.GetFileNameWithoutExtension(projectFileName);
            // The size is in whole KB, rounded down. For example, 2,560,000 bytes gives 2500, and
            // 1,500 bytes gives 1.
            var fileSize = Convert.ToInt32(Math.Floor(new FileInfo(packageFile).Length / 1024M));

            #endregion

            // Cancelling here stops before any upload request. Otherwise the apply result supplies
            // the region, bucket, path prefix, policy, access id and signature. The object key is
            // that path prefix plus the package file name, and the returned URL is then saved with
            // the project name and size.
            if (checkCancel()) return;

            #region 申请/上传到OSS/保存记录

            // 1申请上传
            var apply = _commandSender.SendAndGetResult(new ApplyUploadProjectPackageCommand()
            {
                ProjectName = projectName,
                FileSize = fileSize
            }, m => m.ReturnResult);
            // 2上传
            var fileUrl = CommonUtils.AliyunUploadFile(packageFile,
                "application/octet-stream",
                apply.Region, apply.Bucket, $"{apply.Path}{Path.GetFileName(packageFile)}", apply.Policy, apply.AccessId, apply.Signature);
            // Cancelling at this point skips the save record even though the file has already been
            // uploaded.
            if (checkCancel()) return;
            // 3保存
            _commandSender.Send(new SaveUploadProjectPackageCommand()
            {
                ProjectName = projectName,
                FileSize = fileSize,
                FileUrl = fileUrl
            });

            #endregion
        }

        // Maps function keys to bus commands: F2 edits properties, F3 builds the original record,
        // F7 builds the 报验单 and F10 collects all. F11 for the random cell command is registered
        // only when the opened node is a cell. Each key action sends a command instead of calling
        // a method directly.
        private void RegisterOpenNodeAboutKeysActions(bool currentIsCell)
        {
            _commandSender.Send(new RegisterKeysActionCommand()
            {
                Keys = Keys.F2,
                Action = () => { _commandSender.Send(new ShowCurrentNodePropertyEditCommand()); }
            });
            _commandSender.Send(new RegisterKeysActionCommand()
            {
                Keys = Keys.F3,
                Action = () => { _commandSender.Send(new BuildOrinigalRecordForSelectedNodeCommand()); }
            });
            _commandSender.Send(new RegisterKeysActionCommand()
            {
                Keys = Keys.F7,
                Action = () => { _commandSender.Send(new BuildBydForSelectedNodeCommand()); }
            });
            _commandSender.Send(new RegisterKeysActionCommand()
            {
                Keys = Keys.F10,
                Action = () => { _commandSender.Send(new CollectionAllCommand()); }
            });
            //表单
            if (currentIsCell)
            {
                // Registered only in the cell case. Nothing is registered for F11 when the opened
                // node is not a cell.
                _commandSender.Send(new RegisterKeysActionCommand()
                {
                    Keys = Keys.F11,
                    Action = () => { _commandSender.Send(new ShowCellRandomCommand()); }
                });
            }
        }

        #endregion
    }
}
