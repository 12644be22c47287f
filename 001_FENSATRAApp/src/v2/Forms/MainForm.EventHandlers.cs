/*
 * Implements the main form's reactions to bus commands and events: opening a file by its
 * extension, keeping the status bar text in step with the project and template views, refreshing
 * the title, and keeping the relation toolbar button checked while the relation form is shown.
 * Most handlers send new commands through `_commandSender` instead of changing controls directly,
 * so the button and status-text handlers elsewhere on this form do the actual UI work. Handlers
 * that touch controls or show dialogs go through the form's `Invoke`. Opening a project file
 * outside the user's project folder can first move it and its side folder there.
 */
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.WinForm.Basic;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.AppSettings;
using WELMEREL.AppContract.Events.ProjectExampleManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.AppContract.Events.SystemTemplateManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.AppContract.Events.UserSession;
using WELMEREL.AppContract.Events.UserTemplates;
using WELMEREL.AppContract.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NY.Common.Utils;
using ShowInfoEvent = WELMEREL.AppContract.Events.ProjectManager.ShowInfoEvent;
using ShowEmptyEvent = WELMEREL.AppContract.Events.ProjectManager.ShowEmptyEvent;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class MainForm : Form, ICommandHandler<SetButtonEnableCommand>, ICommandHandler<OfflineCommand>, ICommandHandler<ShowPopUpMessageCommand>, ICommandHandler<ShowPopUpWindowsCommand>,ICommandHandler<ReStartSoftCommand>, ICommandHandler<TurnRightTabPageCommand>, ICommandHandler<ShowStatusTextCommand>, ICommandHandler<ExecuteServerCommandInfoCommand>, ICommandHandler<ShowHelpPageCommand>, ICommandHandler<ShowSearchCommand>, ICommandHandler<ShowGuideCommand>,
        ICommandHandler<ShowChmCommand>, ICommandHandler<ShowBackupCommand>, ICommandHandler<ShowExportDataCommand>, ICommandHandler<ShowImportDataCommand>, ICommandHandler<RegisterKeysActionCommand>, ICommandHandler<UnregisterKeysActionCommand>, ICommandHandler<SetTableStatusCommand>, ICommandHandler<SetFullScreenStatusCommand>,
        ICommandHandler<ShowNotifyCommand>,
        ICommandHandler<OpenFileCommand>,
        IEventHandler<CloseProjectEvent>, IEventHandler<OpenProjectEvent>, IEventHandler<ShowInfoEvent>, IEventHandler<ShowSubInfoEvent>, IEventHandler<ShowEmptyEvent>, IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowInfoEvent>, IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowUserLiEvent>, IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowEmptyEvent>,
        IEventHandler<WELMEREL.AppContract.Events.SystemTemplateManager.ShowInfoEvent>, IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowInfoEvent>, IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowLiEvent>, IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowEmptyEvent>, IEventHandler<WELMEREL.AppContract.Events.ProjectExampleManager.ShowInfoEvent>, IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent>, IEventHandler<WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent>, IEventHandler<WELMEREL.AppContract.Events.AppSettings.SaveProvinceAndProfessionEvent>, IEventHandler<UserStateChangeEvent>
    {
        private void TopToolTest_Click(object sender, EventArgs e)
        {
            // The toolbar test button only sends a BuildTestCommand; whatever handles that command
            // does the work.
            _commandSender.Send(new BuildTestCommand());
        }

        // Chooses what to do from the file's extension: package files go to the import dialog,
        // project files are opened (after an optional move), and any other extension gets an error
        // message.
        void ICommandHandler<OpenFileCommand>.Handle(OpenFileCommand command)
        {
            var fileName = command.FileName;
            // A missing file only shows a message, and nothing is sent on the bus.
            if (!File.Exists(fileName))
            {
                this.Invoke(() =>
                {
                    MessageBox.Show(this, $"文件不存在，{fileName}");
                });
            }
            else
            {
                var fileExtensions = Path.GetExtension(fileName);
                // The extension comparison ignores case, so a file ending in an upper-case form of
                // the package extension still takes this branch.
                if (Configs.PackageFileExtensions.Equals(fileExtensions, StringComparison.OrdinalIgnoreCase))
                {
                    // The file name is handed to the import dialog, which is asked to offer
                    // deleting the package afterwards; the callback runs when the import finishes.
                    _commandSender.Send(new ShowImportDataCommand
                    {
                        PackageFileNameIfHave = fileName,
                        ShowDeletePkg=true,
                        ImportCompletedAction = result =>
                        {
                            // A null list makes `?.Count > 0` false, as does an empty one, so
                            // nothing is opened then; when several projects were added, only the
                            // first one is opened.
                            if (result.AddProjectFileNames?.Count > 0)
                            {
                                var projectFileName = result.AddProjectFileNames.FirstOrDefault();
                                _commandSender.Send(new OpenProjectCommand
                                {
                                    ProjectFilePath = projectFileName,
                                });
                            }
                        }
                    });
                }
                else if (Configs.ProjectFileExtensions.Equals(fileExtensions, StringComparison.OrdinalIgnoreCase))
                {
                    // The file's own folder is compared, ignoring case, with the "project files"
                    // subfolder under the user data folder; files already there are opened in
                    // place without a prompt.
                    var folder = Path.GetDirectoryName(fileName);
                    var properFolder = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"工程文件");
                    if (!folder.Equals(properFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        // The dialog returns the code of the chosen button: "1" moves the file,
                        // "2" (also bound to Escape) opens it where it is.
                        var mr = this.Invoke(() =>
                        {
                            return MessageDialog.ShowMessageAndGetResultCode(this, "检测到该文件不在工程目录下！",
                                new List<MessageDialog.ButtonItem>()
                                {
                                    new MessageDialog.ButtonItem(){Code="1",Text="移到工程目录并打开（推荐）"},
                                    new MessageDialog.ButtonItem(){Code="2",Text="暂不移动临时打开",Key=Keys.Escape},
                                });
                        });
                        // Any result other than "1" falls through to the plain open below, so
                        // dismissing the dialog opens the file in place.
                        if (mr == "1")
                        {
                            // The names of the project files already in the target folder, without
                            // extensions, are passed to CommonUtils.GetUniqueName together with
                            // the file's own name, and the result names the moved file.
                            var prNames = Directory.GetFiles(properFolder, $"*{Configs.ProjectFileExtensions}").Mapping(m => Path.GetFileNameWithoutExtension(m));
                            var uniqueProjectName = CommonUtils.GetUniqueName(Path.GetFileNameWithoutExtension(fileName),prNames);

                            // The side folder next to the project file shares its name without
                            // extension. It travels with the project and is renamed to match the
                            // moved file.
                            var projectSideFolder = IOUtils.PathCombine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
                            // For example, a file "Plan" followed by the project extension becomes
                            // "<properFolder>\<uniqueProjectName>" followed by the same extension.
                            var movedProjectFilePath = IOUtils.PathCombine(properFolder, $"{uniqueProjectName}{Configs.ProjectFileExtensions}");
                            // The project file is moved before the side folder is handled, so the
                            // folder's new name can be taken from the moved file's path.
                            IOUtils.MoveFile(fileName, movedProjectFilePath);
                            if (Directory.Exists(projectSideFolder))
                            {
                                // Any exception while copying or deleting the side folder is
                                // caught and ignored, and the moved project is still opened below.
                                try
                                {
                                    // The folder is copied and then deleted rather than moved, and
                                    // the copy is named after the moved project file, so a renamed
                                    // project keeps its folder paired.
                                    IOUtils.CopyDirectory(projectSideFolder, IOUtils.PathCombine(Path.GetDirectoryName(movedProjectFilePath), Path.GetFileNameWithoutExtension(movedProjectFilePath)));
                                    // The delete is recursive and runs only after the copy has
                                    // returned without throwing.
                                    Directory.Delete(projectSideFolder, true);
                                }
                                catch { }
                            }
                                
                            // The moved path is opened, not the original one, which no longer
                            // exists after the move.
                            _commandSender.Send(new OpenProjectCommand
                            {
                                ProjectFilePath = movedProjectFilePath,
                            });
                            // Returning here stops the second OpenProjectCommand below from
                            // opening the old path.
                            return;
                        }
                    }


                    // Reached when the file is already in the project folder or the user chose not
                    // to move it.
                    _commandSender.Send(new OpenProjectCommand
                    {
                        ProjectFilePath = fileName,
                    });
                }
                else
                {
                    // Any extension other than the package and project ones is rejected with a
                    // message that names the extension.
                    this.Invoke(() =>
                    {
                        MessageBox.Show(this, $"不支持打开{fileExtensions}格式文件");
                    });
                }
            }
        }

        // Closing a project disables the project-related buttons and reports the closed project's
        // name, without extension, in the status bar.
        void IEventHandler<CloseProjectEvent>.Handle(CloseProjectEvent @event)
        {
            _commandSender.Send(new SetButtonEnableCommand
            {
                OpenProjectAboutButtonStatus = false,
            });
            _commandSender.Send(new ShowStatusTextCommand($"已关闭工程{Path.GetFileNameWithoutExtension(@event.ProjectFilePath)}"));
        }

        // Mirrors the close handler: the buttons are enabled and the opened project's name is
        // shown.
        void IEventHandler<OpenProjectEvent>.Handle(OpenProjectEvent @event)
        {
            _commandSender.Send(new SetButtonEnableCommand
            {
                OpenProjectAboutButtonStatus = true,
            });
            _commandSender.Send(new ShowStatusTextCommand($"已打开工程{Path.GetFileNameWithoutExtension(@event.ProjectFilePath)}"));
        }

        // The ShowInfo, ShowSubInfo, ShowLi and ShowEmpty handlers from the project, template,
        // system template, user template and example managers all end in one
        // ShowStatusTextCommand, so the status bar shows whichever of them was handled last.
        void IEventHandler<ShowInfoEvent>.Handle(ShowInfoEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.InfoName));
        }

        void IEventHandler<ShowSubInfoEvent>.Handle(ShowSubInfoEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.SubInfoName));
        }

        void IEventHandler<ShowEmptyEvent>.Handle(ShowEmptyEvent @event)
        {
            // An empty string clears the status text instead of leaving the previous view's info.
            _commandSender.Send(new ShowStatusTextCommand(string.Empty));
        }

        // Template manager events use their fully qualified names because the using aliases bind
        // ShowInfoEvent and ShowEmptyEvent to the project manager versions.
        void IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowInfoEvent>.Handle(WELMEREL.AppContract.Events.TemplateManager.ShowInfoEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.InfoName));
        }

        void IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowEmptyEvent>.Handle(WELMEREL.AppContract.Events.TemplateManager.ShowEmptyEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(string.Empty));
        }

        void IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowUserLiEvent>.Handle(WELMEREL.AppContract.Events.TemplateManager.ShowUserLiEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.LiName));
        }

        void IEventHandler<WELMEREL.AppContract.Events.SystemTemplateManager.ShowInfoEvent>.Handle(WELMEREL.AppContract.Events.SystemTemplateManager.ShowInfoEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.InfoName));
        }

        void IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowInfoEvent>.Handle(WELMEREL.AppContract.Events.UserTemplates.ShowInfoEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.InfoName));
        }

        void IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowLiEvent>.Handle(WELMEREL.AppContract.Events.UserTemplates.ShowLiEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.LiName));
        }

        void IEventHandler<WELMEREL.AppContract.Events.UserTemplates.ShowEmptyEvent>.Handle(WELMEREL.AppContract.Events.UserTemplates.ShowEmptyEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(string.Empty));
        }

        void IEventHandler<WELMEREL.AppContract.Events.ProjectExampleManager.ShowInfoEvent>.Handle(WELMEREL.AppContract.Events.ProjectExampleManager.ShowInfoEvent @event)
        {
            _commandSender.Send(new ShowStatusTextCommand(@event.InfoName));
        }

        // Saving the province and profession settings refreshes the title, so UpdateFormTitle
        // draws on them.
        void IEventHandler<WELMEREL.AppContract.Events.AppSettings.SaveProvinceAndProfessionEvent>.Handle(
            WELMEREL.AppContract.Events.AppSettings.SaveProvinceAndProfessionEvent @event)
        {
            UpdateFormTitle();
        }

        // Keeps the relation toolbar button's check state in step with the relation form: this
        // handler unchecks it when the form closes.
        void IEventHandler<WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent>.Handle(
            WELMEREL.AppContract.Events.TemplateManager.CloseRelationFormEvent @event)
        {
            // Setting Checked changes the control, so it goes through the form's Invoke like the
            // dialogs above.
            this.Invoke(() =>
            {
                this.TopTool_MbRelation.Checked = false;
            });
        }

        void IEventHandler<WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent>.Handle(
            WELMEREL.AppContract.Events.TemplateManager.ShowRelationFormEvent @event)
        {
            // The show event sets the same button checked, so the two handlers together track
            // whether the form is open.
            this.Invoke(() =>
            {
                this.TopTool_MbRelation.Checked = true;
            });
        }

        // A change of user state also refreshes the title, the same as the settings event.
        void IEventHandler<UserStateChangeEvent>.Handle(UserStateChangeEvent @event)
        {
            UpdateFormTitle();
        }


        // Disposal follows the designer pattern: the `components` container is disposed only on an
        // explicit dispose, never from a finalizer.
        protected override void Dispose(bool disposing)
        {
            // `components` can be null when the designer added no components that need it, hence
            // the check before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form is always disposed last, whatever the value of `disposing`.
            base.Dispose(disposing);
        }
    }
}
