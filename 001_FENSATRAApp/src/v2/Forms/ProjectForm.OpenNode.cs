/*
 * Handles the cells behind the info nodes in the project tree. When a cell is clicked, the link
 * note at that position decides whether the edit is blocked and which follow-up runs: the property
 * editor, the table-name or work-name setting dialog, or the auto-fill notice. OpenInfoNode and
 * CloseInfoNode track the opened node and a save action, underline the tree font, send the button
 * and table-status commands, and register or unregister key actions. CloseInfoNode also writes the
 * cell bytes back through the project data proxy. The dialogs are started on new threads and
 * marshalled back through FormExtensions.Invoke, so the calling cell callback is not held up
 * waiting for them.
 */
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Forms.Projects.BaoYans;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.BaoYan;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Entities.Projects;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm :
        Form,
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
        // Reads the link model at the clicked position and tests its Note in a fixed order: "e3",
        // "e901", "e902", then the auto-fill tag ids. Each match returns a result that blocks the
        // change and carries a follow-up action. If the position has no link or the note matches
        // none of these, it returns null and leaves the decision to the caller.
        private ShowCellCommand.AllowChangeResult GetInfoCellAllowChangeResult(Info info, AxCELL50Lib.AxCell cell, CellPosition position)
        {
            var linkModel = LinkUtils.GetCellLinkModel(cell, position);
            if (linkModel != null)
            {
                // Only this comparison ignores case. A note such as "E901" would match none of the
                // exact checks below.
                if ("e3".Equals(linkModel.Note, StringComparison.OrdinalIgnoreCase))
                {
                    return new ShowCellCommand.AllowChangeResult()
                    {
                        AllowChange = false,
                        NextAction = form =>
                        {
                            // Sent from a separate thread so the property-edit command does not
                            // run inside the current cell-change callback.
                            new Thread(obj => _commandSender.Send(new ShowCurrentNodePropertyEditCommand())).Start();
                        }
                    };
                }

                if (linkModel.Note == "e901")
                {
                    return new ShowCellCommand.AllowChangeResult()
                    {
                        AllowChange = false,
                        NextAction = form => ShowTableNameSettingForm(form, info, cell, position)
                    };
                }

                if (linkModel.Note == "e902")
                {
                    return new ShowCellCommand.AllowChangeResult()
                    {
                        AllowChange = false,
                        NextAction = form => ShowWorkNameSettingForm(form, info, cell, position)
                    };
                }

                // Tested after the three specific notes, so a tag id equal to "e3", "e901" or
                // "e902" is handled by those branches instead.
                if (_autoFillTagIds.Contains(linkModel.Note))
                {
                    return new ShowCellCommand.AllowChangeResult()
                    {
                        AllowChange = false,
                        NextAction = form =>
                        {
                            new Thread(obj =>
                            {
                                // The message dialog is UI work, so the thread marshals it back
                                // onto this form.
                                FormExtensions.Invoke(this, new XAction(() => ShowAutoFillAreaMessage(cell, position)));
                            }).Start();
                        }
                    };
                }
            }

            return null;
        }

        // Names are resolved before the thread starts. partName is null for stat tables. On OK,
        // the manual text is written only when auto-fill is off. The setting is saved and the cell
        // refreshed on every OK, and a cancel changes nothing.
        private void ShowTableNameSettingForm(Form form, Info info, AxCELL50Lib.AxCell cell, CellPosition position)
        {
            string infoFbfxName = _fbfxDataProxy.Get(info.FbfxId)?.Name;
            string infoPartName = ProjectInfoTypes.StatTable.Contains(info.InfoType) ? null : info.Name;

            new Thread(obj =>
            {
                FormExtensions.Invoke(form, new XAction(() =>
                {
                    // A cell with no saved setting is treated as having both auto-fill flags off,
                    // so the dialog opens with the cell's current text.
                    var setting = BaoYanModel.GetBaoYanSetting(cell) ?? new BaoYanModel()
                    {
                        TableNameAutoFill = false,
                        WorkNameAutoFill = false,
                    };

                    // The current cell text is passed as the initial manual text only when
                    // auto-fill is off; otherwise null is passed.
                    using (var settingForm = new TableNameSettingForm(infoFbfxName, setting.TableNameAutoFill, setting.TableNameAutoFillSubffix, setting.TableNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                    {
                        settingForm.StartPosition = FormStartPosition.CenterParent;
                        if (settingForm.ShowDialog(this) == DialogResult.OK)
                        {
                            if (!settingForm.Result.AutoFill)
                            {
                                CellUtils.SetCellString(cell, position, settingForm.Result.Text);
                            }

                            BaoYanModel.SaveTableNameSetting(cell, settingForm.Result.AutoFill, settingForm.Result.AutoFillSubFixx);
                            BaoYanModel.RefreshCell(cell, infoFbfxName, infoPartName);
                        }
                    }
                }));
            }).Start();
        }

        // Picks one of three dialogs from the part and fbfx names. Example: a non-stat info named
        // "A" whose fbfx has no name uses WorkNameWithPartWithoutTableNameSettingForm. A stat
        // table uses WorkNameSettingForm, even when fbfxName is null.
        private void ShowWorkNameSettingForm(Form form, Info info, AxCELL50Lib.AxCell cell, CellPosition position)
        {
            new Thread(obj =>
            {
                FormExtensions.Invoke(form, new XAction(() =>
                {
                    var setting = BaoYanModel.GetBaoYanSetting(cell) ?? new BaoYanModel()
                    {
                        TableNameAutoFill = false,
                        WorkNameAutoFill = false,
                    };

                    // Unlike the table-name method, the names are resolved here inside the
                    // marshalled callback, not before the thread starts.
                    string fbfxName = _fbfxDataProxy.Get(info.FbfxId)?.Name;
                    string partName = ProjectInfoTypes.StatTable.Contains(info.InfoType) ? null : info.Name;

                    // autoFill stays null unless one of the dialogs returned OK, which is how a
                    // cancel is detected further down.
                    bool? autoFill = null;
                    string autoFillSubfix = null;
                    string text = null;

                    // For stat tables partName is null, so they always reach the final else
                    // branch.
                    if (!string.IsNullOrEmpty(partName))
                    {
                        if (!string.IsNullOrEmpty(fbfxName))
                        {
                            using (var settingForm = new WorkNameWithPartSettingForm(partName, fbfxName, setting.WorkNameAutoFill, setting.WorkNameAutoFillSubffix, setting.WorkNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                            {
                                settingForm.StartPosition = FormStartPosition.CenterParent;
                                if (settingForm.ShowDialog(this) == DialogResult.OK)
                                {
                                    autoFill = settingForm.Result.AutoFill;
                                    autoFillSubfix = settingForm.Result.AutoFillSubFixx;
                                    text = settingForm.Result.Text;
                                }
                            }
                        }
                        else
                        {
                            using (var settingForm = new WorkNameWithPartWithoutTableNameSettingForm(partName, setting.WorkNameAutoFill, setting.WorkNameAutoFillSubffix, setting.WorkNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                            {
                                settingForm.StartPosition = FormStartPosition.CenterParent;
                                if (settingForm.ShowDialog(this) == DialogResult.OK)
                                {
                                    autoFill = settingForm.Result.AutoFill;
                                    autoFillSubfix = settingForm.Result.AutoFillSubFixx;
                                    text = settingForm.Result.Text;
                                }
                            }
                        }
                    }
                    else
                    {
                        using (var settingForm = new WorkNameSettingForm(fbfxName, setting.WorkNameAutoFill, setting.WorkNameAutoFillSubffix, setting.WorkNameAutoFill ? null : CellUtils.GetCellString(cell, position)))
                        {
                            settingForm.StartPosition = FormStartPosition.CenterParent;
                            if (settingForm.ShowDialog(this) == DialogResult.OK)
                            {
                                autoFill = settingForm.Result.AutoFill;
                                autoFillSubfix = settingForm.Result.AutoFillSubFixx;
                                text = settingForm.Result.Text;
                            }
                        }
                    }

                    // Same write-save-refresh sequence as the table-name dialog, but it uses the
                    // work-name setting.
                    if (autoFill.HasValue)
                    {
                        if (!autoFill.Value)
                        {
                            CellUtils.SetCellString(cell, position, text);
                        }

                        BaoYanModel.SaveWorkNameSetting(cell, autoFill.Value, autoFillSubfix);
                        BaoYanModel.RefreshCell(cell, fbfxName, partName);
                    }
                }));
            }).Start();
        }

        // Offers two buttons. Escape maps to code "2", which leaves the link in place. Only code
        // "1" removes the auto-fill link and starts editing the clicked cell.
        private void ShowAutoFillAreaMessage(AxCELL50Lib.AxCell cell, CellPosition position)
        {
            string code = MessageDialog.ShowMessageAndGetResultCode(this, "该区域为软件自动填写！", new MessageDialog.ButtonItem[]
            {
                new MessageDialog.ButtonItem() { Code = "2", Text = "知道了", Key = Keys.Escape },
                new MessageDialog.ButtonItem() { Code = "1", Text = "取消自动填写" },
            });

            if (code == "1")
            {
                // The link is cleared for the whole area containing the position, not just the
                // single cell, before editing starts at that cell.
                _commandSender.Send(new ClearLinkToCellCommand() { Cell = cell, Area = CellUtils.GetAreaOnPostion(cell, position) });
                cell.StartEdit(position.Col, position.Row);
            }
        }

        // Marks the node opened the same way OpenInfoNode does, but passes false to the key
        // registration. It neither fills the cell nor sets the save action.
        private void MarkInfoNodeOpened(TreeNode node)
        {
            _currentOpendNode = node;
            SetInfoTreeViewFontStyle(FontStyle.Underline);
            SetInfoTreeViewCurrent(true);

            RegisterOpenNodeAboutKeysActions(false);
        }

        // Counterpart of MarkInfoNodeOpened. Unlike CloseInfoNode, it does not clear
        // _saveCurrentOpenCellAction or save cell content.
        private void MarkInfoNodeClosed()
        {
            _currentOpendNode = null;
            SetInfoTreeViewFontStyle(FontStyle.Regular);
            SetInfoTreeViewCurrent(false);

            UnregisterOpenNodeAboutKeysActions(false);
        }

        // Does nothing when the tree has no current node.
        private void FastAddCurrentNode()
        {
            if (InfoTreeView.CurrentNode != null)
            {
                FastAdd(InfoTreeView.CurrentNode);
            }
        }

        // Returns null when there is no edit-value function. Otherwise the function runs
        // immediately at the current position, and the returned command allows the change.
        private ShowCellCommand.EditCommand GetInfoCellEditCommand(AxCELL50Lib.AxCell cell)
        {
            var getEditValueFunc = GetInfoCellEditValueFunc();
            if (getEditValueFunc == null)
            {
                return null;
            }

            // The position is captured here, so the deferred write targets the cell that was
            // current when the command was built, even if the selection moves later.
            var cellPostion = CellUtils.GetCurrentPosition(cell);
            // Item1 decides whether Item2 is written later by NextAction. When Item1 is false the
            // command still allows the change but writes nothing.
            var result = getEditValueFunc.Invoke(cell, cellPostion);

            return new ShowCellCommand.EditCommand()
            {
                AllowChange = true,
                NextAction = new XAction(() =>
                {
                    if (result.Item1)
                    {
                        new Thread(obj => CellUtils.SetCellString(cell, cellPostion, result.Item2)).Start();
                    }
                })
            };
        }

        // Loads the stored cell bytes for the info by its id.
        private byte[] GetInfoCellContent(Info info)
        {
            return _projectDataProxy.GetInfoCellContent(info.Id);
        }

        // Sets the opened node and tree marking, fills the cell with the info's details, and
        // stores a save action bound to this info. It then sends the button and table-status
        // commands and registers key actions last.
        private void OpenInfoNode(TreeNode node, Info info, SetButtonEnableCommand openSetButtonCommand, XFunc<byte[]> getCellContentFunc, Action<byte[]> setCellContentAction, XFunc<AxCELL50Lib.AxCell> getCellFunc)
        {
            _currentOpendNode = node;
            SetInfoTreeViewFontStyle(FontStyle.Underline);
            SetInfoTreeViewCurrent(true);

            // AutoFillTableNumber is read from the app settings when the node opens. The fbfx
            // name, number and fenbu name are passed as lambdas, so they are looked up only when
            // the fill handler calls them, and a missing fbfx yields null.
            _commandSender.Send(new FillProjectInfoCommand()
            {
                IsStatTable = ProjectInfoTypes.StatTable.Contains(info.InfoType),
                Cell = getCellFunc.Invoke(),
                AutoFillTableNumber = _commandSender.SendAndGetResult(new GetAppSettingCommand(), cmd => cmd.ReturnSetting.AutoFillTableNumber),
                ProjectInfoName = info.Name,
                ProjectInfoSortNo = info.SortNo,
                GetProjectInfoFbfxName = () => _fbfxDataProxy.Get(info.FbfxId)?.Name,
                GetProjectInfoFbfxNumber = () => _fbfxDataProxy.Get(info.FbfxId)?.Number,
                GetProjectInfoFbfxBuZiName = () => _fbfxDataProxy.Get(info.FbfxId)?.FenBuName,
            });
            // The save action captures this info and getCellFunc and reads the cell only when
            // invoked, so it saves whatever the cell holds at that moment. CloseInfoNode sets it
            // back to null.
            _saveCurrentOpenCellAction = new XAction(() =>
            {
                var cell = getCellFunc.Invoke();

                var content = CellUtils.GetContent(cell);

                _projectDataProxy.SaveInfoCellContent(info.Id, content);
            });

            _commandSender.Send(openSetButtonCommand);
            // Upload is enabled only for UnStatTable info types.
            _commandSender.Send(new SetTableStatusCommand()
            {
                Name = info.Name,
                TableId = info.Id,
                Uri = info.MbUri,
                UploadEnabled = ProjectInfoTypes.UnStatTable.Contains(info.InfoType),
                GetTableContentFunc = () => getCellContentFunc?.Invoke(),
                LoadLiAction = content =>
                {
                    // The using declaration disposes the temporary cell when the lambda ends,
                    // after its content has been extracted.
                    using var cell = CellUtils.CreateCell(content);

                    _cellFillProjectDefaultSettingAction.Invoke(cell, true);

                    _cellFillInfoAction.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);

                    setCellContentAction.Invoke(CellUtils.GetContent(cell));
                },
            });

            RegisterOpenNodeAboutKeysActions(true);
        }

        // Clears the opened node and save action and unregisters the key actions first. It then
        // resets the buttons and sends an empty SetTableStatusCommand. Last, it saves the cell
        // content directly under the info's id.
        private void CloseInfoNode(Info info, SetButtonEnableCommand closeSetButtonCommand, XFunc<AxCELL50Lib.AxCell> getCellFunc)
        {
            _currentOpendNode = null;
            _saveCurrentOpenCellAction = null;

            UnregisterOpenNodeAboutKeysActions(true);

            SetInfoTreeViewFontStyle(FontStyle.Regular);

            SetInfoTreeViewCurrent(false);

            _commandSender.Send(closeSetButtonCommand);
            _commandSender.Send(new SetTableStatusCommand());

            // The content is read after the button and status commands have been sent, so it
            // reflects the cell at that point.
            var currentCell = getCellFunc.Invoke();

            var content = CellUtils.GetContent(currentCell);

            _projectDataProxy.SaveInfoCellContent(info.Id, content);
        }

        // Maps the info to a new node, appends it as the last child of parentNode, and returns it.
        private TreeNode AddInfoNode(TreeNode parentNode, Info newInfo)
        {
            var newNode = MappingInfoNode(newInfo);
            parentNode.Nodes.Add(newNode);
            return newNode;
        }

        // The dialog gets project tag read and save delegates bound to the project data proxy,
        // along with the handler and date. The last two constructor arguments are passed as null.
        private void ShowSelectInfoForBydDialog(string bydInfoFbfxName, string bydInfoPartName, string bydOriginalTableName, XAction<Form, SelectInfoForBYDDialog.ResultModel> bydHandler, DateTime? byDate)
        {
            var dialog = new SelectInfoForBYDDialog(
                _commandSender,
                _eventPublisher,
                _logFactory,
                bydInfoFbfxName,
                bydInfoPartName,
                bydOriginalTableName,
                projectTag => _projectDataProxy.GetTagValue(projectTag),
                (projectTag, content) => _projectDataProxy.SaveTagValue(projectTag, content),
                bydHandler,
                byDate,
                null,
                null);
            // Centered on the screen, unlike the setting dialogs above, which are centered on
            // their parent; it is shown modally with this form as owner.
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.ShowDialog(this);
        }
    }
}
