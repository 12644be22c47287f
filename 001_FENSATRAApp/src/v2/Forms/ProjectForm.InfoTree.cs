/*
 * Builds and edits the project's info tree and decides what happens when a node or one of its
 * cells is used. BindTreeView fills the tree from a flat list of Info records and reports progress
 * through a callback. ShowInfoNodeContent sends a ShowCellCommand that carries closures built
 * here: double-click navigation, the allow-change check and the open/close button states. These
 * closures capture the node's Info and read the shared fields _projectDataProxy, _commandSender
 * and _currentOpenedProjectFilePath when they run. The methods that add, delete, move and reorder
 * nodes write to _projectDataProxy first and then change the TreeView, mostly inside this.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxCELL50Lib;
using log4net;
using NY.Cell;
using NY.Cell.Models;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Commands;
using NY.Common.Database;
using NY.Common.Delegates;
using NY.Common.Events;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Contract.Entities.Projects;
using PdfiumViewer;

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
        private void BindTreeView(List<Info> infos, XFunc<bool, int, int> progressReportAndCheckContinueFunc)
        {
            // Counts nodes bound so far across all levels, because the same checkContinueFunc is
            // passed down to the child binding.
            int addAmount = 0;
            int total = infos.Count;
            // Reports are throttled to about one per percent. With 250 infos this is 2, so the
            // callback runs every second node. Below 100 infos it is 0, so the difference test
            // below is always true and every node is reported.
            int percentOneAmount = total / 100;
            // Holds the addAmount at the last report; the next report waits until addAmount has
            // moved at least percentOneAmount past it.
            int lastReportIndex = 0;

            // Runs once for each node added and returns false when the caller's callback asks to
            // stop. It returns true between reports, so cancelling only takes effect at a report
            // point.
            XFunc<bool> checkContinueFunc = () =>
            {
                addAmount++;

                // The addAmount >= total test forces a report for the last node. With 250 infos
                // and a step of 2, node 250 is reported even if the step alone would not reach it.
                if (addAmount >= total || (addAmount - lastReportIndex) >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    // Passes (total, done) to the caller. Its boolean result is returned unchanged
                    // as the continue flag.
                    return progressReportAndCheckContinueFunc(total, addAmount);
                }

                return true;
            };

            // Roots are infos with a null or empty ParentId, ordered by SortNo and then by Name.
            // Children are taken from the same full list by BindChildTreeViewAndContinue.
            var rootInfos = infos.FindAll(m => string.IsNullOrEmpty(m.ParentId))
                .OrderBy(m => m.SortNo).ThenBy(m => m.Name).ToList();

            foreach (var rootInfo in rootInfos)
            {
                var rootNode = MappingInfoNode(rootInfo);
                // Tree changes go through this.Invoke so the node is added on the form's UI thread
                // even when binding runs on a worker.
                this.Invoke(() =>
                {
                    InfoTreeView.Nodes.Add(rootNode);
                });

                // The root is counted before its children, so a stop request here leaves the root
                // in the tree with none of its children.
                if (!checkContinueFunc()) return;

                // A false result from the child binding aborts all remaining roots, and this root
                // is left unexpanded.
                if (!BindChildTreeViewAndContinue(rootNode, infos, checkContinueFunc)) return;

                // Expands only after all of the root's children have been added.
                this.Invoke(() =>
                {
                    rootNode.Expand();
                });
            }
        }

        private void SetInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            // Assigns the style only when it differs from the current one.
            if (InfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                InfoTreeView.CurrentNodeFontStyle = fontStyle;
            }   
        }
        private void SetInfoTreeViewCurrent(bool status)
        {
        }

        // The returned closure captures info and branches on its type. Xiang cells jump to a
        // related record in this or another project. Jian cells locate their template project by a
        // code stored on the cell's button. Stat1 cells follow a stored relation, and other stat
        // cells bind a dropdown and select a sub-info.
        private XAction<AxCell, CellPosition> GetInfoCellDoubleClickAction(Info info)
        {
            return (cell, position) =>
            {
                if (info.InfoType == InfoType.Xiang)
                {
                    // This branch handles only a Xiang root that is exactly one level below the
                    // configured maximum Xiang level. All other Xiang infos go to the template
                    // search in the else branch.
                    if (info.IsXiangGen() && info.GetDistanceToMax(Configs.SupportXiangCelLevel) == 1)
                    {
                        var paths = XiangCellUtils.GetDataBasePath(cell);
                        // The document index is 1-based into paths, which the range check below
                        // enforces. With paths [A, B, C] and index 2, B is removed, leaving [A, C]
                        // to search.
                        int docBhIndex = XiangCellUtils.GetDateBaseDocBhIndex(cell);

                        // If paths are missing or the index is out of range, the double-click does
                        // nothing and shows no message.
                        if ((paths != null) && (paths.Length > 0) && (docBhIndex > 0 && docBhIndex <= paths.Length))
                        {
                            var paths2 = paths.ToList();
                            paths2.RemoveAt(docBhIndex - 1);
                            var paths3 = paths2.Select(m => m).ToList();
                            // The current project's path is also dropped from the search list when
                            // it is present, matched as an exact string.
                            if (paths3.IndexOf(_currentOpenedProjectFilePath) > -1)
                            {
                                paths3.Remove(_currentOpenedProjectFilePath);
                            }
                            // The clicked cell holds the document number; an empty or non-numeric
                            // cell gives 0.
                            int docBh = CellUtils.GetCellInt2(cell, position) ?? 0;

                            string path = null;
                            string targetName = null;
                            // The target tuple is read as Item1 = project file path and Item3 =
                            // Info. Its Name is kept for locating the cell after a project is
                            // opened.
                            var target = _projectDataProxy.GetTargetByDocBh(docBh, paths3.ToArray());
                            if (target != null)
                            {
                                path = target.Item1;
                                targetName = target.Item3.Name;
                                // The target was found but has no file path, so nothing is opened.
                                if (string.IsNullOrEmpty(path))
                                {
                                    MessageBox.Show("工程文件目录有误，请仔细核对，保存后重新选择。");
                                    return;
                                }
                                else if (path.Equals(_currentOpenedProjectFilePath, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The target lives in this project (path compared ignoring
                                    // case), so only this tree's selection changes and no new cell
                                    // command is sent.
                                    var targetNode = InfoTreeView.Find(target.Item3.Id);
                                    if (targetNode != null)
                                    {
                                        if (InfoTreeView.CurrentNode != targetNode)
                                        {
                                            InfoTreeView.SetCurrentNode(targetNode, true);
                                        }
                                    }
                                    return;
                                }
                                else
                                {
                                    // Looks for another ProjectForm that already has the target
                                    // project open. This comparison uses exact string equality,
                                    // unlike the case-insensitive check above.
                                    var finded = Program.Forms.FirstOrDefault(m => m is ProjectForm && (m as ProjectForm)._currentOpenedProjectFilePath == path);
                                    if (finded != null)
                                    {
                                        finded.Focus();

                                        // Looks the target up again by document number alone
                                        // through this form's proxy. The resulting node is then
                                        // selected in the found form's tree.
                                        var target1 = _projectDataProxy.GetTargetByDocBh(docBh);
                                        if (target1 != null)
                                        {
                                            var targetNode = (finded as ProjectForm).InfoTreeView.Find(target1.Item3.Id);
                                            if (targetNode != null)
                                            {
                                                if ((finded as ProjectForm).InfoTreeView.CurrentNode != targetNode)
                                                {
                                                    (finded as ProjectForm).InfoTreeView.SetCurrentNode(targetNode, true);
                                                }
                                            }
                                        }
                                        // Once an open form is found, the method stops here even
                                        // if no matching node was located, so the project is not
                                        // reopened.
                                        return;
                                    }
                                }
                            }
                            // path is still null only when no target was found. A non-empty path
                            // here means the target's project is not open in any form, so it is
                            // opened below.
                            if (string.IsNullOrEmpty(path))
                            {
                                MessageBox.Show($"未找到相关工程中的{Info.InfoType2Name(InfoType.Xiang)}");
                                return;
                            }

                            // The wait cursor is restored in finally, so it is reset on the early
                            // return after a failed open and on exceptions.
                            Cursor = Cursors.WaitCursor;
                            try
                            {
                                var formInfo = new OpenProject(path);
                                // A null result from OpenMainFormOrShowForm is treated as a failed
                                // open.
                                var f = Program.OpenMainFormOrShowForm(formInfo);
                                if (f == null)
                                {
                                    MessageBox.Show("工程文件打开失败，原因: 该工程文档与计算机已安装的软件可能版本不匹配.");
                                    return;
                                }

                                // After opening, the cell is located by document number, with the
                                // target's name passed as InfoName.
                                this._commandSender.Send(new ShowCellCommand()
                                {
                                    ExactlyLocationInfo = new ShowCellCommand.LocationInfo()
                                    {
                                        ByDocBh = docBh,
                                        InfoName = targetName
                                    }
                                });
                            }
                            finally
                            {
                                Cursor = Cursors.Default;
                            }
                        }
                    }
                    else
                    {
                        // The else branch maps a Xiang cell back to its template. It needs a
                        // source template path and a copy template path, both derived from this
                        // info or its parent template Xiang.
                        var parentTemplateInfo = ProjectUtils.FindParentTemplateInfoXiang(info);

                        string templateYuanCellPath, templateChaopuCellPath;

                        var xiangFormPage = XiangCellUtils.GetFormPage(cell);
                        // When the cell carries a form page, that page is the copy template and
                        // the parent template's MbUri is the source. Otherwise this info's own
                        // MbUri is the source and must exist, and the parent's MbUri is the copy
                        // template.
                        if (!string.IsNullOrEmpty(xiangFormPage))
                        {
                            templateYuanCellPath = parentTemplateInfo?.MbUri;
                            templateChaopuCellPath = xiangFormPage;
                        }
                        else
                        {
                            templateYuanCellPath = info.MbUri;
                            if (string.IsNullOrEmpty(templateYuanCellPath))
                            {
                                // A missing MbUri here throws instead of showing a message, so the
                                // exception leaves the double-click handler.
                                throw new BizException("获取落款模板关闭的模板文件路径失败");
                            }

                            templateChaopuCellPath = parentTemplateInfo?.MbUri;
                        }

                        // If either template path is empty, nothing happens and no message is
                        // shown.
                        if (!string.IsNullOrEmpty(templateYuanCellPath) && !string.IsNullOrEmpty(templateChaopuCellPath))
                        {
                            var searchResult = ProjectUtils.SearchLuoKuanTarget(templateYuanCellPath, null, null, templateChaopuCellPath);

                            if (searchResult != null && searchResult.NewTarget != null)
                            {
                                // The target is first looked for in this project's tree by its
                                // InfoId.
                                MyTreeNode newTargetNode = InfoTreeView.Find(searchResult.NewTarget.InfoId);

                                // When the target node is here, it is selected and its cell is
                                // located by the target's Code.
                                if (newTargetNode != null)
                                {
                                    if (InfoTreeView.CurrentNode != newTargetNode)
                                    {
                                        InfoTreeView.SetCurrentNode(newTargetNode, true);
                                    }

                                    _commandSender.Send(new ShowCellCommand()
                                    {
                                        ExactlyLocationInfo = new ShowCellCommand.LocationInfo()
                                        {
                                            ByCode = searchResult.NewTarget.Code
                                        }
                                    });
                                }
                                else
                                {
                                    string message;

                                    // A target sharing this info's parent, or whose parent is this
                                    // info, gets the "deleted" wording. Any other placement gets
                                    // the "moved or deleted" wording.
                                    if (info.ParentId == searchResult.NewTarget.ParentId || info.Id == searchResult.NewTarget.ParentId)
                                    {
                                        message = $"模板文件中的{Info.InfoType2Name(InfoType.Xiang)}已被删除，但在新文件中还存在,是否查看？";
                                    }
                                    else
                                    {
                                        message = $"模板文件中的{Info.InfoType2Name(InfoType.Xiang)}已被移动或删除，但在新文件中还存在,是否查看？";
                                    }

                                    // Any answer other than OK cancels the navigation.
                                    if (MessageBox.Show(message, "确认框", MessageBoxButtons.OKCancel) != DialogResult.OK)
                                    {
                                        return;
                                    }

                                    // Only in the same-parent case is this info's parent used as
                                    // the InfoName for locating the cell. Otherwise the target's
                                    // own Info name is used.
                                    Info parentInfo2 = null;
                                    if (info.ParentId == searchResult.NewTarget.ParentId || info.Id == searchResult.NewTarget.ParentId)
                                    {
                                        parentInfo2 = _projectDataProxy.GetInfo(info.ParentId);
                                    }

                                    Cursor = Cursors.WaitCursor;
                                    try
                                    {
                                        // Opens the project file named by the search result, then
                                        // locates the cell by Code in it.
                                        var formInfo = new OpenProject(searchResult.NewTarget.Path);
                                        var f = Program.OpenMainFormOrShowForm(formInfo);
                                        if (f == null)
                                        {
                                            MessageBox.Show("无法定位模板对象.原因: 模板文件已经损坏");
                                            return;
                                        }

                                        this._commandSender.Send(new ShowCellCommand()
                                        {
                                            ExactlyLocationInfo = new ShowCellCommand.LocationInfo()
                                            {
                                                ByCode = searchResult.NewTarget.Code,
                                                InfoName = (parentInfo2 ?? searchResult.NewTarget.Info).Name
                                            }
                                        });
                                    }
                                    finally
                                    {
                                        Cursor = Cursors.Default;
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the search returns nothing or returns no NewTarget.
                                MessageBox.Show("无法定位模板对象.原因: 模板文件中已经删除或被损坏");
                            }
                        }
                    }
                }
                else if (info.InfoType == InfoType.Jian || info.InfoType == InfoType.JianV3 || info.InfoType == InfoType.JianV4)
                {
                    // The Jian, JianV3 and JianV4 cases share one path. The cell's next-form
                    // button must carry one of the two copy handler ids, and its first parameter
                    // is the template code.
                    string path = null;
                    bool findTemplate = false;

                    int? handlerType = CellUtils.GetNextFormButtonExecuteFunctionId(cell);
                    if (handlerType != null && (handlerType == Configs.HandlerTypeJianJianTianJiaDongYongZuCopy || handlerType == Configs.HandlerTypeJianZuCopy))
                    {
                        var parameters = CellUtils.GetNextFormButtonExecuteFunctionIdParameter(cell);
                        if (parameters != null && parameters.Length > 0)
                        {
                            // findTemplate becomes true as soon as parameters exist, even if no
                            // target is found for the code. In that case the "no project
                            // directory" message below is shown instead of the "missing code" one.
                            findTemplate = true;

                            string code = parameters[0];

                            var target = _projectDataProxy.GetTargetByCode(code);
                            if (target != null)
                            {
                                path = target.Item1;
                                if (string.IsNullOrEmpty(path))
                                {
                                    MessageBox.Show("工程文件目录有误，请仔细核对，保存后重新选择。");
                                    return;
                                }
                                else if (path.Equals(_currentOpenedProjectFilePath, StringComparison.OrdinalIgnoreCase))
                                {
                                    // A template in this same project ends the handler silently,
                                    // without selecting anything.
                                    return;
                                }

                                var finded = Program.Forms.FirstOrDefault(m => m is ProjectForm && (m as ProjectForm)._currentOpenedProjectFilePath == path);
                                if (finded != null)
                                {
                                    finded.Focus();

                                    // When the template project is already open in another form,
                                    // the node is selected there and the cell command goes through
                                    // that form's own _commandSender.
                                    var newTargetNode = (finded as ProjectForm).InfoTreeView.Find(target.Item3.Id);
                                    if (newTargetNode != null)
                                    {
                                        var findedForm = finded as ProjectForm;
                                        if (findedForm.InfoTreeView.CurrentNode != newTargetNode)
                                        {
                                            findedForm.InfoTreeView.SetCurrentNode(newTargetNode, true);
                                        }
                                        findedForm._commandSender.Send(new ShowCellCommand()
                                        {
                                            ExactlyLocationInfo = new ShowCellCommand.LocationInfo() { ByCode = code, InfoName = null }
                                        });
                                        // If the node is not found in the other form, execution
                                        // falls through and the project is passed to
                                        // OpenMainFormOrShowForm again.
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    if (!findTemplate)
                    {
                        MessageBox.Show("单元格缺少定位模板必要的编码,请重新选择或生成一次单元格");
                        return;
                    }

                    if (string.IsNullOrEmpty(path))
                    {
                        MessageBox.Show("没找到相关内容为模板的工程文件目录");
                        return;
                    }

                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        // Unlike the Xiang branch, opening the template project here is not
                        // followed by a ShowCellCommand, so no cell is located.
                        var formInfo = new OpenProject(path);
                        var f = Program.OpenMainFormOrShowForm(formInfo);
                        if (f == null)
                        {
                            MessageBox.Show("工程文件打开失败，原因: 该工程文档与计算机已安装的软件可能版本不匹配.");
                            return;
                        }
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else if (info.IsStatInfo())
                {
                    if (info.InfoType == InfoType.Stat1)
                    {
                        // Stat1 cells jump only when their button carries the
                        // jump-to-related-document handler. The first parameter is the inner id of
                        // the relation's source side.
                        var handlerType = CellUtils.GetNextFormButtonExecuteFunctionId(cell);
                        if (handlerType == Configs.HandlerTypeJumpToRelateDoc)
                        {
                            var parameters = CellUtils.GetNextFormButtonExecuteFunctionIdParameter(cell);
                            if (parameters != null && parameters.Length > 0)
                            {
                                var innerId = parameters[0];
                                // The relation is keyed by this info's id plus the inner id. Its
                                // second side gives the related info and the inner id of the cell
                                // to show.
                                var relation = _projectDataProxy.GetInfoRelation(info.Id, innerId);
                                if (relation != null)
                                {
                                    var info2 = _projectDataProxy.GetInfo(relation.InfoId2);
                                    if (info2 != null)
                                    {
                                        // The related info is shown in this tree when its node is
                                        // here. Otherwise its project file is opened and the cell
                                        // is located there by InnerId2.
                                        MyTreeNode newTargetNode = InfoTreeView.Find(info2.Id);

                                        if (newTargetNode != null)
                                        {
                                            if (InfoTreeView.CurrentNode != newTargetNode)
                                            {
                                                InfoTreeView.SetCurrentNode(newTargetNode, true);
                                            }

                                            _commandSender.Send(new ShowCellCommand()
                                            {
                                                ExactlyLocationInfo = new ShowCellCommand.LocationInfo()
                                                {
                                                    ByInnerId = relation.InnerId2
                                                }
                                            });
                                        }
                                        else
                                        {
                                            Cursor = Cursors.WaitCursor;
                                            try
                                            {
                                                var formInfo = new OpenProject(info2.ProjectFilePath);
                                                var f = Program.OpenMainFormOrShowForm(formInfo);
                                                if (f == null)
                                                {
                                                    MessageBox.Show("无法定位关联单元格.原因: 源文件已经损坏");
                                                    return;
                                                }

                                                this._commandSender.Send(new ShowCellCommand()
                                                {
                                                    ExactlyLocationInfo = new ShowCellCommand.LocationInfo()
                                                    {
                                                        ByInnerId = relation.InnerId2
                                                    }
                                                });
                                            }
                                            finally
                                            {
                                                Cursor = Cursors.Default;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // int.MaxValue means no sub-info needs selecting. Any other value is the
                        // SortNo to show once the sub-infos are loaded.
                        int newSelectedSubInfoSortNo = int.MaxValue;

                        SubInfoPosition position2 = null;
                        // The stat item position is taken from the stored auto-complete cell when
                        // there is one. Otherwise the clicked cell is searched around the position
                        // for a GUID with the TuShouldShu item prefix.
                        var cell2 = _projectDataProxy.GetAutoCompleteCell(info.Id);
                        if (cell2 != null)
                        {
                            position2 = CellUtils.FindCellByGUID(cell2.ComplCellInfo);
                        }
                        if (position2 == null)
                        {
                            position2 = CellUtils.FindCellByGUID(cell, position, StatInfo.ItemGuidPrefixForTuShouldShu);
                        }

                        if (position2 != null)
                        {
                            var statInfo = _projectDataProxy.GetStatInfo(info.Id, position2.ByInnerId);
                            if (statInfo != null)
                            {
                                // The item source decides the outcome. An empty source is turned
                                // into a dropdown bound to the target item GUID. A source already
                                // bound to that GUID is only read. Any other source leaves the
                                // sentinel unchanged.
                                var itemSource = cell.GetItemSource(position.Row, position.Column);
                                string targetItemGuid = position2.ByInnerId;

                                if (string.IsNullOrEmpty(itemSource))
                                {
                                    cell.SetItemSource(position.Row, position.Column, $"I({targetItemGuid})");
                                    // FormatLock is cleared only while the dropdown is built and
                                    // is set again straight after.
                                    cell.FormatLock = false;
                                    cell.InsertItem("0", "请选择", 1, position.Row, position.Column);
                                    cell.SetItemList(position.Row, position.Column, targetItemGuid, 2);
                                    cell.FormatLock = true;

                                    // The selected item's text is converted to the sub-info SortNo
                                    // through the stat info.
                                    var sortNoStr = cell.GetItemText(position.Row, position.Column, targetItemGuid);
                                    newSelectedSubInfoSortNo = statInfo.QueryNoLinesStatIndexToSortNo(sortNoStr);

                                    // Formula errors after the dropdown is inserted are swallowed,
                                    // so they never stop the sub-info selection.
                                    try
                                    {
                                        CommonUtils.CalculateFormula(cell);
                                    }
                                    catch (Exception) { }
                                }
                                else if (itemSource == $"I({targetItemGuid})")
                                {
                                    var sortNoStr = cell.GetItemText(position.Row, position.Column, targetItemGuid);
                                    newSelectedSubInfoSortNo = statInfo.QueryNoLinesStatIndexToSortNo(sortNoStr);
                                }
                            }

                        }

                        // The callback selects the sub-info only when a SortNo was resolved above,
                        // so a plain reload leaves the selection alone.
                        LoadSubInfos(info.Id, eventHandled =>
                        {
                            if (newSelectedSubInfoSortNo != int.MaxValue)
                            {
                                _commandSender.Send(new ShowSubInfoCommand() { SortNo = newSelectedSubInfoSortNo });
                            }
                        });
                    }
                }
            };
        }

        // Only Xiang cells in override mode are restricted. There, a cell without a cell name
        // cannot be changed, and every other cell and info type is allowed.
        private XFunc<ShowCellCommand.AllowChangeResult, AxCell, CellPosition> GetCellAllowChangeFunc(Info info)
        {
            return (cell, position) =>
            {
                if (info.InfoType == InfoType.Xiang)
                {
                    if (XiangCellUtils.IsOVerride(cell))
                    {
                        var xiangOverrideSource = cell.GetCellName(position.Row, position.Column);

                        if (string.IsNullOrEmpty(xiangOverrideSource))
                        {
                            return new ShowCellCommand.AllowChangeResult(false);
                        }
                    }
                }

                return new ShowCellCommand.AllowChangeResult(true);
            };
        }

        // Turns a numeric capacity entry into a value with its unit appended: with unit "m", an
        // entered " 12 " becomes (true, "12m"). Every other case returns (false, null) and leaves
        // the value as typed.
        private XFunc<XTuple<bool, string>, AxCell, CellPosition> GetInfoCellEditValueFunc()
        {
            return (cell, position) =>
            {
                string name = CellUtils.GetCellVarName(cell, position);

                // The variable name "检验批容量[]" selects the Jian model's CapacityUnit. Any other
                // name tries JianV3 and then JianV4 at their CapacityPosition.
                if (name == "检验批容量[]")
                {
                    var jian = JianModel.GetJianModel(cell);
                    if (jian != null)
                    {
                        if (!string.IsNullOrEmpty(jian.CapacityUnit))
                        {
                            string v = CellUtils.GetCellString2(cell, position);
                            string v1 = StringUtils.Trim(v);
                            // Text is trimmed before the number check, so surrounding spaces are
                            // dropped from the result. Non-numeric text gets no unit.
                            if (ValidationUtils.IsNumber(v1))
                            {
                                return new XTuple<bool, string>(true, $"{v1}{jian.CapacityUnit}");
                            }
                        }
                    }
                }
                else
                {
                    var jianV3 = JianV3Model.GetJianV3Model(cell);
                    if (jianV3 != null)
                    {
                        if (!string.IsNullOrEmpty(jianV3.CommonTargetUnit))
                        {
                            if (jianV3.CapacityPosition.EqualPosition(position))
                            {
                                string v = CellUtils.GetCellString2(cell, position);
                                string v1 = StringUtils.Trim(v);
                                if (ValidationUtils.IsNumber(v1))
                                {
                                    return new XTuple<bool, string>(true, $"{v1}{jianV3.CommonTargetUnit}");
                                }
                            }
                        }
                    }

                    // JianV4 is still tried when the JianV3 model exists but its check did not
                    // return. JianV4 takes its unit from the PartAndUnits entry keyed by
                    // string.Empty.
                    var jianV4 = JianV4Model.GetJianV4Model(cell);
                    if (jianV4 != null)
                    {
                        if (jianV4.PartAndUnits?.ContainsKey(string.Empty) == true)
                        {
                            string unit = jianV4.PartAndUnits[string.Empty];
                            if (!string.IsNullOrEmpty(unit))
                            {
                                if (jianV4.CapacityPosition.EqualPosition(position))
                                {
                                    string v = CellUtils.GetCellString2(cell, position);
                                    string v1 = StringUtils.Trim(v);
                                    if (ValidationUtils.IsNumber(v1))
                                    {
                                        return new XTuple<bool, string>(true, $"{v1}{unit}");
                                    }
                                }
                            }
                        }
                    }
                }

                return new XTuple<bool, string>(false, null);
            };
        }

        private void ShowInfoNodeContent(TreeNode node, string openSubInfoName = null)
        {
            // The node's Tag must be an Info. The cast throws for any other tag.
            var info = (Info)node.Tag;
            var infoType = info.InfoType;

            // Folders open the home page instead of a cell. Showing it requests the project info.
            // Hiding it (any table opened next) must not close the project.
            if (info.InfoType == InfoType.Folder)
            {
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () =>
                    {
                        this._commandSender.Send(new GetProjectInfoCommand() { InfoId = info.Id, InfoName = info.Name });
                    }
                });
            }
            else
            {
                // These start null and are filled from the command after Send returns. The
                // AfterOpenCellAction closure captures the variables rather than their values, so
                // it reaches the returned accessors through ?.Invoke, which does nothing while
                // they are unset.
                Action<byte[]> setCellContentAction = null;
                XFunc<byte[]> getCellContentFunc = null;
                // The open command enables buttons that fit this info type and the close command
                // disables them again when the cell closes. Flags are set only for matching types,
                // except the Xiang flag, which is assigned every time.
                SetButtonEnableCommand openSetButtonCommand = new SetButtonEnableCommand();
                SetButtonEnableCommand closeSetButtonCommand = new SetButtonEnableCommand();
                openSetButtonCommand.ProjectCellAboutButtonStatus = true;
                closeSetButtonCommand.ProjectCellAboutButtonStatus = false;
                if (infoType == InfoType.Jian)
                {
                    openSetButtonCommand.ProjectJianAboutButtonStatus = true;
                    closeSetButtonCommand.ProjectJianAboutButtonStatus = false;
                }
                if (ProjectInfoTypes.StatTable.Contains(infoType))
                {
                    openSetButtonCommand.ProjectStatisticalCellAboutButtonStatus = true;
                    closeSetButtonCommand.ProjectStatisticalCellAboutButtonStatus = false;
                }
                openSetButtonCommand.ProjectXiangAboutButtonStatus = infoType == InfoType.Xiang;
                closeSetButtonCommand.ProjectXiangAboutButtonStatus = false;
                if (ProjectInfoTypes.UnStatTable.Contains(infoType))
                {
                    openSetButtonCommand.QuicklyAddButtonStatus = true;
                    openSetButtonCommand.QuicklyAddAction = () => FastAddCurrentNode();
                    closeSetButtonCommand.QuicklyAddButtonStatus = false;
                    closeSetButtonCommand.QuicklyAddAction = null;
                }

                // Stat2 cells get no edit command.
                var showCellCommand = new ShowCellCommand()
                {
                    AllowCompute = true,
                    CellEditWhenNoDesign = true,
                    DoubleClickAction = GetInfoCellDoubleClickAction(info),
                    GetEditCommand = cell => info.InfoType != InfoType.Stat2 ? GetInfoCellEditCommand(cell) : null,
                    CellContentFunc = () => GetInfoCellContent(info),
                    AfterOpenCellAction = getCurrentCell =>
                    {
                        OpenInfoNode(node, info, openSetButtonCommand, () => getCellContentFunc?.Invoke(), c => setCellContentAction?.Invoke(c), getCurrentCell);
                    },
                    BeforeCloseCellAction = getCurrentCell =>
                    {
                        CloseInfoNode(info, closeSetButtonCommand, getCurrentCell);
                    },
                    GetCellAllowChangeCommand = GetCellAllowChangeFunc(info)
                };

                _commandSender.Send(showCellCommand);

                setCellContentAction = showCellCommand.ReturnContentSetAction;
                getCellContentFunc = showCellCommand.ReturnContentGetFunc;
                // Stored so other members of the form can read the content of the currently opened
                // cell.
                _getCurrentOpendCellContent = showCellCommand.ReturnContentGetFunc;
            }

            // Published for folders and cells alike, after the home page or cell request has been
            // sent.
            _eventPublisher.Publish(new ShowInfoEvent() { InfoId = info.Id, InfoName = info.Name, DateTime = DateTime.Now });

            LoadSubInfos(info.Id, openSubInfoName);
        }

        private void DeleteInfoNode(TreeNode node)
        {
            string infoId = (node.Tag as Info).Id;
            // The info is only flagged as deleted in the data before its node, with any child
            // nodes, is removed from the tree.
            _projectDataProxy.UpdateInfoDeleteStatus(infoId, true);

            this.Invoke(() =>
            {
                node.Remove();
            });
        }
        // Rewrites each child's SortNo as its 1-based position in the tree: three children become
        // 1, 2 and 3. If checkContinue stops partway, earlier children keep their new numbers and
        // later ones keep their old ones.
        private void ReSortInfoChildsNode(TreeNode parentNode, XFunc<bool> checkContinue)
        {
            if (parentNode.Nodes.Count > 0)
            {
                for (var i = 0; i < parentNode.Nodes.Count; i++)
                {
                    if (checkContinue != null)
                    {
                        if (!checkContinue()) return;
                    }
                    var info = (Info)parentNode.Nodes[i].Tag;
                    var sortNo = i + 1;
                    _projectDataProxy.UpdateInfoSort(info.Id, sortNo);
                }
            }
        }
        private bool MoveInfoNode(TreeNode beMoveNode, TreeNode newParentNode)
        {
            // Root nodes cannot be moved.
            if (beMoveNode.Parent == null)
            {
                return false;
            }

            var info = (Info)beMoveNode.Tag;
            var newParentInfo = (Info)newParentNode.Tag;

            // The moved info goes after the new parent's last child. A last child with SortNo 4
            // gives 5, and an empty parent gives 1.
            int sortNo = (newParentNode.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0;
            // The data is updated before the tree, so the database reflects the move even if the
            // tree update fails.
            _projectDataProxy.UpdateInfoParent(info.Id, newParentInfo.Id, sortNo + 1);

            this.Invoke(() =>
            {
                if (beMoveNode.Parent != null)
                {
                    beMoveNode.Parent.Nodes.Remove(beMoveNode);
                }
                else
                {
                    beMoveNode.TreeView.Nodes.Remove(beMoveNode);
                }
                newParentNode.Nodes.Add(beMoveNode);
            });

            return true;
        }

        private TreeNode AddInfoNode(string parentId, InfoType infoType, string title, byte[] content, string jianNo, string mbUri)
        {
            TreeNode parentNode;
            if (string.IsNullOrEmpty(parentId))
            {
                // An empty parentId adds under the first root node.
                parentNode = this.InfoTreeView.Nodes[0];
            }
            else
            {
                // The search covers all levels and matches node keys. parentNode.Name is then
                // passed to AddInfo as the parent id, so node keys are expected to be info ids.
                var parentNodes = this.InfoTreeView.Nodes.Find(parentId, true);

                if (parentNodes == null || parentNodes.Length == 0)
                {
                    throw new BizException("父级节点不存在");
                }
                parentNode = parentNodes[0];
            }

            // SortNo continues after the parent's last child, or starts at 1 when there are none.
            var selfSortNo = ((parentNode.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0) + 1;
            // Without a title the name is the SortNo padded to three digits, so 7 becomes "007". A
            // title is made unique among the sibling names.
            var selfName = string.IsNullOrEmpty(title) ? selfSortNo.ToString().PadLeft(3, '0') : CommonUtils.GetUniqueName(title, parentNode.Nodes.Mapping(m => ((Info)((TreeNode)m).Tag).Name));
            // With no content given, the new info gets a blank cell with the default image
            // applied.
            if (content == null)
            {
                using (var cell = CellUtils.CreateCell(CellUtils.GetBlankCellContent()))
                {
                    CommonUtils.SetDefaultImage(cell);
                    content = CellUtils.GetContent(cell);
                }
            }
            var newInfo = _projectDataProxy.AddInfo(parentNode.Name, selfName, infoType, jianNo, selfSortNo, content, mbUri);
            TreeNode newNode = null;

            // The node is created and attached inside the Invoke callback, and the node assigned
            // there is what the method returns.
            this.Invoke(() =>
            {
                newNode = MappingInfoNode(newInfo);
                parentNode.Nodes.Add(newNode);
            });

            return newNode;
        }

        // Swaps SortNo with the previous sibling and moves the node before it. Root nodes and
        // first children return false and change nothing.
        private bool MoveInfoNodeUp(TreeNode node)
        {
            var n = node;
            if (n == null)
            {
                return false;
            }

            var parentNode = n.Parent;
            if (parentNode == null)
            {
                return false;
            }

            var preNode = n.PrevNode;
            if (preNode == null)
            {
                return false;
            }

            var info = n.Tag as Info;
            var preInfo = preNode.Tag as Info;
            int info2NewSortNo = info.SortNo;
            int preInfoNewSortNo = preInfo.SortNo;
            // Equal SortNos would give no order after the swap, so the moved node gets one less.
            // With both at 5, the node becomes 4 and the previous sibling 5.
            if (info2NewSortNo == preInfoNewSortNo)
            {
                preInfoNewSortNo = info2NewSortNo - 1;
            }
            _projectDataProxy.UpdateInfoSort(info.Id, preInfoNewSortNo);
            _projectDataProxy.UpdateInfoSort(preInfo.Id, info2NewSortNo);

            parentNode.Nodes.Remove(n);
            // The node is removed first, so the index of preNode is taken after removal and the
            // node lands directly before it.
            parentNode.Nodes.Insert(parentNode.Nodes.IndexOf(preNode), n);
            return true;
        }

        // Mirrors MoveInfoNodeUp: swaps SortNo with the next sibling and places the node after it.
        // Root nodes and last children return false.
        private bool MoveInfoNodeDown(TreeNode node)
        {
            var n = node;
            if (n == null)
            {
                return false;
            }

            var parentNode = n.Parent;
            if (parentNode == null)
            {
                return false;
            }

            var nextNode = n.NextNode;
            if (nextNode == null)
            {
                return false;
            }

            var info = n.Tag as Info;
            var nextInfo = nextNode.Tag as Info;
            int info2NewSortNo = info.SortNo;
            int nextInfoNewSortNo = nextInfo.SortNo;
            // With equal SortNos the moved node gets one more. With both at 5, the node becomes 6
            // and the next sibling 5.
            if (info2NewSortNo == nextInfoNewSortNo)
            {
                nextInfoNewSortNo = info2NewSortNo + 1;
            }
            _projectDataProxy.UpdateInfoSort(info.Id, nextInfoNewSortNo);
            _projectDataProxy.UpdateInfoSort(nextInfo.Id, info2NewSortNo);

            parentNode.Nodes.Remove(n);
            // The node is reinserted after nextNode: before the node that follows nextNode, or at
            // the end when nextNode is last.
            if (nextNode.NextNode != null)
            {
                parentNode.Nodes.Insert(parentNode.Nodes.IndexOf(nextNode.NextNode), n);
            }
            else
            {
                parentNode.Nodes.Add(n);
            }

            return true;
        }
        // upOrDown true moves the nodes up. All nodes must share one non-root parent, and an empty
        // or null list returns false.
        private bool MoveInfoNodesUpOrDown(List<TreeNode> nodes, bool upOrDown)
        {
            if (nodes?.Count > 0)
            {
                var firstNode = nodes.FirstOrDefault();
                var parentNode = firstNode.Parent;
                if (parentNode == null)
                {
                    throw new BizException("顶级节点不能移动");
                }
                foreach (var n in nodes)
                {
                    if (n.Parent != parentNode)
                    {
                        throw new BizException("移动节点须为同一级");
                    }
                }

                // nodes2 holds the selected nodes in tree order, whatever order they were passed
                // in. With siblings [A, B, C, D] and input [C, B], nodes2 is [B, C].
                var all = parentNode.Nodes.Mapping(node => (TreeNode)node);
                var nodes2 = new List<TreeNode>();
                foreach (var n in all)
                {
                    if (nodes.Contains(n))
                    {
                        nodes2.Add(n);
                    }
                }
                // When moving down, the list is reversed so the lowest selected node is moved
                // first.
                if (!upOrDown)
                {
                    nodes2.Reverse();
                }

                //不能移动
                if (upOrDown)
                {
                    if (nodes2.FirstOrDefault() == all.FirstOrDefault())
                    {
                        return false;
                    }
                }
                else
                {
                    if (nodes2.FirstOrDefault() == all.LastOrDefault())
                    {
                        return false;
                    }
                }

                foreach (var node in nodes2)
                {
                    if (upOrDown)
                    {
                        TreeNodeUtils.MoveUp(node);
                    }
                    else
                    {
                        TreeNodeUtils.MoveDown(node);
                    }
                }

                // After moving, every sibling is renumbered 1..n in its new tree order and saved
                // in one call. Two siblings with the same Info id would make Dictionary.Add throw.
                var data = new Dictionary<string, int>();
                int i = 0;
                foreach (var n in parentNode.Nodes.Mapping(node => (TreeNode)node))
                {
                    data.Add(((Info)n.Tag).Id, ++i);
                }
                _projectDataProxy.UpdateInfosSort(data);

                return true;
            }
            return false;
        }

        private void AddAttachment(TreeNode node, string[] files)
        {
            // The node is selected first, with false as the second argument.
            if (node != InfoTreeView.CurrentNode)
            {
                InfoTreeView.SetCurrentNode(node, false);
            }

            var info = (Info)node.Tag;
            bool hasUnAllowedFile = false;
            foreach (var file in files)
            {
                // Extensions are lowercased before the allow-list check. The first disallowed file
                // stops the loop: files before it are already added and files after it are
                // skipped.
                string extension = Path.GetExtension(file).ToLower();
                string name = Path.GetFileName(file);
                if (!Configs.AllowAttachmentFileExts.Contains(extension))
                {
                    hasUnAllowedFile = true;
                    break;
                }

                string subFilePath = Path.Combine("附件", $"{Guid.NewGuid()}{extension}");
                // Copies go into a "附件" folder inside a folder named after the project file, next
                // to it, under a new GUID name that keeps the extension. For project
                // "work/site.prj" this is "work/site/附件/<guid>.pdf". Only the relative part is
                // stored.
                string path = Path.Combine(Path.Combine(Path.GetDirectoryName(_currentOpenedProjectFilePath), Path.GetFileNameWithoutExtension(_currentOpenedProjectFilePath)), subFilePath);

                IOUtils.CopyFile(file, path, true);
                // SortNo is recomputed for each file as one more than the highest existing
                // sub-info SortNo.
                var sortNo = CollectionUtils.Max(_projectDataProxy.GetSubInfos(info.Id), m => m.SortNo) + 1;

                _projectDataProxy.AddAttachment(info.Id, name, subFilePath, sortNo);
            }

            if (hasUnAllowedFile)
            {
                MessageBox.Show("文件未添加，原因：文件格式不允许");
            }

            // Sub-infos are reloaded even when a file was rejected, so files added before it
            // appear.
            LoadSubInfos(info.Id, null);
        }

        private void AddFolder(TreeNode node)
        {
            string title = null;
            using (var dialog = new EditTextDialog("新建文件夹", "文件夹名称", "请输入文件夹名称"))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                // Cancelling the dialog adds nothing. Empty input falls back to the name "新建文件夹".
                if (dialog.ShowDialog(this) != DialogResult.OK) return;

                title = StringUtils.IfNullOrEmptyThenBecome(dialog.Content, "新建文件夹");
            }

            var selfSortNo = (node.Nodes.LastOrDefault<TreeNode>()?.Tag as Info)?.SortNo ?? 0;
            var selfName = CommonUtils.GetUniqueName(title, node.Nodes.Mapping(m => ((Info)((TreeNode)m).Tag).Name));
            // Unlike AddInfoNode, the parent id is taken from the node's Info.Id, and the folder
            // gets no content and no template path.
            var newInfo = _projectDataProxy.AddInfo(((Info)node.Tag).Id, selfName, InfoType.Folder, null, selfSortNo + 1, null, null);
            var newNode = MappingInfoNode(newInfo);
            // The node is added and expanded directly, without Invoke.
            node.Nodes.Add(newNode);
            node.Expand();
        }
    }
}
