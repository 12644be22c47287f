/*
 * Applies bus commands to the main window. It enables or disables groups of toolbar and menu
 * items, switches right-hand tabs, updates status text, and opens dialogs, pop-ups, help and toast
 * notifications. Most handlers wrap their control changes in Invoke so they run on the form's UI
 * thread. Keyboard shortcuts are kept in the shared _keysActions dictionary: the register and
 * unregister handlers change it, and ProcessCmdKey reads it before normal key handling. The tray
 * menu items restore the window and then send commands back through _commandSender, so they reach
 * the same handlers as any other sender.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Guide;
using FENSATRA.App.v2.Forms.PopUpTips;
using FENSATRA.App.Forms.Shared.PopUpTips;
using FENSATRA.App.v2.Utils;
using NY.Common.Utils;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.Common;
using Commands = WELMEREL.AppContract.Commands;

namespace FENSATRA.App.v2.Forms
{
    using Events = WELMEREL.AppContract.Events;

    /// <summary>
    ///     主窗体
    /// </summary>
    public partial class MainForm : Form,
        ICommandHandler<Commands.MainForm.SetButtonEnableCommand>,
        ICommandHandler<Commands.MainForm.OfflineCommand>,
        ICommandHandler<Commands.MainForm.ShowPopUpMessageCommand>,
        ICommandHandler<Commands.MainForm.ShowPopUpWindowsCommand>,
        ICommandHandler<Commands.MainForm.ReStartSoftCommand>,
        ICommandHandler<Commands.MainForm.TurnRightTabPageCommand>,
        ICommandHandler<Commands.MainForm.ShowStatusTextCommand>,
        ICommandHandler<ExecuteServerCommandInfoCommand>,
        ICommandHandler<Commands.Common.ShowHelpPageCommand>,
        ICommandHandler<Commands.MainForm.ShowSearchCommand>,
        ICommandHandler<Commands.MainForm.ShowGuideCommand>,
        ICommandHandler<Commands.MainForm.ShowChmCommand>,
        ICommandHandler<Commands.MainForm.ShowBackupCommand>,
        ICommandHandler<Commands.MainForm.ShowExportDataCommand>,
        ICommandHandler<Commands.MainForm.ShowImportDataCommand>,
        ICommandHandler<Commands.MainForm.RegisterKeysActionCommand>,
        ICommandHandler<Commands.MainForm.UnregisterKeysActionCommand>,
        ICommandHandler<Commands.MainForm.SetTableStatusCommand>,
        ICommandHandler<Commands.MainForm.SetFullScreenStatusCommand>,
        ICommandHandler<Commands.Common.ShowNotifyCommand>,
        ICommandHandler<Commands.MainForm.OpenFileCommand>,
        IEventHandler<Events.ProjectManager.CloseProjectEvent>,
        IEventHandler<Events.ProjectManager.OpenProjectEvent>,
        IEventHandler<Events.ProjectManager.ShowInfoEvent>,
        IEventHandler<Events.ProjectManager.ShowSubInfoEvent>,
        IEventHandler<Events.ProjectManager.ShowEmptyEvent>,
        IEventHandler<Events.TemplateManager.ShowInfoEvent>,
        IEventHandler<Events.TemplateManager.ShowUserLiEvent>,
        IEventHandler<Events.TemplateManager.ShowEmptyEvent>,
        IEventHandler<Events.SystemTemplateManager.ShowInfoEvent>,
        IEventHandler<Events.UserTemplates.ShowInfoEvent>,
        IEventHandler<Events.UserTemplates.ShowLiEvent>,
        IEventHandler<Events.UserTemplates.ShowEmptyEvent>,
        IEventHandler<Events.ProjectExampleManager.ShowInfoEvent>,
        IEventHandler<Events.TemplateManager.ShowRelationFormEvent>,
        IEventHandler<Events.TemplateManager.CloseRelationFormEvent>,
        IEventHandler<Events.AppSettings.SaveProvinceAndProfessionEvent>,
        IEventHandler<Events.UserSession.UserStateChangeEvent>
    {
        #region 托盘菜单 测试

        // Tray import item. It sends ShowImportDataCommand with ShowDeletePkg set to true, so
        // after a successful import the import handler below asks whether to delete the package
        // file.
        private void NotifyMenu_ImportData_Click(object sender, EventArgs e)
        {
            // A minimized window is shown, maximized and activated before the command is sent. A
            // window that is normal or maximized is left as it is.
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Maximized;
                Activate();
            }

            _commandSender.Send(new Commands.MainForm.ShowImportDataCommand
            {
                ShowDeletePkg = true
            });
        }

        // Tray export item. It uses the same restore step and then sends ShowExportDataCommand
        // with all default values.
        private void NotifyMenu_ExportData_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Maximized;
                Activate();
            }

            _commandSender.Send(new Commands.MainForm.ShowExportDataCommand());
        }

        // Tray cloud item. It uses the same restore step and then sends OpenGcYunCommand to the
        // project manager side.
        private void NotifyMenu_GcYun_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Maximized;
                Activate();
            }

            _commandSender.Send(new Commands.ProjectManager.OpenGcYunCommand());
        }

        // Toggles the window from the tray icon. Normal or maximized goes to minimized. Minimized
        // is always restored as maximized, even if the window was normal before it was minimized.
        private void NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Minimized;
            }
            else if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Maximized;
                Activate();
            }
        }

        #endregion

        #region 维护快捷键

        // Registered shortcuts take priority over the form's default key handling. keyData holds
        // both the key and its modifier flags, so a match must be exact. For example, an action
        // registered for Ctrl+S does not fire for Ctrl+Shift+S. A match returns true, which
        // consumes the key. This happens even when the stored action is null.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The null-conditional check sends both a null dictionary and an empty one straight to
            // base handling.
            if (_keysActions?.Count > 0)
            {
                foreach (var item in _keysActions)
                {
                    // Dictionary keys are unique, so at most one entry can match and the loop ends
                    // on the first match.
                    if (item.Key == keyData)
                    {
                        item.Value?.Invoke();
                        return true;
                    }
                }
            }

            // Keys with no registered action go to the normal handling of menus, accelerators and
            // dialog keys.
            return base.ProcessCmdKey(ref msg, keyData); // 恢复基本窗体操作
        }

        #endregion

        #region 事件订阅和命令处理

        #region ICommandHandler<SetButtonEnableCommand> 成员

        // Each nullable status selects one group of controls. A null status leaves that group
        // unchanged, so a sender can change one group without resetting the others. For example, a
        // command that sets only CellAboutButtonStatus = false disables cell design and the two
        // print-preview items, and leaves every other item alone. Once _formClose is set, the
        // handler returns before calling Invoke, so nothing is marshalled to a form that has
        // closed.
        void ICommandHandler<Commands.MainForm.SetButtonEnableCommand>.Handle(Commands.MainForm.SetButtonEnableCommand command)
        {
            // 窗体已关闭
            if (_formClose)
            {
                return;
            }

            this.Invoke(() =>
            {
                if (command.CellAboutButtonStatus != null)
                {
                    var status = command.CellAboutButtonStatus.Value;

                    TopTool_CellDesign.Enabled = status;
                    TopTool_PrintPreview.Enabled = status;
                    TopMenu_Project_PrintView.Enabled = status;
                }

                // This group covers the project-level toolbar buttons and menu items. It includes
                // the backup-current-project entry that appears in both the top menu and the
                // backup toolbar dropdown.
                if (command.OpenProjectAboutButtonStatus != null)
                {
                    var status = command.OpenProjectAboutButtonStatus.Value;

                    TopTool_ProjectInfo.Enabled = status;
                    TopTool_Print.Enabled = status;
                    TopTool_Export.Enabled = status;

                    TopMenu_Project_BackupCurrentProject.Enabled = status;
                    TopMenu_Project_Copy.Enabled = status;
                    TopMenu_Project_Print.Enabled = status;
                    TopMenu_Project_AllProjectInfo.Enabled = status;
                    TopMenu_Project_Close.Enabled = status;

                    TopTool_Backup_BackupCurrentProject.Enabled = status;
                }

                if (command.ProjectJianAboutButtonStatus != null)
                {
                    var status = command.ProjectJianAboutButtonStatus.Value;
                    TopTool_BuildOriginalRecord.Enabled = status;
                }

                if (command.ProjectStatisticalCellAboutButtonStatus != null)
                {
                    var status = command.ProjectStatisticalCellAboutButtonStatus.Value;
                    TopTool_Collect.Enabled = status;
                }

                if (command.ProjectXiangAboutButtonStatus != null)
                {
                    var status = command.ProjectXiangAboutButtonStatus.Value;
                    TopTool_CapationUpdate.Enabled = status;
                }

                // The quick-add action is stored only while the button is enabled. Disabling the
                // button clears _quicklyAddAction, even if the command also carries an action. For
                // example, true with action A stores A, and a later false stores null.
                if (command.QuicklyAddButtonStatus != null)
                {
                    var status = command.QuicklyAddButtonStatus.Value;

                    TopTool_QuicklyCreate.Enabled = status;
                    _quicklyAddAction = status ? command.QuicklyAddAction : null;
                }

                // Cell editing controls: clipboard, undo and redo, image insertion and removal,
                // and cell formatting items in the Edit and Format menus.
                if (command.CellEditAboutButtonStatus != null)
                {
                    var status = command.CellEditAboutButtonStatus.Value;

                    TopTool_CutScreen.Enabled = status;
                    TopTool_Char.Enabled = status;
                    TopTool_CellSetting.Enabled = status;
                    TopMenu_Format_PageSetting.Enabled = status;


                    TopMenu_Edit_Cut.Enabled = status;
                    TopMenu_Edit_Copy.Enabled = status;
                    TopMenu_Edit_Paste.Enabled = status;
                    TopMenu_Edit_UnDo.Enabled = status;
                    TopMenu_Edit_ReDo.Enabled = status;
                    TopMenu_Edit_PasteWhat.Enabled = status;
                    TopMenu_Edit_SelectAll.Enabled = status;
                    TopMenu_Edit_Clear.Enabled = status;
                    TopMenu_Edit_InsertImage.Enabled = status;
                    TopMenu_Edit_RemoveImage.Enabled = status;

                    TopMenu_Format_CellProperty.Enabled = status;
                    TopMenu_Format_DateSetting.Enabled = status;
                    TopMenu_Format_Checkbox.Enabled = status;
                    TopMenu_Format_SetRemark.Enabled = status;
                }

                // TopToolTest follows the same status as the BaoYan and random toolbar buttons.
                if (command.ProjectCellAboutButtonStatus != null)
                {
                    var status = command.ProjectCellAboutButtonStatus.Value;

                    TopTool_BaoYan.Enabled = status;
                    TopTool_Random.Enabled = status;

                    TopToolTest.Enabled = status;
                }
            });
        }

        #endregion

        #region ICommandHandler<OfflineCommand> 成员

        // An empty or null message is replaced by the default exit text. The callback given to
        // Exit shows the message on the UI thread. After the user clicks OK, OfflineButtonUrl is
        // opened only when it parses as an absolute URI with the http or https scheme.
        void ICommandHandler<Commands.MainForm.OfflineCommand>.Handle(Commands.MainForm.OfflineCommand command)
        {
            var message = command.Message;
            if (string.IsNullOrEmpty(message))
            {
                message = "接到系统指令需要退出软件";
            }
            Exit(true, () =>
            {
                this.Invoke(() =>
                {
                    if (DialogResult.OK == MessageBox.Show(this, message, @"提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation))
                    {
                        Uri offlineUri;
                        // For example, an absolute https address is opened with Process.Start. A
                        // relative path, or an absolute URI with another scheme such as file or
                        // ftp, fails the check and nothing is started.
                        if (!string.IsNullOrEmpty(command.OfflineButtonUrl)
                            && Uri.TryCreate(command.OfflineButtonUrl, UriKind.Absolute, out offlineUri)
                            && (offlineUri.Scheme == Uri.UriSchemeHttp || offlineUri.Scheme == Uri.UriSchemeHttps))
                        {
                            Process.Start(offlineUri.AbsoluteUri);
                        }
                    }
                });
            });
        }

        #endregion

        #region ICommandHandler<ShowPopUpMessageCommand> 成员

        // Copies the command's image, text, link and size into a TipsForm and hosts it in a
        // RightBottomTip pop-up. BringToFront runs after Show, so the tip form is raised above
        // other windows once the pop-up is displayed.
        void ICommandHandler<Commands.MainForm.ShowPopUpMessageCommand>.Handle(Commands.MainForm.ShowPopUpMessageCommand command)
        {
            this.Invoke(() =>
            {
                var showForm = new TipsForm(new TipsForm.Info
                {
                    ImageUrl = command.ImageUrl,
                    Summary = command.Summary,
                    Title = command.Title,
                    Url = command.Url,
                    Width = command.Width,
                    Height = command.Height
                });
                var param = new RightBottomTipParameter(showForm);
                var popup = new RightBottomTip();
                popup.Show(param);
                showForm.BringToFront();
            });
        }

        #endregion

        #region ICommandHandler<ShowPopUpWindowsCommand> 成员

        void ICommandHandler<Commands.MainForm.ShowPopUpWindowsCommand>.Handle(Commands.MainForm.ShowPopUpWindowsCommand command)
        {
            // Converts between the two Position enums by member name, ignoring case, so both enums
            // must use the same member names. A null position stays null and is passed on as null.
            var position = command.Position == null
                ? null
                : (PopUpWindows.Position?)EnumUtils.Parse<PopUpWindows.Position>(command.Position.Value.ToString(), true);

            this.Invoke(() =>
            {
                // A dialog blocks this handler until it closes. A modeless window returns at once.
                // TopMost is applied only in the modeless branch, so the command's TopMost value
                // has no effect on a dialog.
                if (command.IsDialog)
                {
                    var form = new PopUpWindows(_commandSender, _eventPublisher,
                        _logFactory, command.Url, command.Title, command.Width, command.Height, command.Resizeable, position);
                    form.ShowDialog(this);
                }
                else
                {
                    var form = new PopUpWindows(_commandSender, _eventPublisher, _logFactory, command.Url,
                        command.Title, command.Width, command.Height, command.Resizeable, position);
                    form.TopMost = command.TopMost;
                    form.Show(this);
                }
            });
        }

        #endregion

        #region ICommandHandler<ReStartSoftCommand> 成员

        // ReStart runs inside Invoke, so it always executes on the UI thread whichever thread sent
        // the command.
        void ICommandHandler<Commands.MainForm.ReStartSoftCommand>.Handle(Commands.MainForm.ReStartSoftCommand command)
        {
            this.Invoke(() =>
            {
                ReStart();
            });
        }

        #endregion



        #region ICommandHandler<ExecuteServerCommandInfoCommand> 成员

        // Forwards the server command code and parameter unchanged. No Invoke happens here, so
        // ExecuteServerCommand runs on the sender's thread.
        void ICommandHandler<ExecuteServerCommandInfoCommand>.Handle(ExecuteServerCommandInfoCommand command)
        {
            ExecuteServerCommand(command.CommandCode, command.CommandParameter);
        }

        #endregion

        #region ICommandHandler<ShowHelpPageCommand> 成员

        // Both checks run before any UI work. A missing help file, or a page whose name
        // Configs.GetHelpPageName maps to an empty value, raises a BizException instead of opening
        // help.
        void ICommandHandler<Commands.Common.ShowHelpPageCommand>.Handle(Commands.Common.ShowHelpPageCommand command)
        {
            if (!File.Exists(Configs.HelpFileName))
            {
                throw new BizException("帮助文档未找到");
            }

            // The page enum's member name is the lookup key for the help topic.
            var pageName = Configs.GetHelpPageName(command.Page.ToString());
            if (string.IsNullOrEmpty(pageName))
            {
                throw new BizException("该功能的帮助正在完善中,敬请期待");
            }

            // Invoke is called on the form carried by the command, not on this form. The help
            // window is still owned by this form.
            command.Form.Invoke(() =>
            {
                // fileName and pageName 注意大小写
                Help.ShowHelp(this, Configs.HelpFileName, HelpNavigator.Topic, pageName);
            });
        }

        #endregion

        #region ICommandHandler<TurnRightTabPageCommand> 成员

        // Template and variable tabs can be null. A command for a missing tab is ignored rather
        // than failing. Any value outside the handled cases throws.
        void ICommandHandler<Commands.MainForm.TurnRightTabPageCommand>.Handle(Commands.MainForm.TurnRightTabPageCommand command)
        {
            this.Invoke(() =>
            {
                switch (command.TabPage)
                {
                    // CellProperty and mbInfos both select TabPage21. Analysis and myInfos both
                    // select TabPage23. Each case compares first and skips the assignment when the
                    // page is already selected.
                    case Commands.MainForm.TurnRightTabPageCommand.TabPageType.CellProperty:
                    case Commands.MainForm.TurnRightTabPageCommand.TabPageType.mbInfos:
                        if (Tab2.SelectedTab != TabPage21)
                        {
                            Tab2.SelectedTab = TabPage21;
                        }

                        break;
                    case Commands.MainForm.TurnRightTabPageCommand.TabPageType.Analysis:
                    case Commands.MainForm.TurnRightTabPageCommand.TabPageType.myInfos:
                        if (Tab2.SelectedTab != TabPage23)
                        {
                            Tab2.SelectedTab = TabPage23;
                        }
                        break;
                    case Commands.MainForm.TurnRightTabPageCommand.TabPageType.Template:
                        if (_tab2Systemplate != null)
                        {
                            if (Tab2.SelectedTab != _tab2Systemplate)
                            {
                                Tab2.SelectedTab = _tab2Systemplate;
                            }
                        }

                        break;
                    case Commands.MainForm.TurnRightTabPageCommand.TabPageType.Variable:
                        if (_tab2CellVar != null)
                        {
                            if (Tab2.SelectedTab != _tab2CellVar)
                            {
                                Tab2.SelectedTab = _tab2CellVar;
                            }
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException("TabPage");
                }
            });
        }

        #endregion

        #region ICommandHandler<ShowStatusTextCommand> 成员

        // Uses the same closed-form guard as the button handler, so status updates sent during
        // shutdown are dropped.
        void ICommandHandler<Commands.MainForm.ShowStatusTextCommand>.Handle(Commands.MainForm.ShowStatusTextCommand command)
        {
            // 窗体已关闭
            if (_formClose)
            {
                return;
            }

            this.Invoke(() =>
            {
                StatusStripStatusText.Text = command.Text;
            });
        }

        #endregion

        #region ICommandHandler<ShowSearchCommand> 成员

        // Opens the shared search dialog in Search mode. The same OpenSearchForm path serves other
        // action types.
        void ICommandHandler<Commands.MainForm.ShowSearchCommand>.Handle(Commands.MainForm.ShowSearchCommand command)
        {
            OpenSearchForm(SearchDialog.ActionType.Search);
        }

        #endregion

        #region ICommandHandler<ShowGuideCommand> 成员

        // TopTool_Nav.Checked tracks whether the guide is open. The two callbacks passed to
        // NavForm set it to true and false. When it is checked, the current guide form is closed.
        // When it is unchecked, a new form is created only if none exists or the old one is
        // disposed. A live guide while the button is unchecked therefore produces no change.
        void ICommandHandler<Commands.MainForm.ShowGuideCommand>.Handle(Commands.MainForm.ShowGuideCommand command)
        {
            this.Invoke(() =>
            {
                if (TopTool_Nav.Checked)
                {
                    if (guideForm != null)
                    {
                        guideForm.Close();
                    }
                }
                else
                {
                    if (guideForm == null || guideForm.IsDisposed)
                    {
                        guideForm = new NavForm(_commandSender, _eventPublisher, _logFactory, () => { TopTool_Nav.Checked = true; }, () => { TopTool_Nav.Checked = false; });
                        guideForm.StartPosition = FormStartPosition.CenterScreen;
                        guideForm.Show(this);
                    }
                }
            });
        }

        #endregion

        #region ICommandHandler<ShowChmCommand> 成员

        // Opens the help file at its default page. A missing file raises the same BizException as
        // the topic handler. This handler does not use Invoke.
        void ICommandHandler<Commands.MainForm.ShowChmCommand>.Handle(Commands.MainForm.ShowChmCommand command)
        {
            if (File.Exists(Configs.HelpFileName))
            {
                Help.ShowHelp(this, Configs.HelpFileName);
            }
            else
            {
                throw new BizException("帮助文档未找到");
            }
        }

        #endregion

        #region ICommandHandler<ShowBackupCommand> 成员

        // Asks the project manager for the open project's file path. The last argument tells
        // BackupForm whether that path is non-empty. The backup callback sends its command before
        // it closes the form. The export, import and cloud callbacks close the form first and then
        // send their commands. The using block disposes the dialog after ShowDialog returns.
        void ICommandHandler<Commands.MainForm.ShowBackupCommand>.Handle(Commands.MainForm.ShowBackupCommand command)
        {
            // SendAndGetResult sends the query command and returns ReturnFilePath from it through
            // the selector lambda.
            var projectFilePath = _commandSender.SendAndGetResult<string, Commands.ProjectManager.GetCurrentOpenProjectFilePathCommand>(new Commands.ProjectManager.GetCurrentOpenProjectFilePathCommand(), m => m.ReturnFilePath);

            using (var dialog = new BackupForm(form =>
            {
                _commandSender.Send(new Commands.ProjectManager.BackupCurrentProjectCommand());
                form.Close();
            }, form =>
            {
                form.Close();
                _commandSender.Send(new Commands.MainForm.ShowExportDataCommand());
            }, form =>
            {
                form.Close();
                // This import path also sets ShowDeletePkg, so the delete-package prompt appears,
                // as it does for the tray import item.
                _commandSender.Send(new Commands.MainForm.ShowImportDataCommand
                {
                    ShowDeletePkg = true
                });
            }, form =>
            {
                form.Close();
                _commandSender.Send(new Commands.ProjectManager.OpenGcYunCommand());
            }, !string.IsNullOrEmpty(projectFilePath)))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region ICommandHandler<ShowExportDataCommand> 成员

        // Shows the export dialog modally, centered on this form, and passes the command's default
        // include-project flag through unchanged. The dialog is disposed when it closes.
        void ICommandHandler<Commands.MainForm.ShowExportDataCommand>.Handle(Commands.MainForm.ShowExportDataCommand command)
        {
            this.Invoke(() =>
            {
                using (var dialog = new ExportForm(_commandSender, _eventPublisher, _logFactory, command.DefulatIncludeProjectPath))
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.ShowDialog(this);
                }
            });
        }

        #endregion

        #region ICommandHandler<ShowImportDataCommand> 成员

        // ImportForm calls the lambda when an import finishes. The lambda first forwards the added
        // project file names to the caller's ImportCompletedAction, if one was given. Then, only
        // when ShowDeletePkg is set, it asks whether to delete the package. PackageFileNameIfHave
        // is passed to the dialog as the optional package to import.
        void ICommandHandler<Commands.MainForm.ShowImportDataCommand>.Handle(Commands.MainForm.ShowImportDataCommand command)
        {
            this.Invoke(() =>
            {
                using (var dialog = new ImportForm(_commandSender, _eventPublisher, _logFactory, importCompletedActionResult =>
                {
                    command.ImportCompletedAction?.Invoke(new Commands.MainForm.ShowImportDataCommand.ImportCompletedResult
                    {
                        AddProjectFileNames = importCompletedActionResult.AddProjectFileNames
                    });
                    // The caller's action runs before the delete prompt, so the package file still
                    // exists while that action runs. The package is deleted only when the user
                    // answers Yes.
                    if (command.ShowDeletePkg)
                    {
                        if (MessageBox.Show(this, "数据已导入，是否删除数据包？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            IOUtils.DeleteFile(importCompletedActionResult.PackageFileName);
                        }
                    }
                }, command.PackageFileNameIfHave))
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.ShowDialog(this);
                }
            });
        }

        #endregion

        #region ICommandHandler<RegisterKeysActionCommand> 成员

        // Keeps one action per key combination. Registering a key that already exists replaces its
        // action, so the last registration wins. The dictionary is changed here without Invoke.
        // ProcessCmdKey reads the same dictionary when keys are processed.
        void ICommandHandler<Commands.MainForm.RegisterKeysActionCommand>.Handle(Commands.MainForm.RegisterKeysActionCommand command)
        {
            if (_keysActions.ContainsKey(command.Keys))
            {
                _keysActions[command.Keys] = command.Action;
            }
            else
            {
                _keysActions.Add(command.Keys, command.Action);
            }
        }

        #endregion

        #region ICommandHandler<UnregisterKeysActionCommand> 成员

        // Removes the entry whatever action was registered for it. Unregistering a key that is not
        // present does nothing.
        void ICommandHandler<Commands.MainForm.UnregisterKeysActionCommand>.Handle(Commands.MainForm.UnregisterKeysActionCommand command)
        {
            if (_keysActions.ContainsKey(command.Keys))
            {
                _keysActions.Remove(command.Keys);
            }
        }

        #endregion

        #region ICommandHandler<SetTableStatusCommand> 成员

        // Saves the current table's name, URI, id, loader, upload flag and content getter in
        // fields, so the state is kept even while no table tool form is open.
        void ICommandHandler<Commands.MainForm.SetTableStatusCommand>.Handle(Commands.MainForm.SetTableStatusCommand command)
        {
            _currentTableUri = command.Uri;
            _currentTableLoadLiAction = command.LoadLiAction;
            _currentTableUploadEnabled = command.UploadEnabled;
            _currentTableGetContentFunc = command.GetTableContentFunc;
            _currentTableName = command.Name;
            _currentTableId = command.TableId;


            // When the table tool form exists, it receives the new data at once. This call is not
            // wrapped in Invoke.
            if (_tableToolForm != null)
            {
                _tableToolForm.SetData(_currentTableName, _currentTableUri,_currentTableId, _currentTableLoadLiAction,
                    command.UploadEnabled, command.GetTableContentFunc);
            }
        }

        #endregion

        #region ICommandHandler<SetFullScreenStatusCommand> 成员

        // true collapses the left panel of MainSplitContainer1 and the right panel of
        // MainSplitContainer2, leaving the middle area. false shows both panels again.
        void ICommandHandler<Commands.MainForm.SetFullScreenStatusCommand>.Handle(Commands.MainForm.SetFullScreenStatusCommand command)
        {
            this.Invoke(() =>
            {
                MainSplitContainer1.Panel1Collapsed = command.Status;
                MainSplitContainer2.Panel2Collapsed = command.Status;
            });
        }

        #endregion

        #region ICommandHandler<ShowNotifyCommand> 成员

        // The toast is queued on the thread pool, and that thread marshals back with Invoke.
        // Handle therefore returns at once, and the blocking wait for Invoke happens on the pool
        // thread, not on the sender. DurationSecond is passed through unchanged.
        void ICommandHandler<Commands.Common.ShowNotifyCommand>.Handle(Commands.Common.ShowNotifyCommand command)
        {
            // 异步弹窗提示
            ThreadPool.QueueUserWorkItem(obj =>
            {
                this.Invoke(() =>
                {
                    NY.Common.WinForm.Forms.ToastNotifications.Notification.ShowNotify(command.Content, command.DurationSecond);
                });
            });
        }

        #endregion

        #endregion
    }
}
