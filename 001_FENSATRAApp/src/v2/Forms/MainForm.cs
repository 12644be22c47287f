using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Storage;
using NY.Common.Utils;
using NY.Common.WinForm.Controls;
using NY.Common.WinForm.Forms;
using WELMEREL.AppContract.Commands.AccessTokens;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi;
using WELMEREL.AppContract.Commands.DratebexApi.Common;
using WELMEREL.AppContract.Commands.DratebexApi.Port;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.AppSettings;
using WELMEREL.AppContract.Events.ProjectExampleManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.AppContract.Events.SystemTemplateManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.AppContract.Events.UserSession;
using WELMEREL.AppContract.Events.UserTemplates;
using WELMEREL.AppContract.Models;
using ITmp = WELMEREL.AppContract.Events.TemplateManager;
using ITmpU = WELMEREL.AppContract.Events.UserTemplates;
namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form, 
        ICommandHandler<SetButtonEnableCommand>, 
        ICommandHandler<OfflineCommand>, 
        ICommandHandler<ShowPopUpMessageCommand>, 
        ICommandHandler<ShowPopUpWindowsCommand>, 
        ICommandHandler<ReStartSoftCommand>, 
        ICommandHandler<WELMEREL.AppContract.Commands.MainForm.TurnRightTabPageCommand>, 
        ICommandHandler<WELMEREL.AppContract.Commands.MainForm.ShowStatusTextCommand>, 
        ICommandHandler<WELMEREL.AppContract.Commands.Common.ExecuteServerCommandInfoCommand>,
        ICommandHandler<WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand>,
        ICommandHandler<ShowSearchCommand>,
        ICommandHandler<ShowGuideCommand>,
        ICommandHandler<ShowChmCommand>, 
        ICommandHandler<ShowBackupCommand>, 
        ICommandHandler<ShowExportDataCommand>, 
        ICommandHandler<ShowImportDataCommand>, 
        ICommandHandler<RegisterKeysActionCommand>, 
        ICommandHandler<UnregisterKeysActionCommand>, 
        ICommandHandler<SetTableStatusCommand>, 
        ICommandHandler<SetFullScreenStatusCommand>,
        ICommandHandler<WELMEREL.AppContract.Commands.Common.ShowNotifyCommand>,
        ICommandHandler<WELMEREL.AppContract.Commands.MainForm.OpenFileCommand>,

                         IEventHandler<CloseProjectEvent>,
                         IEventHandler<OpenProjectEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowInfoEvent>,
                         IEventHandler<ShowSubInfoEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowEmptyEvent>,
                         IEventHandler<ITmp.ShowInfoEvent>,
                         IEventHandler<ITmp.ShowUserLiEvent>,
                         IEventHandler<ITmp.ShowEmptyEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.SystemTemplateManager.ShowInfoEvent>,
                         IEventHandler<ITmpU.ShowInfoEvent>,
                         IEventHandler<ITmpU.ShowLiEvent>,
                         IEventHandler<ITmpU.ShowEmptyEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.ProjectExampleManager.ShowInfoEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.AppSettings.SaveProvinceAndProfessionEvent>,
                         IEventHandler<WELMEREL.AppContract.Events.UserSession.UserStateChangeEvent>
    {
        #region 变量

        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly ILog _log;

        /// <summary>
        /// 启动时要打开的文件
        /// </summary>
        private readonly NY.Common.Delegates.XFunc<string> _getOpenFileNameFunc;
        /// <summary>
        /// 关闭前执行：1 为启动时传入，2 为退出时传入
        /// </summary>
        private readonly NY.Common.Delegates.XAction _beforeCloseAction1;
        // Set by Exit for each close request, unlike _beforeCloseAction1, which is fixed at
        // construction.
        private NY.Common.Delegates.XAction _beforeCloseAction2;
        private bool _exitWithMust;
        private bool _formClose;

        private readonly SystemTemplateForm _systemTemplateForm;
        private readonly CellVarManagerForm _cellVarManagerForm;
        private readonly NY.Common.Delegates.XFunc<Form> _templateEditorFormCreator;
        /// <summary>
        /// 嵌入主窗体的窗体，主窗体关闭时一并关闭
        /// </summary>
        private readonly List<Form> _inlucdeForms = new List<Form>();

        private TabPage _tab2Systemplate;
        private TabPage _tab2CellVar;
        private const string _tabTemplateFileTabNamePrefix = "_tabTemplateFile";
        /// <summary>
        /// 两侧面板的最小宽度
        /// </summary>
        private readonly int _sideMinWidth;

        private SearchDialog _searchForm;
        private Guide.NavForm guideForm;
        private TableToolForm _tableToolForm;
        private NY.Common.Delegates.XAction _quicklyAddAction;
        // Holds one action per key combination; registering the same keys again uses the same
        // entry.
        private readonly Dictionary<Keys, NY.Common.Delegates.XAction> _keysActions = new Dictionary<Keys, NY.Common.Delegates.XAction>();

        // 当前表格（示例规范工具窗口用）
        private string _currentTableName;
        private string _currentTableUri;
        private string _currentTableId;
        private Action<byte[]> _currentTableLoadLiAction;
        private bool _currentTableUploadEnabled;
        private NY.Common.Delegates.XFunc<byte[]> _currentTableGetContentFunc;

        #endregion

        #region 构造

        public MainForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            NY.Common.Delegates.XFunc<string> getOpenFileNameFunc, NY.Common.Delegates.XAction beforeCloseAction,
            ProjectForm projectForm, ProjectTrashForm projectTrashForm, UserFileForm userFileForm, MbForm mbForm,
            CenterForm centerForm, CellVarManagerForm cellVarManagerForm, SystemTemplateForm systemTemplateForm,
            UserTemplateForm userTemplateForm, NY.Common.Delegates.XFunc<Form> templateEditorFormCreator)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<MainForm>();
            _getOpenFileNameFunc = getOpenFileNameFunc;
            _beforeCloseAction1 = beforeCloseAction;
            _systemTemplateForm = systemTemplateForm;
            _cellVarManagerForm = cellVarManagerForm;
            _templateEditorFormCreator = templateEditorFormCreator;
            InitializeComponent();

            // The tray icon reuses the product name and the form's own icon, so it matches the
            // window.
            NotifyIcon.Text = AssemblyInfos.AssemblyProduct;
            NotifyIcon.Icon = Icon;

            // 两侧面板默认 320 宽；屏幕窄时缩小（不小于 100），中间至少留 670 给表格
            var controlPanelWidth = 320;
            var workingAreaWidth = Screen.PrimaryScreen.WorkingArea.Width;
            // Example: a 1280 wide working area leaves 1280 - 640 = 640, under 670, so each side
            // gets (1280 - 670) / 2 = 305. At 1024 it is 177, and at 800 the result 65 is raised
            // to 100. At 1366 or wider the default 320 stays.
            if (workingAreaWidth - controlPanelWidth * 2 < 670)
            {
                controlPanelWidth = Math.Max((workingAreaWidth - 670) / 2, 100);
            }
            // The minimum width is capped at 200, so on wide screens the sides can still be
            // dragged narrower than their starting 320.
            _sideMinWidth = Math.Min(controlPanelWidth, 200);
            // Minimum sizes are set before the splitter distances, and both subtract the splitter
            // width so that the panel plus its splitter adds up to the intended width.
            MainSplitContainer1.Panel1MinSize = _sideMinWidth - MainSplitContainer1.SplitterWidth;
            MainSplitContainer2.Panel2MinSize = _sideMinWidth - MainSplitContainer2.SplitterWidth;
            MainSplitContainer1.SplitterDistance = controlPanelWidth - MainSplitContainer1.SplitterWidth;
            // SplitterDistance counts from the left edge, so measuring back from the full width
            // leaves the right panel controlPanelWidth wide.
            MainSplitContainer2.SplitterDistance = MainSplitContainer2.Width - MainSplitContainer2.SplitterWidth - controlPanelWidth;

            // 嵌入各窗体：取消顶层后才能放进选项卡页或面板
            foreach (var item in new Dictionary<Control, Form>
                     {
                         { TabPage11, projectForm },
                         { TabPage12, userFileForm },
                         { TabPage13, projectTrashForm },
                         { MainSplitContainer2.Panel1, centerForm },
                         { TabPage21, mbForm },
                         { TabPage23, userTemplateForm },
                     })
            {
                // A form must stop being top level before it can be added to another control's
                // Controls collection; WinForms rejects a top-level control there.
                item.Value.TopLevel = false;
                item.Value.FormBorderStyle = FormBorderStyle.None;
                item.Value.Dock = DockStyle.Fill;
                item.Key.Controls.Add(item.Value);
                item.Value.Show();
                // Kept so these embedded forms can be closed along with the main form.
                _inlucdeForms.Add(item.Value);
            }
        }

        #endregion

        private void StartBackgroundTask()
        {
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            ILog log1 = this._logFactory.Create($"{nameof(this.StartBackgroundTask)}");
            bw.DoWork += (s, e) =>
                    {
                        // Joining the current thread with a timeout works as a sleep, so the first
                        // pass starts two seconds after the worker begins.
                        Thread.CurrentThread.Join(2000);

                        bool sendGiftPointCompleteAndNext2 = false;
                        bool sendDogReported2 = false;

                        WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand.ResultInfo loginInfo = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand.ResultInfo, WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand>(new WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand(), m => m.ReturnResult);
                        // Login info is read once, before the loop. Only an anonymous login, or an
                        // anonymous login after a network error, makes the loop send the dog
                        // report, and a later change of login state is not seen here.
                        sendGiftPointCompleteAndNext2 = loginInfo.LoginType == WELMEREL.AppContract.Models.LoginType.AnonymousErrorNetwork || loginInfo.LoginType == WELMEREL.AppContract.Models.LoginType.Anonymous;

                        bool sys_EventReplyOKVersion = false;
                        int taskCounter = 0;
                        while (true)
                        {
                            taskCounter++;

                            #region 加狗
                            // The dog report is retried on every pass until one send succeeds;
                            // after that, sendDogReported2 stops any further reports.
                            if (sendGiftPointCompleteAndNext2 && !sendDogReported2)
                            {
                                try
                                {
                                    this._commandSender.Send<WELMEREL.AppContract.Commands.DratebexApi.Common.ReportDogLoginCommand>(new WELMEREL.AppContract.Commands.DratebexApi.Common.ReportDogLoginCommand());
                                    sendDogReported2 = true;
                                }
                                catch (Exception ex)
                                {
                                    log1.Error(ex);
                                }
                            }
                            #endregion

                            #region 审查命令
                            try
                            {
                                // ClientRequestIndex counts passes from 1 upward and never resets
                                // while the loop runs.
                                List<NY.Common.Models.CommandInfo> reportResults = this._commandSender.SendAndGetResult<List<NY.Common.Models.CommandInfo>, WELMEREL.AppContract.Commands.DratebexApi.Common.ReportCommand>(new WELMEREL.AppContract.Commands.DratebexApi.Common.ReportCommand() { ClientRequestIndex = taskCounter }, m => m.ReturnCommandInfos);
                                if (reportResults != null)
                                {
                                    foreach (NY.Common.Models.CommandInfo sri in reportResults)
                                    {
                                        // Each server command has its own try, so one failing or
                                        // unknown command is logged and the rest of the list still
                                        // runs.
                                        try
                                        {
                                            this.ExecuteServerCommand(sri.CommandCode, sri.CommandParameter);
                                        }
                                        catch (Exception exo2)
                                        {
                                            log1.Error(exo2);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                log1.Error(ex);
                            }

                            WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand.ResultInfo accessTokenInfo = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand.ResultInfo, WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand>(new WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand(), m => m.ReturnResult);
                            if (accessTokenInfo != null)
                            {
                                try
                                {
                                    List<NY.Common.Models.CommandInfo> repResult2 = this._commandSender.SendAndGetResult<List<NY.Common.Models.CommandInfo>, WELMEREL.AppContract.Commands.DratebexApi.Port.Report2Command>(new WELMEREL.AppContract.Commands.DratebexApi.Port.Report2Command() { Token = accessTokenInfo.TokenKey, SignKey = accessTokenInfo.SignKey }, m => m.ReturnCommandInfos);
                                    if (repResult2 != null)
                                    {
                                        foreach (NY.Common.Models.CommandInfo sri in repResult2)
                                        {
                                            try
                                            {
                                                this.ExecuteServerCommand(sri.CommandCode, sri.CommandParameter);
                                            }
                                            catch (Exception exo2)
                                            {
                                                log1.Error(exo2);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    log1.Error(ex);
                                }
                            }
                            #endregion

                            #region 校验更新
                            WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand.ResultInfo  checkSoftUpgradeResultInfo = null;
                            // Passes 1, 6, 11 and so on qualify, about every five minutes at one
                            // pass a minute. sys_EventReplyOKVersion turns true on the first call
                            // that returns, even a null result, so the upgrade check succeeds at
                            // most once per run; a call that throws leaves it false and is retried
                            // on the next qualifying pass.
                            if ((taskCounter - 1) % 5 == 0)
                            {
                                if (!sys_EventReplyOKVersion)
                                {
                                    try
                                    {
                                        checkSoftUpgradeResultInfo = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand.ResultInfo, WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand>(new WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand(), m => m.ReturnResultInfo);
                                        sys_EventReplyOKVersion = true;

                                        if (checkSoftUpgradeResultInfo != null)
                                        {
                                            // The prompt goes through a pool thread so that
                                            // Invoke, which blocks until the dialog closes, does
                                            // not hold up the background loop; the dialog itself
                                            // runs on the UI thread.
                                            ThreadPool.QueueUserWorkItem(obj =>
                                            {
                                                WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand.ResultInfo result2 = (WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand.ResultInfo)obj;
                                                this.Invoke(() =>
                                                {
                                                    // A forced upgrade offers only OK and starts the
                                                    // update whatever the user does; otherwise Cancel
                                                    // skips it, and it is not offered again this run.
                                                    if (result2.MustUpgrade)
                                                    {
                                                        MessageBox.Show(this, result2.Description, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        this.StartUpdate(result2.UpgraderAppDownloadUrl, result2.UpgaderAppStartParameter);
                                                    }
                                                    else
                                                    {
                                                        if (MessageBox.Show(this, result2.Description, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
                                                        {
                                                            this.StartUpdate(result2.UpgraderAppDownloadUrl, result2.UpgaderAppStartParameter);
                                                        }
                                                    }
                                                });

                                            }, checkSoftUpgradeResultInfo);
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        this._log.Error(ex);
                                    }
                                }
                            }
                            #endregion

                            #region 清理备份文件
                            WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand.Setting appSetting = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand.Setting, WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand>(new WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand(), m => m.ReturnSetting);
                            if (appSetting.ClearBackFile)
                            {
                                // A keep period of zero or less turns pruning off even when
                                // ClearBackFile is set. A missing backup folder gives an empty
                                // list.
                                if (appSetting.BackFileKeepDays > 0)
                                {
                                    string backPath = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件\\工程备份");

                                    string[] files = Directory.Exists(backPath) ? Directory.GetFiles(backPath, $"*{Configs.ProjectFileExtensions}") : new string[0];
                                    // Counts files that were old enough, whether or not the delete
                                    // succeeded, so each pass tries at most 10 deletions. An
                                    // undeletable file is tried again a minute later.
                                    int exceptScan = 0;
                                    foreach (string item in files)
                                    {
                                        FileInfo fileInfo = new FileInfo(item);
                                        // Age is measured from the last write time in days,
                                        // including fractions, so with 7 days a file written
                                        // exactly seven days ago is deleted.
                                        if ((DateTime.Now - fileInfo.LastWriteTime).TotalDays >= appSetting.BackFileKeepDays)
                                        {
                                            try
                                            {
                                                File.Delete(item);
                                            }
                                            catch (Exception ex)
                                            {
                                                this._log.Error(ex);
                                            }
                                            exceptScan++;
                                        }

                                        if (exceptScan >= 10)
                                            break;
                                    }
                                }


                            }
                            #endregion
                            #region 清理临时文件或文件夹
                            try
                            {
                                // Passes a cap of 20 and a cutoff one hour before now. The
                                // upgrader download recorded in StartUpdate is one of the entries
                                // this command handles.
                                this._commandSender.Send<WELMEREL.AppContract.Commands.Common.ClearTempFileOrFolderCommand>(new WELMEREL.AppContract.Commands.Common.ClearTempFileOrFolderCommand
                                {
                                    MaxAmount = 20,
                                    MaxDate = DateTime.Now.AddHours(-1),
                                });
                            }
                            catch (Exception ex)
                            {
                                this._log.Error(ex);
                            }
                            #endregion

                            // Waits one minute between passes. The loop has no exit; it runs on a
                            // BackgroundWorker pool thread, which does not keep the process alive
                            // once the forms close.
                            Thread.CurrentThread.Join(60000);
                        }
                    };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 窗体上的标题
        /// </summary>
        private void UpdateFormTitle()
        {
            WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand.Setting setting = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand.Setting, WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand>(new WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand(), m => m.ReturnSetting);
            int? provinceId = setting?.ProvinceId;
            int? professionId = setting?.ProfessionId;
            string str = null;

            // Both ids index the name tables directly, so they must be valid positions in
            // ProvinceNames and ProfessionNames. A province id of zero or less leaves the
            // bracketed part out.
            if (provinceId.HasValue && provinceId > 0 && professionId.HasValue)
            {
                string povinceName= WELMEREL.Contract.Configs.Provinces.ProvinceNames[provinceId.Value];
                string professionName = WELMEREL.Contract.Configs.Professions.ProfessionNames[professionId.Value];

                str = $"({povinceName}{professionName})";
            }
            WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfo2Command.UserInfo userInfo = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfo2Command.UserInfo, WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfo2Command>(new WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfo2Command(), m => m.ReturnUserInfo);
            string loginName = userInfo.LoginName;
            string title = $"{AssemblyInfos.AssemblyProduct}{AssemblyInfos.AssemblyVersion}{str} - 登录账号：{loginName}";
            int currentProvince = this._commandSender.SendAndGetResult<int, GetCurrentProvinceCommand>(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);

            WELMEREL.AppContract.Commands.UserSession.UserStates.GetVipExpireDateTimeCommand.ResultModel getVipExpireDateTimeResult = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.UserSession.UserStates.GetVipExpireDateTimeCommand.ResultModel, WELMEREL.AppContract.Commands.UserSession.UserStates.GetVipExpireDateTimeCommand>(new WELMEREL.AppContract.Commands.UserSession.UserStates.GetVipExpireDateTimeCommand(currentProvince), m => m.ReturnResult);
            // No VIP result shows trial status. A result with no expiry date shows active with no
            // date; a past date shows expired, and any other date is printed as year, month, day
            // without leading zeros.
            if (getVipExpireDateTimeResult != null)
            {
                if (getVipExpireDateTimeResult.VipExiredDateTime.HasValue)
                {
                    if (getVipExpireDateTimeResult.VipExiredDateTime.Value < DateTime.Now)
                    {
                        title += " 已过期(请续费)";
                    }
                    else
                    {
                        title += $" 已开通({getVipExpireDateTimeResult.VipExiredDateTime.Value.ToString("yyyy年M月d日")})";
                    }
                }
                else
                {
                    title += $" 已开通";
                }
            }
            else
            {
                title += " 试用中";
            }

            // Text is set on the thread that owns the form's handle, so this method can also be
            // called from worker threads.
            this.Invoke(() =>
            {
                this.Text = title;
            });
        }

        #region Exit
        private void Exit(bool must = false, NY.Common.Delegates.XAction beforeCloseAction = null)
        {
            // Close takes no arguments, so the action and the must flag are stored in fields
            // first. They are already set when closing starts, and each call to Exit replaces the
            // previous action.
            this._beforeCloseAction2 = beforeCloseAction;
            this._exitWithMust = must;
            // Close is invoked on the UI thread, so Exit can be called from the background loop or
            // a progress worker.
            this.Invoke(() =>
            {
                this.Close();
            });
        }
        #endregion

        #region Start Update
        private void StartUpdate(string upgraderAppDownloadUrl, string upgraderAppStartParameter)
        {

            ProgressTaskForm.Start("更新", true,
                (progressReport, checkCancel, form) => //WorkWithoutResultHandler
                {
                    // A new GUID in each file name keeps a fresh download from clashing with an
                    // earlier upgrader that is still running or locked.
                    string appSaveFileName = IOUtils.PathCombine(System.Windows.Forms.Application.StartupPath, string.Format("ny_upgrader_{0}.exe", Guid.NewGuid()));
                    progressReport(-1, "下载更新程序");
                    // Retries until the download succeeds or the user picks Cancel. Cancel returns
                    // without exiting, so the application keeps running on the current version.
                    while (true)
                    {
                        try
                        {
                            using (WebClient webClient = new WebClient())
                            {
                                webClient.DownloadFile(upgraderAppDownloadUrl, appSaveFileName);
                            }
                            break;
                        }
                        catch (Exception ex)
                        {
                            // The retry question is shown through Invoke so the dialog is owned by
                            // the UI thread and is modal to this form.
                            if (this.Invoke(() =>
                            {
                                return MessageBox.Show(this, $"更新出错，是否重试？{Environment.NewLine}{Environment.NewLine}错误内容：{ex.Message}", "提示", MessageBoxButtons.OKCancel);
                            }) == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }

                    // Records the downloaded upgrader as a temporary file so it does not stay in
                    // the startup folder for good.
                    this._commandSender.Send<WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand>(new WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand
                    {
                        Type = WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand.InfoType.File,
                        Path = appSaveFileName
                    });


                    progressReport(-1, "启动更新程序");
                    // The upgrader is started from the before-close action handed to Exit, not
                    // here. must = true marks this exit as required.
                    this.Exit(true, () =>
                    {
                        // An empty or null parameter starts the upgrader with no arguments.
                        if (!string.IsNullOrEmpty(upgraderAppStartParameter))
                        {
                            Process.Start(appSaveFileName, upgraderAppStartParameter);
                        }
                        else
                        {
                            Process.Start(appSaveFileName);
                        }
                    }
                    );
                },
                 (form) =>//WithoutResultCompleteHandler
                 {


                 }, null, null, this._log, 500);

        }
        #endregion

        #region Restart
        private void ReStart()
        {
            // Same path as an update: a required exit whose before-close action starts the program
            // file again.
            this.Exit(true, () => Process.Start(Configs.SoftFileName));
        }
        #endregion

        #region Open Form
        private void OpenSearchForm(SearchDialog.ActionType action)
        {
            // A closed search dialog is disposed, so a new one is created; a live one is reused,
            // keeping its state.
            if (this._searchForm == null || this._searchForm.IsDisposed)
            {
                this._searchForm = new SearchDialog(this._commandSender, this._eventPublisher, this._logFactory);
                this._searchForm.StartPosition = FormStartPosition.CenterScreen;
                this._searchForm.Show(this);
            }
            else
            {
                // Hiding and showing again brings an existing dialog to the front with this form
                // as owner.
                _searchForm.Hide();
                _searchForm.Show(this);
            }
            // Runs for both a new and a reused dialog, so every call switches the dialog to the
            // requested action.
            this._searchForm.TurnAction(action);
        }
        #endregion

        #region Top Tool
        /// <summary>
        /// 工具栏按钮按标题长短定宽：2 字 50，3 字 55，更长 60；窗体变窄放不下的按钮进入溢出菜单
        /// </summary>
        private void ResizeTopTool()
        {
            foreach (ToolStripItem item in this.TopTool.Items)
            {
                if (item is ToolStripSeparator)
                    continue;

                // AutoSize must be off, or the fixed Size set next would be recalculated from the
                // text.
                item.AutoSize = false;
                // Example: a two-character caption gets 50, a three-character one 55, and a
                // four-character one 60.
                item.Size = new System.Drawing.Size(item.Text.Length <= 2 ? 50 : item.Text.Length <= 3 ? 55 : 60, item.Height);
            }
        }
        #endregion

        #region Server Command
        /// <summary>
        /// 执行服务端答复的命令；没有答复时不执行
        /// </summary>
        private void ExecuteServerCommand(NY.Common.Models.CommandInfo commandInfo)
        {
            if (commandInfo != null)
            {
                this.ExecuteServerCommand(commandInfo.CommandCode, commandInfo.CommandParameter);
            }
        }

        /// <summary>
        /// 执行服务端下发的命令：编码为命令名，参数为网址、提示文字或命令内容（JSON）
        /// </summary>
        private void ExecuteServerCommand(string commandCode, string commandParameter)
        {
            // The switch is the full list of supported codes. Any other code throws
            // ArgumentOutOfRangeException, which the background loop logs per command.
            switch (commandCode)
            {
                case "OpenUrl":
                    Process.Start(commandParameter);
                    break;
                case "Offline":
                    // For Offline, the parameter is plain text used as the message, not JSON.
                    this._commandSender.Send(new OfflineCommand { Message = commandParameter });
                    break;
                case "ReStartSoft":
                    this._commandSender.Send(new ReStartSoftCommand());
                    break;
                case "ShowPopUpMessage":
                    // JSON codes are deserialized straight into command objects, so a parameter
                    // that is not valid JSON throws here and the command is not sent.
                    this._commandSender.Send(Newtonsoft.Json.JsonConvert.DeserializeObject<ShowPopUpMessageCommand>(commandParameter));
                    break;
                case "ShowPopUpWindows":
                    this._commandSender.Send(Newtonsoft.Json.JsonConvert.DeserializeObject<ShowPopUpWindowsCommand>(commandParameter));
                    break;
                case "UploadToGcYunForCurrentProject":
                    this._commandSender.Send(new WELMEREL.AppContract.Commands.ProjectManager.UploadToGcYunForCurrentProjectCommand());
                    break;
                case "UploadToGcYunForProjects":
                    this._commandSender.Send(new WELMEREL.AppContract.Commands.ProjectManager.UploadToGcYunForProjectsCommand());
                    break;
                case "DownloadGcYunRecord":
                    this._commandSender.Send(Newtonsoft.Json.JsonConvert.DeserializeObject<WELMEREL.AppContract.Commands.ProjectManager.DownloadGcYunRecordCommand>(commandParameter));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(commandCode), commandCode, "不支持的服务端命令");
            }
        }
        #endregion
    }
}
