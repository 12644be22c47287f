/*
 * Opens project files and edits single spreadsheet cells, passing the accepted value back into the
 * cell. OpenProject shows the tree and records the path, then publishes the open event. It updates
 * the project combo box, jumps to the info node last opened for that path and runs an optional
 * callback. ShowCellValueEditor picks one editor per cell from its date style, its JianV3/JianV4
 * capacity position or the note on its link model. Number notes split the cell text into hyphen
 * segments and fill blanks from the fbfx record's number and the info's SortNo. Other notes open a
 * tag value dialog backed by project or per-user tag data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Model;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Utils;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Forms.Projects.NumberSelectors;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.Projects;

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
        private void OpenProject(
            string projectFilePath,
            XAction openCompletedAction = null)
        {
            // Invoke runs the delegate on the form's UI thread and waits for it to finish, so the
            // tree is shown before the path is stored.
            this.Invoke(delegate
            {
                InfoTreeView.Visible = true;
                ReLoadLinkLabel.Visible = false;
            });

            // The path field is set before the event is published, so anything that reads the
            // field while handling the event sees the new path.
            _currentOpenedProjectFilePath = projectFilePath;

            _eventPublisher.Publish(new OpenProjectEvent { ProjectFilePath = projectFilePath, DateTime = DateTime.Now });

            this.Invoke(delegate
            {
                ComboBoxItem.AppendProject(projectFilePath, this.ProjectsComboBox);
                ComboBoxItem.SetSelected(projectFilePath, this.ProjectsComboBox);
            });

            // Looks up the last opened info id for this path in the current account history; if
            // the history or its map is missing, the null-conditional chain yields null and no
            // jump is made.
            var currentId = _commandSender.SendAndGetResult<string, GetCurrentAccountHistoryCommand>(new GetCurrentAccountHistoryCommand(), x => x.ReturnData?.ProjectLastOpenIds?.GetValue(projectFilePath));
            if (!string.IsNullOrEmpty(currentId))
            {
                _commandSender.Send(new TurnToInfoNodeCommand { InfoId = currentId });
            }

            // The callback runs only after the jump command has been sent, so it follows both the
            // open event and any node jump.
            if (openCompletedAction != null)
            {
                openCompletedAction.Invoke();
            }
        }

        // Adapts a progress sink and a cancel check into a callback that takes (current, total),
        // reports the percentage and text such as "3/10" for 3 of 10, and returns true to keep
        // going or false once checkCancel reports cancellation.
        private static System.Func<int, int, bool> CreateProgressCallback(
            XAction<int, string> progressReport,
            XFunc<bool> checkCancel)
        {
            return (current, total) =>
            {
                progressReport.Invoke(NumberUtils.GetPercentage(current, total), string.Format("{0}/{1}", current, total));
                return !checkCancel.Invoke();
            };
        }

        // Checks run in a fixed order and the first match shows its editor and returns: date
        // style, JianV3 capacity, JianV4 capacity, disabled input, then the link note.
        private void ShowCellValueEditor(Info info, AxCell cell, CellPosition position)
        {
            var col = position.Col;
            var row = position.Row;
            var sheet = position.Sheet;

            // A cell whose date style is 12 gets the date setter at once, before the
            // disabled-input check further down, so such a cell opens the date dialog even if its
            // input type is Disabled.
            if (cell.GetCellDateStyle(col, row, sheet) == 12)
            {
                CommonUtils.ShowDateSet(cell, position);
                return;
            }

            if (JianV3Model.IsV3(cell))
            {
                var jianV3Model = JianV3Model.GetJianV3Model(cell);
                // Applies only when the clicked position is the model's capacity position and
                // there is at least one capacity type; with duplicate names the first unit is
                // kept.
                if (position.EqualPosition(jianV3Model?.CapacityPosition) && jianV3Model.CapacityTypes?.Count > 0)
                {
                    var capacities = new Dictionary<string, string>();
                    foreach (var capacityType in jianV3Model.CapacityTypes)
                    {
                        if (!capacities.ContainsKey(capacityType.Name))
                        {
                            capacities.Add(capacityType.Name, capacityType.Unit);
                        }
                    }

                    EditCapacities(cell, position, capacities);
                    return;
                }
            }

            if (JianV4Model.IsV4(cell))
            {
                var jianV4Model = JianV4Model.GetJianV4Model(cell);
                // Blank part keys are skipped and duplicate keys keep their first unit; if nothing
                // remains, control falls through to the generic checks below instead of returning.
                if (position.EqualPosition(jianV4Model?.CapacityPosition))
                {
                    var capacities = new Dictionary<string, string>();
                    if (jianV4Model.PartAndUnits?.Count > 0)
                    {
                        foreach (var partAndUnit in jianV4Model.PartAndUnits)
                        {
                            if (!string.IsNullOrEmpty(partAndUnit.Key) && !capacities.ContainsKey(partAndUnit.Key))
                            {
                                capacities.Add(partAndUnit.Key, partAndUnit.Value);
                            }
                        }
                    }

                    if (capacities.Count > 0)
                    {
                        EditCapacities(cell, position, capacities);
                        return;
                    }
                }
            }

            // Disabled cells stop here, but only after the date-style and capacity branches above
            // have had their chance.
            if (CellUtils.GetInputType(cell, sheet, col, row) == InputType.Disabled)
            {
                return;
            }

            var linkModel = LinkUtils.GetCellLinkModel(cell, col, row, sheet);
            // No link model, an empty note, or a note listed in _autoFillTagIds means the cell has
            // no editor here and nothing is shown.
            if (linkModel == null || string.IsNullOrEmpty(linkModel.Note) || _autoFillTagIds.Contains(linkModel.Note))
            {
                return;
            }

            var note = linkModel.Note;

            // Only these two notes are compared case-insensitively; the comparisons with == below
            // are exact and case-sensitive.
            if ("e1".Equals(note, StringComparison.OrdinalIgnoreCase) || "e13".Equals(note, StringComparison.OrdinalIgnoreCase))
            {
                CommonUtils.ShowDateSet(cell, position);
                return;
            }

            if (note == "a114")
            {
                return;
            }

            var cellText = cell.GetCellString(col, row, sheet);
            var targetPosition = new CellPosition { Sheet = sheet, Row = row, Col = col };

            if (note == "e70101")
            {
                // Five segments are expected; text that does not split into exactly five leaves
                // all of them null, and a blank segment 3 then takes the whole fbfx number.
                var segments = SplitNumberSegments(cellText, 5);
                if (string.IsNullOrEmpty(segments[3]))
                {
                    segments[3] = _fbfxDataProxy.Get(info.FbfxId)?.Number;
                }

                using (var dialog = new SelectBuNumberDialog(_commandSender, _eventPublisher, _logFactory,
                    segments[0], segments[1], segments[2], segments[3], segments[4]))
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    // The cell is written only when the dialog returns OK; cancelling leaves the
                    // cell text unchanged.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CellUtils.SetCellString(cell, targetPosition, dialog.ReturnNumber);
                    }
                }
            }
            else if (note == "e70102")
            {
                // Six segments; segments 2 and 3 are filled from characters 0–1 and 2–3 of the
                // fbfx number, e.g. "010203" gives "01" and "02".
                var segments = SplitNumberSegments(cellText, 6);
                if (string.IsNullOrEmpty(segments[2]) || string.IsNullOrEmpty(segments[3]))
                {
                    var fbfx = _fbfxDataProxy.Get(info.FbfxId);
                    if (string.IsNullOrEmpty(segments[2]))
                    {
                        segments[2] = GetFbfxNumberPart(fbfx, 0, segments[2]);
                    }
                    if (string.IsNullOrEmpty(segments[3]))
                    {
                        segments[3] = GetFbfxNumberPart(fbfx, 2, segments[3]);
                    }
                }

                if (string.IsNullOrEmpty(segments[5]))
                {
                    // The info's SortNo is padded to three digits, e.g. 7 becomes "007".
                    segments[5] = info.SortNo.ToString("D3");
                }

                using (var dialog = new SelectZiNumberDialog(_commandSender, _eventPublisher, _logFactory,
                    segments[0], segments[1], segments[2], segments[3], segments[4], segments[5]))
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CellUtils.SetCellString(cell, targetPosition, dialog.ReturnNumber);
                    }
                }
            }
            else if (note == "e70103")
            {
                // Seven segments; segments 2, 3 and 4 come from the fbfx number when blank, and
                // segment 6 from the padded SortNo.
                var segments = SplitNumberSegments(cellText, 7);
                FillNumberPartsFromFbfx(info, segments);

                if (string.IsNullOrEmpty(segments[6]))
                {
                    segments[6] = info.SortNo.ToString("D3");
                }

                using (var dialog = new SelectXiangNumberDialog(_commandSender, _eventPublisher, _logFactory,
                    segments[0], segments[1], segments[2], segments[3], segments[4], segments[5], segments[6]))
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CellUtils.SetCellString(cell, targetPosition, dialog.ReturnNumber);
                    }
                }
            }
            else if (note == "e70104")
            {
                // Six segments filled like the seven-segment case, except the padded SortNo goes
                // into segment 5.
                var segments = SplitNumberSegments(cellText, 6);
                FillNumberPartsFromFbfx(info, segments);

                if (string.IsNullOrEmpty(segments[5]))
                {
                    segments[5] = info.SortNo.ToString("D3");
                }

                using (var dialog = new SelectJianNumberDialog(_commandSender, _eventPublisher, _logFactory,
                    segments[0], segments[1], segments[2], segments[3], segments[4], segments[5]))
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        CellUtils.SetCellString(cell, targetPosition, dialog.ReturnNumber);
                    }
                }
            }
            else
            {
                // Any other note beginning with "e" has no editor here.
                if (note.StartsWith("e"))
                {
                    return;
                }

                // The province id from the app settings is needed to resolve the note into the tag
                // full name that is passed to the dialog.
                var provinceId = _commandSender.SendAndGetResult<int?, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting.ProvinceId);
                var tagFullName = _commandSender.SendAndGetResult<string, GetTagFullNameCommand>(new GetTagFullNameCommand(note, provinceId.Value), m => m.ReturnFullName);

                using (var tagValueSelectDialog = new TagValueSelectDialog(_commandSender, _eventPublisher, _logFactory, tagFullName,
                    () =>
                    {
                        // Notes starting with "a" or "A" load their values from project data,
                        // others from the user tag store; values are split on CR and LF characters
                        // with empty entries dropped, so blank lines vanish.
                        if (note.StartsWith("a", StringComparison.OrdinalIgnoreCase))
                        {
                            return _projectDataProxy.GetTagValue(note)?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        }

                        return _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(new GetUserTagValueCommand { TagId1 = note }, m => m.ReturnValue)
                            ?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    },
                    cellText,
                    newSettingValues =>
                    {
                        // The save callback joins the edited list with newlines and stores an
                        // empty string for a null list, routing to the same project or user store
                        // that the loader reads from.
                        var value = newSettingValues == null ? string.Empty : string.Join(Environment.NewLine, newSettingValues);
                        if (note.StartsWith("a", StringComparison.OrdinalIgnoreCase))
                        {
                            _projectDataProxy.SaveTagValue(note, value);
                        }
                        else
                        {
                            _commandSender.Send(new SaveUserTagValueCommand { TagId = note, Value = value });
                        }
                    }))
                {
                    tagValueSelectDialog.StartPosition = FormStartPosition.CenterScreen;
                    // On OK the returned content replaces the cell text and SaveEdit commits the
                    // edit.
                    if (tagValueSelectDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        cell.SetCellString(col, row, sheet, tagValueSelectDialog.ReturnContent);
                        cell.SaveEdit();
                    }
                }
            }
        }

        // Opens the capacity editor with the map of name to unit and the cell's current text; the
        // cell is rewritten and SaveEdit called only when the form closes with OK.
        private void EditCapacities(AxCell cell, CellPosition position, Dictionary<string, string> capacities)
        {
            using (var editCapacitiesForm = new EditCapacitiesForm(capacities, CellUtils.GetCellString(cell, position)))
            {
                editCapacitiesForm.StartPosition = FormStartPosition.CenterParent;
                editCapacitiesForm.ShowDialog(this);
                if (editCapacitiesForm.DialogResult == DialogResult.OK)
                {
                    cell.SetCellString(position.Col, position.Row, position.Sheet, editCapacitiesForm.GetCapacityText);
                    cell.SaveEdit();
                }
            }
        }

        // Fills blank segments 2, 3 and 4 in place from two-character slices of the fbfx number at
        // offsets 0, 2 and 4; e.g. "010203" gives "01", "02", "03". When all three already hold
        // text it returns before fetching the fbfx record.
        private void FillNumberPartsFromFbfx(Info info, string[] segments)
        {
            if (!string.IsNullOrEmpty(segments[2]) && !string.IsNullOrEmpty(segments[3]) && !string.IsNullOrEmpty(segments[4]))
            {
                return;
            }

            var fbfx = _fbfxDataProxy.Get(info.FbfxId);
            if (string.IsNullOrEmpty(segments[2]))
            {
                segments[2] = GetFbfxNumberPart(fbfx, 0, segments[2]);
            }
            if (string.IsNullOrEmpty(segments[3]))
            {
                segments[3] = GetFbfxNumberPart(fbfx, 2, segments[3]);
            }
            if (string.IsNullOrEmpty(segments[4]))
            {
                segments[4] = GetFbfxNumberPart(fbfx, 4, segments[4]);
            }
        }

        // All or nothing: the segments are copied only when the text splits on "-" into exactly
        // count parts, so "A-B" with count 5 yields five nulls. Empty parts between adjacent
        // hyphens stay empty strings, and the callers treat those as blanks too.
        private static string[] SplitNumberSegments(string text, int count)
        {
            var segments = new string[count];
            if (!string.IsNullOrEmpty(text))
            {
                var parts = text.Split("-".ToCharArray(), StringSplitOptions.None);
                if (parts.Length == count)
                {
                    Array.Copy(parts, segments, count);
                }
            }
            return segments;
        }

        // Returns the two characters at startIndex when the number is long enough, otherwise the
        // given default; e.g. "0102" with startIndex 4 has length 4, which is under 6, so the
        // default is returned.
        private static string GetFbfxNumberPart(FbfxInfo fbfx, int startIndex, string defaultValue)
        {
            var number = fbfx?.Number;
            return number != null && number.Length >= startIndex + 2 ? number.Substring(startIndex, 2) : defaultValue;
        }
    }
}
