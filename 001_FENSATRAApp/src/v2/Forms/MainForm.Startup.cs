/*
 * Handles startup, shutdown, tab switching and the top menu for the main window, mostly by sending
 * commands through _commandSender and publishing events through _eventPublisher. When the window
 * is shown, it disables the action buttons and may offer a template upgrade. It then runs one
 * shared tail, finishAction, which loads templates and then opens a startup file, the quick-nav
 * choice, the most recent project or the project manager, in that priority. Closing asks for
 * confirmation unless _exitWithMust is set, then runs the two before-close hooks and closes every
 * live form kept in _inlucdeForms. Several menu items embed forms in Tab2 pages, and tab changes
 * are reported as LeftTabChangeEvent or RightTabChangeEvent values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi;
using WELMEREL.AppContract.Commands.DratebexApi.Actions;
using WELMEREL.AppContract.Commands.DratebexApi.Common;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Events.AppSettings;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectExampleManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.AppContract.Events.SystemTemplateManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.AppContract.Events.UserSession;
using WELMEREL.AppContract.Events.UserTemplates;
using WELMEREL.Cell;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Guide;
using WELMEREL.AppContract.Commands.ProjectManager;

namespace FENSATRA.App.v2.Forms
{
    public partial class MainForm
        : System.Windows.Forms.Form
            , ICommandHandler<SetButtonEnableCommand>
            , ICommandHandler<OfflineCommand>
            , ICommandHandler<ShowPopUpMessageCommand>
            , ICommandHandler<ShowPopUpWindowsCommand>
            , ICommandHandler<ReStartSoftCommand>
            , ICommandHandler<TurnRightTabPageCommand>
            , ICommandHandler<ShowStatusTextCommand>
            , ICommandHandler<ExecuteServerCommandInfoCommand>
            , ICommandHandler<ShowHelpPageCommand>
            , ICommandHandler<ShowSearchCommand>
            , ICommandHandler<ShowGuideCommand>
            , ICommandHandler<ShowChmCommand>
            , ICommandHandler<ShowBackupCommand>
            , ICommandHandler<ShowExportDataCommand>
            , ICommandHandler<ShowImportDataCommand>
            , ICommandHandler<RegisterKeysActionCommand>
            , ICommandHandler<UnregisterKeysActionCommand>
            , ICommandHandler<SetTableStatusCommand>
            , ICommandHandler<SetFullScreenStatusCommand>
            , ICommandHandler<ShowNotifyCommand>
            , ICommandHandler<OpenFileCommand>

            , IEventHandler<CloseProjectEvent>
            , IEventHandler<OpenProjectEvent>
            , IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowInfoEvent>
            , IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowSubInfoEvent>
            , IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowEmptyEvent>
            , IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowInfoEvent>
            , IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowUserLiEvent>
            , IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowEmptyEvent>
            , IEventHandler<WELMEREL.AppContract.Events.SystemTemplateManager.ShowInfoEvent>
            , IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowInfoEvent>
            , IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowLiEvent>
            , IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowEmptyEvent>
            , IEventHandler<WELMEREL.AppContract.Events.ProjectExampleManager.ShowInfoEvent>
            , IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent>
            , IEventHandler<WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent>
            , IEventHandler<SaveProvinceAndProfessionEvent>
            , IEventHandler<UserStateChangeEvent>
    {
        #region 初始化

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Every button-group flag in this command is false, so the window starts with these
            // actions disabled until later commands turn them back on.
            _commandSender.Send(new SetButtonEnableCommand()
            {
                CellAboutButtonStatus = false,
                OpenProjectAboutButtonStatus = false,
                ProjectCellAboutButtonStatus = false,
                ProjectJianAboutButtonStatus = false,
                CellEditAboutButtonStatus = false,
                ProjectStatisticalCellAboutButtonStatus = false,
                ProjectXiangAboutButtonStatus = false,
                QuicklyAddButtonStatus = false
            });

            StartBackgroundTask();
            // ResizeTopTool is also called from MainForm_Resize, so the top toolbar layout is
            // computed once when the window is shown and again on every resize.
            ResizeTopTool();

            //管理菜单
            if (_commandSender.SendAndGetResult(new CheckIsEditorCommand(), m => m.ReturnStatus))
            {
                // The management menu is made visible only when CheckIsEditorCommand returns true;
                // otherwise it keeps its designer visibility.
                TopMenu_Manager.Visible = true;
            }
            UpdateFormTitle();
            // The settings are read once here, and finishAction reads ShowQuickNav from this
            // snapshot even when it runs later, after an upgrade or import.
            var appSetting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
            //启动打开文件
            var startupFileName = _getOpenFileNameFunc?.Invoke();
            // finishAction is the common tail of startup. It runs directly when no upgrade is
            // offered, or from the upgrade or import completion callbacks. It always sends
            // LoadTemplateCommand first, then opens either the startup file or the first fallback
            // that applies.
            XAction finishAction = () =>
            {
                _commandSender.Send(new LoadTemplateCommand());
                //有打开文件就不用管
                if (!string.IsNullOrEmpty(startupFileName))
                {
                    // A startup file takes priority over every fallback, so no quick-nav dialog,
                    // recent project or project manager appears in that case.
                    _commandSender.Send(new OpenFileCommand
                    {
                        FileName = startupFileName
                    });
                }
                else
                {
                    // handler records whether some step has already taken over. It is a captured
                    // local because the quick-nav callbacks set it from inside their lambdas.
                    var handler = false;
                    //弹出面板快捷操作
                    if (!handler && appSetting.ShowQuickNav)
                    {
                        // Each of the four callbacks closes the dialog and sets handler. The first
                        // three also open the guide, the create-project form or the project
                        // manager. The fourth only closes the dialog but still counts as handled,
                        // so no recent project or project manager follows. If the dialog ends
                        // without any callback, handler stays false and the chain continues.
                        using (var f = new StartNavForm(_commandSender, _eventPublisher, _logFactory,
                                   form =>
                                   {
                                       form.Close();
                                       _commandSender.Send(new ShowGuideCommand());
                                       handler = true;
                                   },
                                   form =>
                                   {
                                       form.Close();
                                       _commandSender.Send(new ShowCreateProjectFormCommand());
                                       handler = true;
                                   },
                                   form =>
                                   {
                                       form.Close();
                                       _commandSender.Send(new ShowProjectManagerCommand());
                                       handler = true;
                                   },
                                   form =>
                                   {
                                       form.Close();
                                       handler = true;
                                   }
                               ))
                        {
                            f.StartPosition = FormStartPosition.CenterParent;
                            // ShowDialog blocks until the dialog closes, so handler already holds
                            // its final value when the next check reads it.
                            f.ShowDialog(this);
                        }
                    }
                    //打开最近的项目
                    if (!handler)
                    {
                        //最近打开的工程
                        var data = _commandSender.SendAndGetResult(new GetCurrentAccountHistoryCommand(), m => m.ReturnData);
                        // Only the first entry of NearestOpenProjects is tried; a null list gives
                        // a null p and skips the reopen.
                        var p = data.NearestOpenProjects?.FirstOrDefault();
                        // The recent project is reopened only when its path is non-empty, starts
                        // with Configs.UserUnityDataFolder and exists on disk; otherwise the chain
                        // falls through to the project manager.
                        if (!string.IsNullOrEmpty(p) && p.StartsWith(Configs.UserUnityDataFolder) && File.Exists(p))
                        {
                            _commandSender.Send(new OpenProjectCommand
                            {
                                ProjectFilePath = p
                            });
                            handler = true;
                        }

                    }
                    //打开工程管理
                    if (!handler)
                    {
                        // When the project manager is the last fallback, it is opened with
                        // DeleteEnabled set to false.
                        _commandSender.Send(new ShowProjectManagerCommand() { DeleteEnabled = false });
                    }
                }

            };

            // Because of the short-circuit &&, the upgrade check is not even sent when a startup
            // file was given. Startup then goes straight to finishAction.
            if (string.IsNullOrEmpty(startupFileName) && _commandSender.SendAndGetResult(new CheckNeedUpgradeCommand(), m => m.ReturnNeedStatus))
            {

                var upgradeTips = "模板可以更新了！";
                // The message dialog runs through Invoke, and btn receives the Code string of the
                // button the user pressed.
                var btn = this.Invoke(() =>
                {

                    return MessageDialog.ShowMessageAndGetResultCode(this, upgradeTips,
                        new List<MessageDialog.ButtonItem>()
                        {
                            new MessageDialog.ButtonItem()
                            {
                                // The codes "1", "2" and "3" are matched below. The third button
                                // is bound to Escape, so pressing Esc takes the no-update path.
                                Code = "1",
                                Text = "在线下载",
                            },
                            new MessageDialog.ButtonItem()
                            {
                                Code = "2",
                                Text = "导入模板包",
                            },
                            new MessageDialog.ButtonItem()
                            {
                                Code = "3",
                                Text = "暂不更新",
                                Key = Keys.Escape,
                            }
                        });
                });
                // With "1", finishAction is deferred and runs only when the upgrade command
                // invokes its CompletedAction.
                if (btn == "1")
                {
                    _commandSender.Send(new UpgradeCommand()
                    {
                        CompletedAction = () =>
                        {
                            finishAction();
                        }
                    });
                }
                else if (btn == "2")
                {
                    // With "2", finishAction runs from ImportCompletedAction; the import result
                    // argument is ignored.
                    _commandSender.Send(new ShowImportDataCommand()
                    {
                        ImportCompletedAction = (result) =>
                        {
                            finishAction();
                        }
                    });
                }
                else if (btn == "3")
                {
                    finishAction();
                }
                else
                {
                    // Any code other than the three button codes throws instead of continuing
                    // startup.
                    throw new ArgumentOutOfRangeException("code");
                }
            }
            else
            {
                finishAction();
            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When _exitWithMust is set, both the setting check and the confirmation prompt are
            // skipped.
            if (!_exitWithMust)
            {
                // The ExitNotPrompt setting, when true, suppresses the confirmation box.
                var notPrompt = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting.ExitNotPrompt);

                if (notPrompt == false)
                {
                    if (MessageBox.Show("确认要退出软件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Cancelling returns before the hooks below, so nothing is torn down and
                        // the window stays open.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // The two before-close hooks run in this order, and a null hook is skipped.
            _beforeCloseAction1?.Invoke();
            _beforeCloseAction2?.Invoke();
            // _formClose is set before the embedded forms are closed, so it is already true while
            // their close handlers run.
            _formClose = true;
            // _inlucdeForms holds the template editor forms added from the management menu;
            // entries that are null or already disposed are skipped.
            foreach (var f in _inlucdeForms)
            {
                if (f != null && !f.IsDisposed)
                {
                    f.Close();
                }
            }
        }
        #endregion

        #region 界面事件
        /// <summary>
        /// 改变形态
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            ResizeTopTool();
        }

        /// <summary>
        /// Tab1切换
        /// </summary>
        private void Tab1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mapping is not in name order: TabPage11 gives Left1, TabPage13 gives Left2 and
            // TabPage12 gives Left3. Any other tab publishes nothing.
            var t = (System.Windows.Forms.TabControl)sender;
            if (t.SelectedTab == TabPage11)
            {
                _eventPublisher.Publish(new LeftTabChangeEvent(LeftTabChangeEvent.Page.Left1));
            }
            else if (t.SelectedTab == TabPage13)
            {
                _eventPublisher.Publish(new LeftTabChangeEvent(LeftTabChangeEvent.Page.Left2));
            }
            else if (t.SelectedTab == TabPage12)
            {
                _eventPublisher.Publish(new LeftTabChangeEvent(LeftTabChangeEvent.Page.Left3));
            }
        }

        /// <summary>
        /// Tab2切换
        /// </summary>
        private void Tab2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lazily created pages _tab2CellVar and _tab2Systemplate map to Right2 and Right3.
            // Every tab whose Name starts with _tabTemplateFileTabNamePrefix shares the single
            // value Right5.
            var t = (System.Windows.Forms.TabControl)sender;
            if (t.SelectedTab == TabPage21)
            {
                _eventPublisher.Publish(new RightTabChangeEvent(RightTabChangeEvent.Page.Right1));
            }
            else if (t.SelectedTab == _tab2CellVar)
            {
                _eventPublisher.Publish(new RightTabChangeEvent(RightTabChangeEvent.Page.Right2));
            }
            else if (t.SelectedTab == _tab2Systemplate)
            {
                _eventPublisher.Publish(new RightTabChangeEvent(RightTabChangeEvent.Page.Right3));
            }
            else if (t.SelectedTab == TabPage23)
            {
                _eventPublisher.Publish(new RightTabChangeEvent(RightTabChangeEvent.Page.Right4));
            }
            else if (t.SelectedTab.Name.StartsWith(_tabTemplateFileTabNamePrefix))
            {
                _eventPublisher.Publish(new RightTabChangeEvent(RightTabChangeEvent.Page.Right5));
            }


        }

        /// <summary>
        /// 左右分割条按下
        /// </summary>
        private void MainSplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // After a drag, focus is moved into Panel1, but only when the container reports
            // CanFocus.
            var c = (NY.Common.WinForm.UserControls.SplitContainer)sender;
            if (c.CanFocus)
            {
                c.Panel1.Focus();
            }
        }

        // Same focus handling as the first splitter, applied to the second container.
        private void MainSplitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            var c = (NY.Common.WinForm.UserControls.SplitContainer)sender;
            if (c.CanFocus)
            {
                c.Panel1.Focus();
            }
        }


        #endregion

        #region 顶部菜单

        #region 模板

        /// <summary>
        /// 切换模板
        /// </summary>
        private void TopMenuOfTemplateOfSwitch_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowSwitchFormCommand());
        }



        /// <summary>
        /// 模板文件管理器
        /// </summary>
        private void TopMenuOfTemplateOfManager_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowTemplateManagerCommand());
        }

        /// <summary>
        /// 模板库模板
        /// </summary>
        private void TopMenuOfTemplateOfSystemTemplate_Click(object sender, EventArgs e)
        {
            // The system-template page is created on the first click only; later clicks just
            // select it again.
            if (_tab2Systemplate == null)
            {
                _tab2Systemplate = new TabPage();
                _tab2Systemplate.Name = "_tab2systemplate";
                // TabIndex is set one past the current page count, for example 4 when Tab2 already
                // holds 3 pages.
                _tab2Systemplate.TabIndex = Tab2.TabPages.Count + 1;
                _tab2Systemplate.Text = "系统模板";
                _tab2Systemplate.UseVisualStyleBackColor = true;

                Tab2.Controls.Add(_tab2Systemplate);
                // A Form must have TopLevel set to false before it can be added to another
                // control's Controls, or WinForms rejects the add.
                _systemTemplateForm.TopLevel = false;
                _systemTemplateForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                _systemTemplateForm.Dock = DockStyle.Fill;
                _tab2Systemplate.Controls.Add(_systemTemplateForm);
                _systemTemplateForm.Show();
            }
            // Selecting this page raises Tab2_SelectedIndexChanged when the selection actually
            // changes, which publishes Right3.
            Tab2.SelectedTab = _tab2Systemplate;
        }


        /// <summary>
        /// 检查更新标准
        /// </summary>
        private void TopMenuOfTemplateOfCheckUpgrade_Click(object sender, EventArgs e)
        {
            // Unlike the startup path, this menu upgrade only reloads templates when it completes
            // and does not open any project.
            _commandSender.Send(new UpgradeCommand()
            {
                CompletedAction = () =>
                {
                    _commandSender.Send(new LoadTemplateCommand());
                }
            });
        }

        #endregion

        #region 帮助
        /// <summary>
        /// 关于
        /// </summary>
        private void TopMenuOfHelpOfAbout_Click(object sender, EventArgs e)
        {
            // The about dialog is modal and is disposed by the using block once it closes.
            using (var f = new AboutDialog (_commandSender, _eventPublisher, _logFactory))
            {
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// 快速导航栏
        /// </summary>
        private void TopMenu_Help_QuickNav_Click(object sender, EventArgs e)
        {
            // These are the same four choices as the startup quick-nav dialog, but without the
            // handler flag, since nothing follows this dialog.
            using (var f = new StartNavForm(_commandSender, _eventPublisher, _logFactory,
                       form =>
                       {
                           form.Close();
                           _commandSender.Send(new ShowGuideCommand());
                       },
                       form =>
                       {
                           form.Close();
                           _commandSender.Send(new ShowCreateProjectFormCommand());
                       },
                       form =>
                       {
                           form.Close();
                           _commandSender.Send(new ShowProjectManagerCommand());
                       },
                       form =>
                       {
                           form.Close();
                       }
                   ))
            {
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// 清除临时文件
        /// </summary>
        private void TopMenu_Help_ClearTempFile_Click(object sender, EventArgs e)
        {
            // amount is written inside the work lambda and read by the completion lambda, which
            // runs after the work finishes.
            var amount = 0;

            ProgressTaskForm.Start("清除临时文件", true, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                // The request passes int.MaxValue as the count limit and the current time as the
                // date bound. The returned count is stored for the completion message.
                amount = _commandSender.SendAndGetResult(new ClearTempFileOrFolderCommand()
                {
                    MaxAmount = int.MaxValue,
                    MaxDate = DateTime.Now
                }, m => m.ReturnClearAmount);
                progressReport(_sideMinWidth, null);
            }, (form) =>
            {
                // A result of zero shows no message; for example, 3 cleared items shows a message
                // reporting 3.
                if (amount > 0)
                {
                    MessageBox.Show(this, string.Format("已清除{0}项临时文件", amount));
                }
            }, null, null, _log, 500);
        }

        /// <summary>
        /// 在线课程
        /// </summary>
        private void TopMenuOfHelpOfOnlineCourse_Click(object sender, EventArgs e)
        {
            // The course command returns server command info, which ExecuteServerCommand then
            // carries out; the feedback item below follows the same two steps.
            var commandInfo = _commandSender.SendAndGetResult(new OpenCourseCommand(), m => m.ReturnCommandInfo);
            ExecuteServerCommand(commandInfo);
        }

        /// <summary>
        /// 使用手册
        /// </summary>
        private void TopMenuOfHelpOfChm_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowChmCommand());
        }

        /// <summary>
        /// 反馈
        /// </summary>
        private void TopMenuOfHelpOfFeedback_Click(object sender, EventArgs e)
        {
            var commandInfo = _commandSender.SendAndGetResult(new FeedbackCommand(), m => m.ReturnCommandInfo);
            ExecuteServerCommand(commandInfo);
        }

        #endregion

        #region 系统

        /// <summary>
        /// 系统设置
        /// </summary>
        private void TopMenuOfSystemOfSystemSetting_Click(object sender, EventArgs e)
        {
            // Owner is set and this window is also passed to ShowDialog, so the settings dialog
            // stays tied to the main window while it is modal.
            using (var f = new SoftwareSettingDialog(_commandSender, _eventPublisher, _logFactory))
            {
                f.Owner = this;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        private void TopMenuOfHelpOfAppUpdate_Click(object sender, EventArgs e)
        {
            // The work lambda returns the ResultInfo, which the completion lambda receives as
            // result and casts back.
            ProgressTaskForm.Start("检查更新", false, (progressReport, checkCancel, form) =>
            {
                progressReport(-1, null);
                var result = _commandSender.SendAndGetResult(new CheckSoftUpgradeCommand(), m => m.ReturnResultInfo);
                return result;
            }, (result, form) =>
            {
                var info = (CheckSoftUpgradeCommand.ResultInfo)result;
                // A null ResultInfo means there is no newer version, so only a notice is shown and
                // StartUpdate is not called.
                if (info == null)
                {
                    MessageBox.Show(this, "当前已经是最新版本！", "提示");
                    return;
                }
                StartUpdate(info.UpgraderAppDownloadUrl, info.UpgaderAppStartParameter);
            }, null, null, _log, 500);
        }
        #endregion

        #region 软件


        /// <summary>
        /// 打开2维表控件
        /// </summary>
        private void TopMenu_Help_CellVar_Click(object sender, EventArgs e)
        {
            //为了源码简洁，不封装内部细节
            if (_tab2CellVar == null)
            {
                // The CELL viewer page follows the same lazy, create-once pattern as the
                // system-template page and maps to Right2 in Tab2_SelectedIndexChanged.
                _tab2CellVar = new TabPage();
                _tab2CellVar.Name = "_tab2CellVar";
                _tab2CellVar.TabIndex = Tab2.TabPages.Count + 1;
                _tab2CellVar.Text = "CELL查看器";
                _tab2CellVar.UseVisualStyleBackColor = true;

                Tab2.Controls.Add(_tab2CellVar);
                _cellVarManagerForm.TopLevel = false;
                _cellVarManagerForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                _cellVarManagerForm.Dock = DockStyle.Fill;
                _tab2CellVar.Controls.Add(_cellVarManagerForm);
                _cellVarManagerForm.Show();
            }
            Tab2.SelectedTab = _tab2CellVar;
        }

        #endregion
        #endregion

        #region 测试菜单
        private void TopMenu_Manager_TemplateFileEditor_Click(object sender, EventArgs e)
        {
            // Unlike the other embedded pages, a new template-file page is created on every click.
            var tabPage = new TabPage();
            // The name starts with _tabTemplateFileTabNamePrefix, which is what
            // Tab2_SelectedIndexChanged matches to publish Right5. The suffix is a timestamp taken
            // to the second.
            tabPage.Name = $"{_tabTemplateFileTabNamePrefix}{DateTime.Now.ToString("yyyyMMddHHmmss")}";
            tabPage.TabIndex = Tab2.TabPages.Count + 1;
            tabPage.Text = "模板文件";
            tabPage.UseVisualStyleBackColor = true;
            Tab2.Controls.Add(tabPage);
            // _templateEditorFormCreator supplies a fresh editor form for each new page.
            var form = _templateEditorFormCreator();
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            tabPage.Controls.Add(form);
            form.Show();
            Tab2.SelectedTab = tabPage;
            // Adding the form to _inlucdeForms is what lets MainForm_FormClosing close it when the
            // main window shuts down.
            _inlucdeForms.Add(form);
        }
        #endregion



    }
}
