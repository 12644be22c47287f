using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Controls;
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
using WELMEREL.AppContract.Commands.ExcelBooks;
using WELMEREL.AppContract.Commands.ExcelPages;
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
        private void StartBackgroundTask()
        {
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            ILog log1 = this._logFactory.Create($"{nameof(this.StartBackgroundTask)}");
            bw.DoWork += (s, e) =>
                    {
                        Thread.CurrentThread.Join(2000);

                        bool sendGiftPointCompleteAndNext2 = false;
                        bool sendDogReported2 = false;

                        WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand.ResultInfo loginInfo = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand.ResultInfo, WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand>(new WELMEREL.AppContract.Commands.UserSession.GetLoginUserInfoCommand(), m => m.ReturnResult);
                        sendGiftPointCompleteAndNext2 = loginInfo.LoginType == WELMEREL.AppContract.Models.LoginType.AnonymousErrorNetwork || loginInfo.LoginType == WELMEREL.AppContract.Models.LoginType.Anonymous;

                        bool sys_EventReplyOKVersion = false;
                        int taskCounter = 0;
                        while (true)
                        {
                            taskCounter++;

                            #region 加狗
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
                                List<WELMEREL.AppContract.Commands.DratebexApi.CommandInfo> reportResults = this._commandSender.SendAndGetResult<List<WELMEREL.AppContract.Commands.DratebexApi.CommandInfo>, WELMEREL.AppContract.Commands.DratebexApi.Common.ReportCommand>(new WELMEREL.AppContract.Commands.DratebexApi.Common.ReportCommand() { ClientRequestIndex = taskCounter }, m => m.ReturnCommandInfos);
                                if (reportResults != null)
                                {
                                    foreach (WELMEREL.AppContract.Commands.DratebexApi.CommandInfo sri in reportResults)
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

                            WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand.ResultInfo accessTokenInfo = this._commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand.ResultInfo, WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand>(new WELMEREL.AppContract.Commands.AccessTokens.GetAccessTokenIfExistsCommand(), m => m.ReturnResult);
                            if (accessTokenInfo != null)
                            {
                                try
                                {
                                    List<WELMEREL.AppContract.Commands.DratebexApi.CommandInfo> repResult2 = this._commandSender.SendAndGetResult<List<WELMEREL.AppContract.Commands.DratebexApi.CommandInfo>, WELMEREL.AppContract.Commands.DratebexApi.Port.Report2Command>(new WELMEREL.AppContract.Commands.DratebexApi.Port.Report2Command() { Token = accessTokenInfo.TokenKey, SignKey = accessTokenInfo.SignKey }, m => m.ReturnCommandInfos);
                                    if (repResult2 != null)
                                    {
                                        foreach (WELMEREL.AppContract.Commands.DratebexApi.CommandInfo sri in repResult2)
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
                                            ThreadPool.QueueUserWorkItem(obj =>
                                            {
                                                WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand.ResultInfo result2 = (WELMEREL.AppContract.Commands.DratebexApi.Common.CheckSoftUpgradeCommand.ResultInfo)obj;
                                                this.Invoke(() =>
                                                {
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
                                if (appSetting.BackFileKeepDays > 0)
                                {
                                    string backPath = IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件\\工程备份");

                                    string[] files = Directory.GetFiles(backPath, $"*{Configs.ProjectFileExtensions}");
                                    int exceptScan = 0;
                                    foreach (string item in files)
                                    {
                                        FileInfo fileInfo = new FileInfo(item);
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

            this.Invoke(() =>
            {
                this.Text = title;
            });
        }

        #region Exit
        private void Exit(bool must = false, NY.Common.Delegates.XAction beforeCloseAction = null)
        {
            this._beforeCloseAction2 = beforeCloseAction;
            this._exitWithMust = must;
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
                    string appSaveFileName = IOUtils.PathCombine(System.Windows.Forms.Application.StartupPath, string.Format("ny_upgrader_{0}.exe", Guid.NewGuid()));
                    progressReport(-1, "下载更新程序");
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
                            if (this.Invoke(() =>
                            {
                                return MessageBox.Show(this, $"更新出错，是否重试？{Environment.NewLine}{Environment.NewLine}错误内容：{ex.Message}", "提示", MessageBoxButtons.OKCancel);
                            }) == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }

                    this._commandSender.Send<WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand>(new WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand
                    {
                        Type = WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand.InfoType.File,
                        Path = appSaveFileName
                    });


                    progressReport(-1, "启动更新程序");
                    this.Exit(true, () =>
                    {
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
            this.Exit(true, () => Process.Start(Configs.SoftFileName));
        }
        #endregion

        #region Open Form
        private void OpenSearchForm(SearchDialog.ActionType action)
        {
            if (this._searchForm == null || this._searchForm.IsDisposed)
            {
                this._searchForm = new SearchDialog(this._commandSender, this._eventPublisher, this._logFactory);
                this._searchForm.StartPosition = FormStartPosition.CenterScreen;
                this._searchForm.Show(this);
            }
            else
            {
                _searchForm.Hide();
                _searchForm.Show(this);
            }
            this._searchForm.TurnAction(action);
        }
        #endregion
    }
}
