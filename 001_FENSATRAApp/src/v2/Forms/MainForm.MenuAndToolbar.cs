/*
 * Wires the main form's top menu, toolbar and tray menu to the rest of the program. Most click
 * handlers only build a command object and give it to _commandSender, so the actual work is done
 * by whichever bus handler receives it. A few handlers publish an event through _eventPublisher,
 * call OpenSearchForm, or run a held delegate instead. All quit and restart paths go through Exit;
 * the restart variants also pass a callback that launches Configs.SoftFileName as a new process.
 * The table tool button keeps a single floating TableToolForm in _tableToolForm and feeds it the
 * _currentTable* fields on every open click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Components;
using NY.Common.Logging;
using NY.Common.Delegates;
using FENSATRA.App.v2.Utils;
using System.IO;
using WELMEREL.AppContract.Commands.DratebexApi.Actions;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DratebexApi;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.AppContract.Commands.CenterForms.Settings;
using WELMEREL.AppContract.Commands.CenterForms.Cells;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.SystemTemplateManager;
using WELMEREL.AppContract.Events.ProjectExampleManager;
using WELMEREL.AppContract.Events.UserSession;
using FENSATRA.App.v2.Forms.Common;
using System.Web;
using WELMEREL.Contract;
using WELMEREL.AppContract.Events.AppSettings;
using WELMEREL.AppContract.Events.UserTemplates;
using CommandInfo = NY.Common.Models.CommandInfo;
using OpenGcYunCommand = WELMEREL.AppContract.Commands.ProjectManager.OpenGcYunCommand;

namespace FENSATRA.App.v2.Forms
{
    public partial class MainForm : Form,
        ICommandHandler<SetButtonEnableCommand>,
        ICommandHandler<OfflineCommand>,
        ICommandHandler<ShowPopUpMessageCommand>,
        ICommandHandler<ShowPopUpWindowsCommand>,
        ICommandHandler<ReStartSoftCommand>,
        ICommandHandler<TurnRightTabPageCommand>,
        ICommandHandler<ShowStatusTextCommand>,
        ICommandHandler<ExecuteServerCommandInfoCommand>,
        ICommandHandler<ShowHelpPageCommand>,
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
        ICommandHandler<ShowNotifyCommand>,
        ICommandHandler<OpenFileCommand>,
        IEventHandler<CloseProjectEvent>,
        IEventHandler<OpenProjectEvent>,
        IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowInfoEvent>,
        IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowSubInfoEvent>,
        IEventHandler<WELMEREL.AppContract.Events.ProjectManager.ShowEmptyEvent>,

        IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowInfoEvent>,
        IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowUserLiEvent>,
        IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowEmptyEvent>,

        IEventHandler<WELMEREL.AppContract.Events.SystemTemplateManager.ShowInfoEvent>,
        IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowInfoEvent>,
        IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowLiEvent>,
        IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowEmptyEvent>,
        IEventHandler<WELMEREL.AppContract.Events.ProjectExampleManager.ShowInfoEvent>,
        IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent>,
        IEventHandler<WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent>,
        IEventHandler<SaveProvinceAndProfessionEvent>,
        IEventHandler<UserStateChangeEvent>
        

    {
        #region topMenu
        #region Menu project

        // Opens the tag setting dialog in Edit mode with a null final argument. The dialog is
        // modal and owned by this form.
        private void TopMenuOfSystemOfDefaultProjectInfo_Click(object sender, EventArgs e) {
            // The using block disposes the dialog once ShowDialog returns, so every click builds a
            // fresh dialog with no state left over from the last one.
            using (var dialog = new TagSettingDialog(_commandSender, _eventPublisher, _logFactory, TagSettingDialog.Mode.Edit, null)) {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                // ShowDialog(this) blocks this handler until the user closes the dialog, and it
                // keeps the dialog above the main window.
                dialog.ShowDialog(this);
            }
        }
        #endregion

        #region Menu file

        // Sends the same ClearSelectCellsLinkCommand as TopMenu_Format_Date_Clear_Click, so both
        // menu entries lead to the same action.
        private void TopMenuOfFileOfClearSelectCellsLink_Click(object sender, EventArgs e) {
            _commandSender.Send(new ClearSelectCellsLinkCommand());
        }

        // The command carries no fields, so its handler alone decides whether the selected cells
        // end up locked or unlocked.
        private void TopMenuOfFileOfCellLock_Click(object sender, EventArgs e) {
            _commandSender.Send(new SetLockOrUnlockCommand());
        }

        //System
        private void TopMenu_Project_Exit_Click(object sender, EventArgs e) {
            // A plain quit passes false and no callback to Exit. The relogin and restart handlers
            // differ from this only in passing true and a launch callback.
            Exit(false, null);
        }
        private void TopMenu_Project_ReLogin_Click(object sender, EventArgs e) {
            // The callback starts Configs.SoftFileName as a new process. It runs only if Exit
            // invokes it, so the relaunch depends on Exit calling the callback after its own
            // shutdown steps.
            Exit(true, () => {
                System.Diagnostics.Process.Start(FENSATRA.App.v2.Utils.Configs.SoftFileName);
            });
        }

        //Project menu
        private void TopMenu_Project_Close_Click(object sender, EventArgs e) {
            // Only asks the bus to close the project. The form reacts to the result through its
            // CloseProjectEvent handler, not here.
            _commandSender.Send(new CloseProjectCommand());
        }

        //Office menu
        private void TopMenu_Project_PrintView_Click(object sender, EventArgs e) {
            _commandSender.Send(new PrintViewCommand());
        }
        private void TopMenu_Project_Print_Click(object sender, EventArgs e) {
            _commandSender.Send(new PrintCommand());
        }

        //Backup menu
        private void TopMenu_Project_BackupCurrentProject_Click(object sender, EventArgs e) {
            _commandSender.Send(new BackupCurrentProjectCommand());
        }
        private void TopMenu_Project_Export_Click(object sender, EventArgs e) {
            // MainForm itself declares ICommandHandler<ShowExportDataCommand>, so the bus can
            // route this command back to this form.
            _commandSender.Send(new ShowExportDataCommand());
        }
        private void TopMenu_Project_Import_Click(object sender, EventArgs e) {
            // ShowDeletePkg is set to true here and also in TopTool_Backup_Import_Click, so both
            // import entries open the import view with the delete option enabled.
            _commandSender.Send(new ShowImportDataCommand { ShowDeletePkg = true });
        }
        private void TopMenu_Project_Backup_Click(object sender, EventArgs e) {
            // MainForm declares ICommandHandler<ShowBackupCommand>, so this request can also come
            // back to this form's own handler.
            _commandSender.Send(new ShowBackupCommand());
        }

        //Copy
        private void TopMenu_Project_Copy_Click(object sender, EventArgs e) {
            _commandSender.Send(new CopyCurrentProjectCommand());
        }

        private void TopMenu_Project_BuildBYD_Click(object sender, EventArgs e) {
            // Sends the same command as TopTool_BaoYan_Click, so the menu item and the toolbar
            // button act on the selected node in the same way.
            _commandSender.Send(new BuildBydForSelectedNodeCommand());
        }

        //Setting
        private void TopMenu_Project_ProjectInfo_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowProjectAllSettingFormCommand());
        }

        //New
        private void TopMenu_Project_Create_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowCreateProjectFormCommand());
        }

        //Open form
        private void TopMenu_Project_OpenProject_Click(object sender, EventArgs e) {
            // DeleteEnabled = true lets the project manager opened from this menu offer deletion.
            // Other senders of ShowProjectManagerCommand can leave it off.
            _commandSender.Send(new ShowProjectManagerCommand { DeleteEnabled = true });
        }
        #endregion

        #region File menu

        //Random
        private void TopMenu_File_Random_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowCellRandomCommand());
        }

        //Collection
        private void TopMenuOfFileOfCollectionAll_Click(object sender, EventArgs e) {
        }
        private void TopMenu_File_BuildOriginalRecord_Click(object sender, EventArgs e) {
            // The same command is sent by TopTool_BuildOriginalRecord_Click, so both entries build
            // the record for the currently selected node.
            _commandSender.Send(new BuildOrinigalRecordForSelectedNodeCommand());
        }
        #endregion

        #region Cloud menu
        private void TopTool_Backup_Yun_Click(object sender, EventArgs e) {
            // OpenGcYunCommand is aliased at the top of the file to the ProjectManager namespace,
            // which picks that type over any other command with the same name.
            // TopMenu_Project_YunBackup_Click sends the same command.
            _commandSender.Send(new OpenGcYunCommand());
        }

        //Backup menu
        private void TopTool_Backup_BackupCurrentProject_Click(object sender, EventArgs e) {
            _commandSender.Send(new BackupCurrentProjectCommand());
        }

        //Backup
        private void TopTool_Backup_Export_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowExportDataCommand());
        }
        private void TopTool_Backup_Import_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowImportDataCommand { ShowDeletePkg = true });
        }
        private void TopMenu_Project_YunBackup_Click(object sender, EventArgs e) {
            _commandSender.Send(new OpenGcYunCommand());
        }
        #endregion

        #region Edit menu
        private void TopMenu_Edit_Replace_Click(object sender, EventArgs e) {
            // Search and replace do not go through the bus. OpenSearchForm is called directly on
            // this form, and only the ActionType differs between Find and Replace.
            this.OpenSearchForm(SearchDialog.ActionType.Replace);
        }
        private void TopMenu_Edit_Find_Click(object sender, EventArgs e) {
            this.OpenSearchForm(SearchDialog.ActionType.Search);
        }
        private void TopMenu_Edit_Cut_Click(object sender, EventArgs e) {
            _commandSender.Send(new CutCommand());
        }
        private void TopMenu_Edit_Copy_Click(object sender, EventArgs e) {
            _commandSender.Send(new CopyCommand());
        }
        private void TopMenu_Edit_Paste_Click(object sender, EventArgs e) {
            _commandSender.Send(new PasteCommand());
        }
        private void TopMenu_Edit_UnDo_Click(object sender, EventArgs e) {
            // Undo and redo are plain commands with no arguments, so the handler's own history
            // decides what gets reverted.
            _commandSender.Send(new UnDoCommand());
        }
        private void TopMenu_Edit_ReDo_Click(object sender, EventArgs e) {
            _commandSender.Send(new ReDoCommand());
        }
        private void TopMenu_Edit_PasteWhat_Click(object sender, EventArgs e) {
            _commandSender.Send(new PasteWhatCommand());
        }
        private void TopMenu_Edit_SelectAll_Click(object sender, EventArgs e) {
            _commandSender.Send(new SelectAllCommand());
        }
        private void TopMenu_Edit_Clear_Text_Click(object sender, EventArgs e) {
            // The Clear submenu sends a separate command for each kind of content (text, image,
            // formula, format, all), so each entry clears only its own part of the selected cells.
            _commandSender.Send(new DeleteTextCommand());
        }
        private void TopMenu_Edit_Clear_Image_Click(object sender, EventArgs e) {
            _commandSender.Send(new DeleteImageCommand());
        }
        private void TopMenu_Edit_Clear_ExcelFormula_Click(object sender, EventArgs e) {
            _commandSender.Send(new DeleteExcelFormulaCommand());
        }
        private void TopMenu_Edit_Clear_Format_Click(object sender, EventArgs e) {
            _commandSender.Send(new ClearFormatCommand());
        }
        private void TopMenu_Edit_Clear_All_Click(object sender, EventArgs e) {
            _commandSender.Send(new ClearAllCommand());
        }

        //Insert
        private void TopMenu_Edit_InsertImage_FromFile_Click(object sender, EventArgs e) {
            _commandSender.Send(new InsertImageFromFileCommand());
        }
        private void TopMenu_Edit_InsertImage_CutScreen_Click(object sender, EventArgs e) {
            _commandSender.Send(new InsertImageFromCutScreenCommand());
        }
        private void TopMenu_Edit_InsertImage_Sign1_Click(object sender, EventArgs e) {
            // The three signature entries send the same command and differ only in the ImageType
            // value: Sign1, Sign2 or Sign3.
            _commandSender.Send(new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Sign1 });
        }
        private void TopMenu_Edit_InsertImage_Sign2_Click(object sender, EventArgs e) {
            _commandSender.Send(new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Sign2 });
        }
        private void TopMenu_Edit_InsertImage_Sign3_Click(object sender, EventArgs e) {
            _commandSender.Send(new InsertDefaultImageCommand { Image = InsertDefaultImageCommand.ImageType.Sign3 });
        }

        //Remove
        private void TopMenu_Edit_RemoveImage_Click(object sender, EventArgs e) {
            // Uses the same DeleteImageCommand as TopMenu_Edit_Clear_Image_Click.
            _commandSender.Send(new DeleteImageCommand());
        }
        #endregion

        #region Format menu
        private void TopMenu_Format_CellProperty_Click(object sender, EventArgs e) {
            // The command carries no cell reference, so the handler acts on whatever cells are
            // currently selected.
            _commandSender.Send(new EditCellPropertyCommand());
        }

        private void TopMenu_Format_Date_Add_Click(object sender, EventArgs e) {
            _commandSender.Send(new AddDateLinkCommand());
        }
        private void TopMenu_Format_Date_Clear_Click(object sender, EventArgs e) {
            _commandSender.Send(new ClearSelectCellsLinkCommand());
        }

        private void TopMenu_Format_Checkbox_Add_Click(object sender, EventArgs e) {
            _commandSender.Send(new SetCheckBoxCommand());
        }
        private void TopMenu_Format_Checkbox_Remove_Click(object sender, EventArgs e) {
            _commandSender.Send(new RemoveCheckboxCommand());
        }

        private void TopMenu_Format_SetRemark_Click(object sender, EventArgs e) {
            _commandSender.Send(new EditCellRemarkCommand());
        }

        private void TopMenu_Format_PageSetting_Click(object sender, EventArgs e) {
            // Page setup is sent as PrintPageSetupCommand, which is separate from PrintCommand and
            // PrintViewCommand.
            _commandSender.Send(new PrintPageSetupCommand());
        }
        #endregion
        #endregion

        #region TopTool
        private void TopTool_ReStart_Click(object sender, EventArgs e) {
            // Does the same as the relogin menu item: Exit with true plus a callback that starts
            // Configs.SoftFileName again.
            Exit(true, () => {
                System.Diagnostics.Process.Start(FENSATRA.App.v2.Utils.Configs.SoftFileName);
            });
        }
        #endregion

        #region TopTool
        private void TopTool_Paint(object sender, PaintEventArgs e) {
            var ts = (ToolStrip)sender;
            // DrawBorder takes its edges in the order left, top, right, bottom. The first three
            // are drawn at width 0 with style None in the strip's own BackColor. Only the bottom
            // edge gets a 1 pixel solid line in SystemColors.ActiveBorder, which separates the
            // toolbar from the content below it.
            ControlPaint.DrawBorder(e.Graphics, ts.ClientRectangle, ts.BackColor, 0, ButtonBorderStyle.None, ts.BackColor, 0, ButtonBorderStyle.None, ts.BackColor, 0, ButtonBorderStyle.None, SystemColors.ActiveBorder, 1, ButtonBorderStyle.Solid);
        }

        private void TopTool_Find_Click(object sender, EventArgs e) {
            // Does the same as TopMenu_Edit_Find_Click.
            this.OpenSearchForm(SearchDialog.ActionType.Search);
        }

        private void TopTool_CapationUpdate_Click(object sender, EventArgs e) {
            _commandSender.Send(new UpdateCapationForCurrentXiangNodeCommand());
        }

        private void TopTool_Service_Click(object sender, EventArgs e) {
            // SendAndGetResult sends the command and then reads ReturnCommandInfo from it with the
            // selector, so the handler must fill that property while it handles the command. The
            // resulting CommandInfo goes directly to ExecuteServerCommand.
            var command = _commandSender.SendAndGetResult<CommandInfo, AskServiceCommand>(new AskServiceCommand(), m => m.ReturnCommandInfo);
            ExecuteServerCommand(command);
        }
        private void TopTool_OnlineCourse_Click(object sender, EventArgs e) {
            // Uses the same request-then-execute pattern as TopTool_Service_Click; only the
            // command type differs.
            var command = _commandSender.SendAndGetResult<CommandInfo, OpenCourseCommand>(new OpenCourseCommand(), m => m.ReturnCommandInfo);
            ExecuteServerCommand(command);
        }
        private void TopTool_Buy_Click(object sender, EventArgs e) {
            // Uses the same pattern again, with BuyCommand.
            var command = _commandSender.SendAndGetResult<CommandInfo, BuyCommand>(new BuyCommand(), m => m.ReturnCommandInfo);
            ExecuteServerCommand(command);
        }
        private void TopTool_EditProjectInfo_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowProjectSettingFormCommand());
        }

        private void TopTool_Collect_Click(object sender, EventArgs e) {
            _commandSender.Send(new CollectionSelectedNodeCommand());
        }
        private void TopTool_Li_Click(object sender, EventArgs e) {
            // The button's Checked state acts as the open-or-close switch. When it is unchecked,
            // the tool form is shown or refreshed; when it is checked, the tool form is closed.
            if (!TopTool_Li.Checked) {
                // Only one TableToolForm exists at a time. A new one is built only when the field
                // is null, and the field is set back to null by the second callback.
                if (_tableToolForm == null) {
                    _tableToolForm = new TableToolForm(_commandSender, _eventPublisher, _logFactory,
                        () => {
                            // Invoke runs the update on the form's UI thread. This lets the
                            // callback change TopTool_Li even when the tool form raises it from
                            // another thread.
                            this.Invoke(() => {
                                TopTool_Li.Checked = true;
                            });
                        }, 
                        () => {
                            // The field is cleared before the button is unchecked, so the next
                            // click creates a new form instead of reusing the closed one.
                            _tableToolForm = null;
                            this.Invoke(() => {
                                TopTool_Li.Checked = false;
                            });
                        });

                    _tableToolForm.StartPosition = FormStartPosition.Manual;
                    // Places the tool form at the main window's top right corner, 10 pixels in
                    // from both edges. For example, a window at X=100 and width 1200 with a tool
                    // form 300 wide gives X = 100 + 1200 - 300 - 10 = 990, and Y is the window's Y
                    // plus 10.
                    _tableToolForm.Location = new System.Drawing.Point(this.Location.X + this.Width - _tableToolForm.Width - 10, this.Location.Y + 10);
                    _tableToolForm.Show(this);
                }

                // SetData runs on both new and existing forms, so each click pushes the current
                // table name, uri, id, load action, upload flag and content function into the tool
                // form.
                _tableToolForm.SetData(_currentTableName, _currentTableUri, _currentTableId,
                  _currentTableLoadLiAction, _currentTableUploadEnabled,
                  _currentTableGetContentFunc);
            } else {
                if (_tableToolForm != null) {

                    // Close does not clear _tableToolForm here. The field and the check mark are
                    // reset only through the second callback given at construction.
                    _tableToolForm.Close();
                }
            }
        }

        private void TopTool_QuicklyCreate_Click(object sender, EventArgs e) {
            // Runs the delegate held in _quicklyAddAction directly, with no bus round trip.
            _quicklyAddAction();
        }

        private void TopTool_CellSetting_SingleRandom_Click(object sender, EventArgs e) {
            // Each cell-setting entry sends its own Show...SettingCommand, one per random or Jian
            // variant, so adding a variant needs both a new command and a new menu item.
            _commandSender.Send(new ShowSingleRandomSettingCommand());
        }
        private void TopTool_CellSetting_MultipleRandom_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowMultipleRandomSettingCommand());
        }
        private void TopTool_CellSetting_Jian_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowJianSettingCommand());
        }
        private void TopTool_CellSetting_JianV3Setting_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowJianV3SettingCommand());
        }
        private void TopTool_CellSetting_JianV4Setting_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowJianV4SettingCommand());
        }
        private void TopTool_CellSetting_JianV42Setting_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowJianV42SettingCommand());
        }
        private void TopTool_CellSetting_PZHGL_Click(object sender, EventArgs e) {
            _commandSender.Send(new ShowHglSettingCommand());
        }
        private void TopTool_CellDesign_Click(object sender, EventArgs e) {
            // Checked is flipped by hand before publishing, so the event carries the new design
            // state. Reversing these two lines would publish the old state.
            TopTool_CellDesign.Checked = !TopTool_CellDesign.Checked;
            // DesignStatusChangeEvent is published rather than sent as a command, so any number of
            // subscribers can react. DateTime.Now records the local time of the toggle.
            _eventPublisher.Publish(new DesignStatusChangeEvent(TopTool_CellDesign.Checked, DateTime.Now));
        }
        private void TopTool_BaoYan_Click(object sender, EventArgs e) {
            _commandSender.Send(new BuildBydForSelectedNodeCommand());
        }

        private void TopTool_Exit_Click(object sender, EventArgs e) {
        }
        private void TopTool_Exit_ButtonClick(object sender, EventArgs e) {
            // ButtonClick is the event a ToolStripSplitButton raises for its main button part.
            // Clicking the drop-down arrow therefore does not exit.
            Exit(false, null);
        }
        private void TopTool_BuildOriginalRecord_Click(object sender, EventArgs e) {
            _commandSender.Send(new BuildOrinigalRecordForSelectedNodeCommand());
        }




        private void TopTool_Random_Click(object sender, EventArgs e) {
            // Does the same as TopMenu_File_Random_Click.
            _commandSender.Send(new ShowCellRandomCommand());
        }
        private void TopTool_Char_Click(object sender, EventArgs e) {
            _commandSender.Send(new InsertCharCommand());
        }
        private void TopTool_CutScreen_Click(object sender, EventArgs e) {
            // Does the same as TopMenu_Edit_InsertImage_CutScreen_Click; both capture the screen
            // into the selected cell.
            _commandSender.Send(new InsertImageFromCutScreenCommand());
        }

        private void TopTool_Nav_Click(object sender, EventArgs e) {
            // MainForm declares ICommandHandler<ShowGuideCommand>, so the bus can route this back
            // to this form.
            _commandSender.Send(new ShowGuideCommand());
        }
        private void TopTool_Print_Click(object sender, EventArgs e) {
            _commandSender.Send(new PrintCommand());
        }
        private void TopTool_PrintPreview_Click(object sender, EventArgs e) {
            _commandSender.Send(new PrintViewCommand());
        }

        private void TopTool_Export_Click(object sender, EventArgs e) {
            // ExportCommand is a different command from ShowExportDataCommand, which is sent by
            // the backup export entries.
            _commandSender.Send(new ExportCommand());
        }
        private void TopTool_MbRelation_Click(object sender, EventArgs e) {

        }

        #endregion

        #region NotifyMenu
        private void NotifyMenu_Exit_Click(object sender, EventArgs e) {
            // The tray icon's Exit item uses the same plain quit as the project menu: false and no
            // callback.
            Exit(false, null);
        }
        #endregion
    }
}
