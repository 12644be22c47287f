/*
 * Runs two batch jobs over a list of project tree nodes, each inside a modal ProgressForm. One
 * stores BYD content and fills application dates, and the other builds summary tables. Each node's
 * Tag is read as an Info. Its stored sheet is loaded into a scratch cell through
 * _projectDataProxy, changed by a command sent through _commandSender, and then saved back. The
 * node held in _currentOpendNode is the exception: for it, the BYD job edits the live cell
 * returned by AccessCellCommand. When the dialog closes, the tree turns to the last node in the
 * list, a count is shown, and the optional finishAction runs.
 */
namespace FENSATRA.App.v2.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using AxCELL50Lib;
    using NY.Cell;
    using NY.Common.Bus;
    using NY.Common.Delegates;
    using NY.Common.Exceptions;
    using NY.Common.Extensions;
    using NY.Common.Utils;
    using Projects;
    using WELMEREL.AppContract.Commands.AppSetting;
    using WELMEREL.AppContract.Commands.CenterForms;
    using WELMEREL.AppContract.Commands.ProjectManager;
    using WELMEREL.AppContract.Events.MainManager;
    using WELMEREL.AppContract.Events.ProjectManager;
    using WELMEREL.Cell.Commands.Common;
    using WELMEREL.Contract.Entities.Projects;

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
        // Stores result.CellContent as the BYD of every node's Info and, when result.DateData is
        // set, fills dates first into the listed infos and then into each node's sheet. nodes must
        // be non-empty, because the close handler reads its last element. Building and showing the
        // dialog happens inside this.Invoke, so the call returns only after the dialog has closed.
        private void StartCheckForBYD(List<TreeNode> nodes, SelectInfoForBYDDialog.ResultModel result, XAction finishAction)
        {
            // Captured by the worker and by the close handler, so the final message counts only
            // nodes finished before a cancel. For example, with 5 nodes and a cancel after the
            // third, it reports 3.
            var finishTaskAmount = 0;
            var taskAmount = nodes.Count;
            // Declared outside the initializer so the FormClosed handler can use the dialog as the
            // owner of its message box.
            Form form = null;
            this.Invoke(() =>
            {
                form = new ProgressForm
                {
                    RunWorkerHandler = (progressReport, checkCancel, f) =>
                    {
                        var setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(),m=>m.ReturnSetting);
                        #region 1200

                        // The null-conditional chain makes a missing DateData, a missing
                        // InfoApplyDates or an empty map all compare false, so this step is
                        // skipped.
                        if (result.DateData?.InfoApplyDates?.Count > 0)
                        {
                            progressReport(-1, "填写报验时间");
                            // A single scratch cell is reused for every info and disposed after
                            // the loop.
                            using (var cell = CellUtils.CreateCell(null))
                            {
                                foreach (var kv in result.DateData.InfoApplyDates)
                                {
                                    var infoId = kv.Key;
                                    var dateTime = kv.Value;
                                    // Entries without a date are left unchanged rather than
                                    // cleared.
                                    if (dateTime == null)
                                        continue;
                                    var content = _projectDataProxy.GetInfoCellContent(infoId);
                                    CellUtils.SetContent(cell, content);
                                    // The fill only changes the scratch cell. The next call must
                                    // save its content, or the date is lost.
                                    _commandSender.Send(new FillBaoYanDateTimeCommand
                                    {
                                        Cell = cell,
                                        DateTime = dateTime.Value
                                    });
                                    _projectDataProxy.SaveInfoCellContent(infoId,
                                        CellUtils.GetContent(cell));
                                }
                            }
                        }
                        

                        #endregion

                        progressReport(-1, "生成报验单");
                        // Although it starts from the BYD content, this cell is refilled from each
                        // non-open node's stored sheet before use, so it serves as a scratch cell.
                        using (var bydCell = CellUtils.CreateCell(result.CellContent))
                        {
                            foreach (var node in nodes)
                            {
                                Info info = (Info)node.Tag;
                                // Every selected info gets the same BYD content, whether or not it
                                // had one before.
                                _projectDataProxy.AddOrUpdateBYD(info.Id, result.CellContent);
                                if (result.DateData != null)
                                {
                                    // The open node is edited in the displayed cell, and nothing
                                    // is saved here for it. Every other node goes through load,
                                    // fill and save.
                                    if (node == _currentOpendNode)
                                    {
                                        var cell = _commandSender.SendAndGetResult<AxCell, AccessCellCommand>(
                                            new AccessCellCommand(), m => m.ReturnCell);
                                        _commandSender.Send(new FillBaoYanDateTime2Command
                                        {
                                            Cell = cell,
                                            DateTime = result.DateData.ApplyDate
                                        });
                                    }
                                    else
                                    {
                                        var content = _projectDataProxy.GetInfoCellContent(info.Id);
                                        CellUtils.SetContent(bydCell, content);
                                        _commandSender.Send(new FillBaoYanDateTime2Command
                                        {
                                            Cell = bydCell,
                                            DateTime = result.DateData.ApplyDate
                                        });
                                        _projectDataProxy.SaveInfoCellContent(info.Id,
                                            CellUtils.GetContent(bydCell));
                                    }
                                }

                                // Counted only after the node is fully handled, so the text reads,
                                // for example, "2/4" once the second of four nodes is done.
                                finishTaskAmount++;
                                progressReport(NumberUtils.GetPercentage(finishTaskAmount, taskAmount),
                                    $@"{finishTaskAmount}/{taskAmount}");
                                // Cancel is checked between nodes, so a node is never left
                                // half-processed. The nodes after it are not touched.
                                if (checkCancel())
                                    return;
                                // Tree nodes are UI objects, so scrolling to them is marshalled
                                // back through Invoke.
                                this.Invoke(() => { node.EnsureVisible(); });
                            }
                        }
                    }
                };
                // Runs on any close, cancelled or not. It opens the 报验单 sub-info of the last node
                // in the list, not of the last node processed.
                form.FormClosed += (_s, _e) =>
                {
                    _commandSender.Send<TurnToInfoNodeCommand>(new TurnToInfoNodeCommand
                    {InfoId = ((Info) nodes[nodes.Count - 1].Tag).Id, OpenSubInfoName = @"报验单"});
                    MessageBox.Show(form, $@"操作完成，报验了{finishTaskAmount}份。", @"提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    form.Close();
                    // finishAction is optional and runs after the message box is dismissed.
                    finishAction?.Invoke();
                };
                // ShowDialog blocks until the dialog closes. The Cancel result is handled by
                // closing the form again.
                if (form.ShowDialog(this) == DialogResult.Cancel)
                {
                    form.Close();
                }
            });
        }

        // Totals Xiang tables from their Jian children, and Bu and Zi tables from their
        // Xiang and Zi children. Each result is saved into the table's stored content. Only
        // these three types are accepted. The same non-empty rule and blocking behaviour apply as
        // in StartCheckForBYD.
        private void DoCollection(List<TreeNode> nodes, XAction finishAction)
        {
            // Nodes whose collection command throws BizException are not counted. For example, 4
            // Xiang nodes with one failure report 3.
            var finishTaskAmount = 0;
            var taskAmount = nodes.Count;
            Form form = null;
            this.Invoke(() =>
            {
                form = new ProgressForm
                {
                    RunWorkerHandler = (progressReport, checkCancel, f) =>
                    {

                        progressReport(-1, null);
                        // A single scratch cell serves every node, and each node's stored content
                        // replaces the previous one before the command runs.
                        using (var cell = CellUtils.CreateCell(null))
                        {
                            foreach (var node in nodes)
                            {
                                // The cast throws if a node's Tag is not an Info.
                                var info = (Info) node.Tag;
                                //分项汇总表
                                if (info.InfoType == InfoType.Xiang)
                                {
                                    // Loading the stored sheet first means the collection writes
                                    // into the table's existing layout.
                                    CellUtils.SetContent(cell, _projectDataProxy.GetInfoCellContent(info.Id));
                                    // The Func members are evaluated only when the command calls
                                    // them, so fbfx names and the child list are read at that
                                    // moment. GetJianListFunc walks the node's children, keeps
                                    // those of type Jian and wraps each in a JianItemModel.
                                    var collectionCommand = new XiangCollectionCommand
                                    {
                                        Cell = cell,
                                        GetFbfxNameFunc = () => _fbfxDataProxy.Get(info.FbfxId)?.Name,
                                        GetFbfxBuZiNameFunc = () => _fbfxDataProxy.Get(info.FbfxId)?.FenBuName,
                                        GetFbfxNumberFunc = () => _fbfxDataProxy.Get(info.FbfxId)?.Number,
                                        GetJianListFunc = () => node.GetChilds(m => m.Nodes.Mapping<TreeNode>(n => (TreeNode) n))
                                            .Mapping(m => (Info) m.Tag)
                                            .FindAll(m => m.InfoType == InfoType.Jian)
                                            .Mapping<Info, XiangCollectionCommand.JianItemModel>(m => new JianItemModel(m, _fbfxDataProxy, _projectDataProxy))
                                    };
                                    // A BizException skips the save, the counter, the progress
                                    // update, the cancel check and EnsureVisible for this node
                                    // only. The loop then goes on.
                                    try
                                    {
                                        _commandSender.Send<XiangCollectionCommand>(collectionCommand);
                                    }
                                    catch (BizException)
                                    {
                                        continue;
                                    }

                                    // Project default settings are applied after the collection
                                    // and before saving, so they end up in the stored content.
                                    _cellFillProjectDefaultSettingAction(cell, true);
                                    var content = CellUtils.GetContent(cell);
                                    _projectDataProxy.SaveInfoCellContent(info.Id, content);
                                }
                                //分部汇总表或分项部位工程量汇总表
                                else if (info.InfoType == InfoType.Bu || info.InfoType == InfoType.Zi)
                                {
                                    // The same load, command and save sequence as for Xiang, with
                                    // Xiang and Zi children supplied in place of Jian.
                                    CellUtils.SetContent(cell, _projectDataProxy.GetInfoCellContent(info.Id));
                                    // The Xiang and Zi counts and lists come from the same
                                    // child walk, filtered by type.
                                    var collectionCommand = new BuZiCollectionCommand
                                    {
                                        Cell = cell,
                                        GetXiangAmountFunc = () => node.GetChilds(m => m.Nodes.Mapping<TreeNode>(n => (TreeNode) n))
                                            .Mapping(m => (Info) m.Tag)
                                            .FindAll(m => m.InfoType == InfoType.Xiang).Count,
                                        GetZiAmountFunc = () => node.GetChilds(m => m.Nodes.Mapping<TreeNode>(n => (TreeNode) n))
                                            .Mapping(m => (Info) m.Tag)
                                            .FindAll(m => m.InfoType == InfoType.Zi).Count,
                                        GetXiangListFunc = () => node.GetChilds(m => m.Nodes.Mapping<TreeNode>(n => (TreeNode) n))
                                            .FindAll(m => ((Info) m.Tag).InfoType == InfoType.Xiang)
                                            .Mapping<TreeNode, BuZiCollectionCommand.XiangItemModel>(xiangNode =>
                                                new XiangItemModel(xiangNode, _fbfxDataProxy, _projectDataProxy)),
                                        GetZiListFunc = () => node.GetChilds(m => m.Nodes.Mapping<TreeNode>(n => (TreeNode) n))
                                            .FindAll(m => ((Info) m.Tag).InfoType == InfoType.Zi)
                                            .Mapping<TreeNode, BuZiCollectionCommand.ZiItemModel>(ziNode => new ZiItemModel(ziNode, _fbfxDataProxy, _projectDataProxy))
                                    };
                                    // As in the Xiang branch, a failed node is skipped without
                                    // being saved or counted.
                                    try
                                    {
                                        _commandSender.Send<BuZiCollectionCommand>(collectionCommand);
                                    }
                                    catch (BizException)
                                    {
                                        continue;
                                    }

                                    _cellFillProjectDefaultSettingAction(cell, true);
                                    var content = CellUtils.GetContent(cell);
                                    _projectDataProxy.SaveInfoCellContent(info.Id, content);
                                }
                                else
                                {
                                    // This ends the run at the first unsupported node. Nodes
                                    // handled before it keep their saved results.
                                    throw new ArgumentOutOfRangeException();
                                }


                                finishTaskAmount++;
                                progressReport(NumberUtils.GetPercentage(finishTaskAmount, taskAmount),
                                    $@"{finishTaskAmount}/{taskAmount}");
                                // Cancel is honoured only after a node has been saved or skipped.
                                if (checkCancel())
                                    return;
                                this.Invoke(() => { node.EnsureVisible(); });
                            }
                        }
                    }
                };
                form.FormClosed += (_s, _e) =>
                {
                    // Unlike the BYD job, no sub-info name is given, so only the node itself is
                    // turned to.
                    _commandSender.Send<TurnToInfoNodeCommand>(new TurnToInfoNodeCommand
                        {InfoId = ((Info) nodes[nodes.Count - 1].Tag).Id});
                    MessageBox.Show(form, $@"操作完成，汇总了{finishTaskAmount}份。", @"提示", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    finishAction?.Invoke();
                };
                // As in StartCheckForBYD, the close handler has already run by the time ShowDialog
                // returns.
                if (form.ShowDialog(this) == DialogResult.Cancel)
                {
                    form.Close();
                }
            });

        }
    }
}
