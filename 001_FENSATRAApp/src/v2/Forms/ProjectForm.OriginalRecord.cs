/*
 * Handles project-tree maintenance and generation jobs: purging soft-deleted infos and sub-infos
 * older than a cutoff, generating BYD forms and original records from selected tree nodes, and
 * running summary collection. Each generation method first checks the selected nodes, whose Tag
 * must be an Info. It then saves the open cell and gathers context through _projectDataProxy and
 * _fbfxDataProxy. Next it opens a modal selection dialog on the UI thread through Invoke. The
 * dialog's confirm callback starts a ProgressTaskForm, pairing a work delegate with a completion
 * delegate, while storage changes go out as commands through _commandSender.
 */
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using FENSATRA.App.v2.Forms.Projects;
using static FENSATRA.App.v2.Forms.Projects.SelectInfoForBYDDialog;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Jian;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Entities.Projects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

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
        // Permanently removes infos and sub-infos in the database at projectFilePath whose
        // DeleteDateTime is earlier than maxDateTime. Deleted infos are handled first, each with
        // its descendants and sub-infos, and deleted sub-infos second. For example, with
        // maxDateTime set to thirty days ago, an info deleted forty days ago is purged, one
        // deleted ten days ago is kept, and one with a null DeleteDateTime is never purged.
        private void ClearDeletedInfos(DateTime maxDateTime, string projectFilePath)
        {
            // Removes every sub-info of one info through DeleteSubInfo, then sends
            // DeleteInfoCommand for the info itself. The same delegate is handed to
            // DeleteChildInfos below.
            Action<string> handleSubInfos = (id) =>
           {
               var qSubInfos = _commandSender.SendAndGetResult<List<SubInfo>, QuerySubInfosByInfoCommand>(
                   new QuerySubInfosByInfoCommand()
                   {
                       DbPath = projectFilePath,
                       InfoId = id,
                   },
                   m => m.ReturnSubInfos);

               // A null query result and an empty list both make this comparison false, so neither
               // case deletes any sub-info.
               if (qSubInfos?.Count > 0)
               {
                   foreach (var item in qSubInfos)
                   {
                       this.DeleteSubInfo(item, projectFilePath);
                   }
               }

               // The info row is deleted whether or not it had any sub-infos.
               _commandSender.Send<DeleteInfoCommand>(new DeleteInfoCommand()
               {
                   DbPath = projectFilePath,
                   Id = id,
               });
           };

            // All deleted infos are fetched and then filtered in memory. The comparison is strict,
            // so an info deleted exactly at maxDateTime is kept. If the query returns null, the
            // null-conditional makes qTargetInfos null.
            var qTargetInfos = _commandSender.SendAndGetResult<List<Info>, QueryDeletedInfosCommand>(
                new QueryDeletedInfosCommand()
                {
                    DbPath = projectFilePath,
                },
                m => m.ReturnList)?
                .FindAll(m => m.DeleteDateTime != null && m.DeleteDateTime < maxDateTime);

            if (qTargetInfos?.Count > 0)
            {
                foreach (var item in qTargetInfos)
                {
                    // Descendants are passed to DeleteChildInfos before the info's own sub-infos
                    // and row are removed by handleSubInfos on the next line.
                    this.DeleteChildInfos(item.Id, handleSubInfos, projectFilePath);

                    handleSubInfos(item.Id);
                }
            }

            // This second pass catches deleted sub-infos whose info was not purged above. The
            // query runs only after the info pass has finished.
            var qTargetSubInfos = _commandSender.SendAndGetResult<List<SubInfo>, QueryDeletedSubInfosCommand>(
                new QueryDeletedSubInfosCommand()
                {
                    DbPath = projectFilePath,
                },
                m => m.ReturnSubInfos)?
                .FindAll(m => m.DeleteDateTime != null && m.DeleteDateTime < maxDateTime);

            if (qTargetSubInfos?.Count > 0)
            {
                foreach (var item in qTargetSubInfos)
                {
                    this.DeleteSubInfo(item, projectFilePath);
                }
            }
        }

        // Opens the BYD selection dialog for the given nodes, and its confirm callback runs
        // MakeBydWork under a progress form. The nodes must be non-empty and must all share one
        // InfoType; otherwise a BizException is thrown before anything is saved or shown.
        private void BuildBYD(List<TreeNode> nodes, XAction finishAction = null)
        {
            if (!nodes.HasLength())
            {
                throw new BizException("节点为空");
            }
            // Nodes are grouped by InfoType, and more than one group means mixed table types. For
            // example, two Info nodes and one stat-table node form two groups, which triggers the
            // exception.
            var types = nodes.GroupBy(node => ((Info)node.Tag).InfoType);
            if (types.Count > 1)
            {
                throw new BizException("不要多种类型表格一起报验");
            }
            // Saves the currently open cell so that its latest edits are in storage before any
            // cell content is read below.
            _saveCurrentOpenCellAction?.Invoke();
            DateTime? byDate = null;
            // A date is pre-read only when a single node is selected. It comes from the first
            // content at link code "e13", parsed with DateTime.TryParse. Empty or unparsable text
            // leaves byDate null.
            if (nodes.Count == 1)
            {
                var info = (Info)nodes[0].Tag;
                var cellContent = _projectDataProxy.GetInfoCellContent(info.Id);
                using (var cell = CellUtils.CreateCell(cellContent))
                {
                    string inspectionDateText = NyCellUtils.GetFirstContentByLinkCode(cell, "e13");
                    if (!string.IsNullOrEmpty(inspectionDateText))
                    {
                        if (DateTime.TryParse(inspectionDateText, out DateTime date))
                        {
                            byDate = date;
                        }
                    }
                }
            }

            int finishTaskAmount = 0;
            int taskAmount = nodes.Count;
            string bydInfoPartName = null;
            string bydInfoFbfxName = null;
            string bydOriginalTableName = null;

            // This lambda captures the three name variables, which are only assigned further down.
            // Because MakeBydWorkComplete is called when the handler runs, not when the lambda is
            // created, it receives the assigned names instead of their initial nulls.
            XAction<Form, FENSATRA.App.v2.Forms.Projects.SelectInfoForBYDDialog.ResultModel> bydHandler = (form, result) =>
            {
                ProgressTaskForm.Start(
                    "生成报验单",
                    true,
                    this.MakeBydWork(result, byDate, nodes),
                    this.MakeBydWorkComplete(bydInfoPartName, bydInfoFbfxName, bydOriginalTableName, nodes, form, finishAction),
                    null,
                    null,
                    _log,
                    500);
            };

            // All dialog labels come from the first node, which the single-InfoType rule allows.
            // For stat-table types, the part name and the original table name are both null.
            // Otherwise the part name is the node's own Name and the table name is its parent
            // info's Name. The fbfx name is null when FbfxId has no match.
            var s = (Info)nodes.FirstOrDefault().Tag;
            bydInfoPartName = ProjectInfoTypes.StatTable.Contains(s.InfoType) ? null : s.Name;
            bydInfoFbfxName = _fbfxDataProxy.Get(s.FbfxId)?.Name;
            bydOriginalTableName
                = ProjectInfoTypes.StatTable.Contains(s.InfoType) ? null : _projectDataProxy.GetInfo(s.ParentId)?.Name;

            // For a single node, each stored relation whose target info still exists becomes a
            // RelationInfo carrying its DateDiffer. When the target's parent exists, the title is
            // "Parent / Name"; a relation to "Slab" under "Floor 2", for example, is titled "Floor
            // 2 / Slab". Relations to missing infos are skipped.
            if (nodes.Count == 1)
            {
                var node = nodes[0];
                var nodeInfo = (Info)node.Tag;
                var relationDataList = new List<RelationInfo>();
                var relations = this._projectDataProxy.GetRelations(nodeInfo.Id);
                foreach (var relation in relations)
                {
                    var relationInfo = this._projectDataProxy.GetInfo(relation.RelationInfoId);
                    if (relationInfo != null)
                    {
                        string title = relationInfo.Name;
                        var relationParentInfo = this._projectDataProxy.GetInfo(relationInfo.ParentId);
                        if (relationParentInfo != null)
                        {
                            title = $"{relationParentInfo.Name} / {relationInfo.Name}";
                        }
                        relationDataList.Add(new RelationInfo()
                        {
                            InfoId = relation.RelationInfoId,
                            Title = title,
                            DateDiffer = relation.DateDiffer
                        });
                    }
                }
                // When relations exist, the dialog receives the node id and the relation list, and
                // the method returns, so the generic dialog at the end is not shown.
                if (relationDataList.Count > 0)
                {
                    this.Invoke(() =>
                    {
                        // For a QianZhuangJian Info node, the LinkedFromContent of the sibling one
                        // position earlier is loaded into a CellHost; a node with SortNo 5, for
                        // example, reads the sibling with SortNo 4. If no such sibling exists, the
                        // content is null. The dialog opens only when AutomaticAmount reports
                        // finish; otherwise nothing is shown, and the method still returns.
                        if (nodeInfo.InfoType == InfoType.Info && nodeInfo.SecondFormType == SecondFormType.QianZhuangJian)
                        {
                            var cell = new CellHost();
                            byte[] content = _projectDataProxy.GetInfos(nodeInfo.ParentId)?.Find(m => m.SecondFormType == SecondFormType.QianZhuangJian && m.SortNo == nodeInfo.SortNo - 1)?
                                  .LinkedFromContent;
                            cell.CellContent(content);
                            var (finish, number) = this.AutomaticAmount(nodeInfo, cell);
                            if (finish)
                            {
                                using (var dialog = new SelectInfoForBYDDialog(
                                            _commandSender,
                                            _eventPublisher, _logFactory,
                                            bydInfoFbfxName,
                                            bydInfoPartName,
                                            bydOriginalTableName,
                                            tagId => _projectDataProxy.GetTagValue(tagId),
                                            (tagId, value) => _projectDataProxy.SaveTagValue(tagId, value),
                                            bydHandler,
                                            byDate, nodeInfo.Id, relationDataList))
                                {
                                    dialog.StartPosition = FormStartPosition.CenterParent;
                                    dialog.ShowDialog(this);
                                }
                            }
                        }
                        else
                        {
                            // Nodes of any other type get the relation-aware dialog directly, with
                            // no AutomaticAmount check.
                            using (var dialog = new SelectInfoForBYDDialog(
                                 _commandSender,
                                 _eventPublisher, _logFactory,
                                 bydInfoFbfxName,
                                 bydInfoPartName,
                                 bydOriginalTableName,
                                 tagId => _projectDataProxy.GetTagValue(tagId),
                                 (tagId, value) => _projectDataProxy.SaveTagValue(tagId, value),
                                 bydHandler,
                                 byDate, nodeInfo.Id, relationDataList))
                            {
                                dialog.StartPosition = FormStartPosition.CenterParent;
                                dialog.ShowDialog(this);
                            }
                        }
                    });
                    return;
                }
            }

            // This fallback covers several selected nodes, or a single node without relations, so
            // the dialog gets no node id and no relation list.
            this.Invoke(() =>
            {
                using (var dialog = new SelectInfoForBYDDialog(
                    _commandSender,
                    _eventPublisher, _logFactory,
                    bydInfoFbfxName,
                    bydInfoPartName,
                    bydOriginalTableName,
                    tagId => _projectDataProxy.GetTagValue(tagId),
                    (tagId, value) => _projectDataProxy.SaveTagValue(tagId, value),
                    bydHandler,
                    byDate, null, null))
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.ShowDialog(this);
                }
            });
        }

        // Throws on a null or empty node list. Otherwise it sends CloseCellCommand before
        // summarising, then runs GatherSummaryWork and its completion step under a progress form
        // titled "汇总".
        private void Collection(List<TreeNode> nodes, XAction finishAction = null)
        {
            if (!nodes.HasLength())
            {
                throw new BizException("节点为空");
            }
            _commandSender.Send(new CloseCellCommand() { });

            int finishTaskAmount = 0;
            int taskAmount = nodes.Count;
            ProgressTaskForm.Start(
                "汇总",
                true,
                this.GatherSummaryWork(nodes),
                this.GatherSummaryWorkComplete(nodes),
                null,
                null,
                _log,
                500);
        }

        // Generates an original record for each node from a template chosen in
        // SelectOriginalRecordInfoForm. beginnCheck controls the confirmation prompts, which
        // include overwrite warnings and, for a single node, the missing-capacity warning.
        // nodesIsSame lets capacity types be read from one representative node. An empty list
        // throws a BizException.
        private void BuildOriginalRecord(List<TreeNode> nodes, bool nodesIsSame, bool beginnCheck = true, XAction finishAction = null)
        {
            if (nodes.Count == 0)
            {
                throw new BizException("节点为空");
            }
            _saveCurrentOpenCellAction?.Invoke();
            if (beginnCheck)
            {
                if (nodes.Count == 1)
                {
                    var info = (Info)nodes[0].Tag;
                    var subInfos = _projectDataProxy.GetSubInfos(info.Id);
                    // An existing sub-info of type Yuan that is not marked deleted counts as an
                    // existing record. A null sub-info list counts as none, because of the "??
                    // false".
                    if (subInfos?.Exists(m => m.SubInfoType == SubInfoType.Yuan && (!m.Deleted)) ?? false)
                    {
                        if (MessageBox.Show(this, "原始记录已存在，是否重新生成？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // The capacity position depends on the cell format. V4 is tested first, then
                    // V3, then V2, and the first match decides where capacity is read; V2 reads it
                    // by cell variable name. If no format matches, capacity stays null and the
                    // prompt below appears.
                    var cellContent = _projectDataProxy.GetInfoCellContent(info.Id);
                    using (var cell = CellUtils.CreateCell(cellContent))
                    {
                        string capacity = null;
                        if (JianV4Model.IsV4(cell))
                        {
                            var jianv4Model = JianV4Model.GetJianV4Model(cell);
                            capacity = cell.GetCellString(jianv4Model.CapacityPosition);
                        }
                        else if (JianV3Model.IsV3(cell))
                        {
                            var jianv3Model = JianV3Model.GetJianV3Model(cell);
                            capacity = cell.GetCellString(jianv3Model.CapacityPosition);
                        }
                        else if (JianModel.IsV2(cell))
                        {
                            capacity = cell.GetCellStringByCellVar("检验批容量[]");
                        }

                        // This runs only when the single node has no capacity filled in. Code "1"
                        // continues generation, and code "2" jumps to the node so the user can
                        // fill it in, then stops. Code "3" and any other returned code stop
                        // without generating.
                        if (string.IsNullOrWhiteSpace(capacity))
                        {
                            var di = new MessageDialog(
                                "该表格还未填写检验批容量",
                                new List<MessageDialog.ButtonItem>() {
                                    new MessageDialog.ButtonItem()
                                    {
                                        Code = "1",
                                        Text = "继续生成",
                                    },
                                    new MessageDialog.ButtonItem()
                                    {
                                        Code = "2",
                                        Text = "先去填写",
                                    },
                                    new MessageDialog.ButtonItem()
                                    {
                                        Code = "3",
                                        Text = "取消",
                                    } },
                                 "提示");
                            var result = di.ShowMessageDialog(this);
                            if (result == "3")
                            {
                                return;
                            }
                            else if (result == "2")
                            {
                                _commandSender.Send(new TurnToInfoNodeCommand()
                                {
                                    InfoId = info.Id,
                                });
                                return;
                            }
                            else if (result == "1")
                            {

                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // With several nodes there is no capacity check, only one overwrite
                    // confirmation. The loop stops at the first node that already has a live Yuan
                    // record.
                    var flag = false;
                    foreach (var node in nodes)
                    {
                        var info = (Info)node.Tag;
                        var subInfos = _projectDataProxy.GetSubInfos(info.Id);
                        if (subInfos?.Exists(m => m.SubInfoType == SubInfoType.Yuan && (!m.Deleted)) ?? false)
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (flag)
                    {
                        if (MessageBox.Show(this, "生成原始记录将会删除原有记录,是否要继续?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
            }

            List<string> capacityTypes = null;

            // Capacity types are read from the selected node, or from the first node when none is
            // selected. V3 cells supply CapacityTypes names, while V4 cells supply the non-empty
            // PartAndUnits keys. The value stays null for other formats and whenever nodesIsSame
            // is false. This check order is V3 before V4, the reverse of the capacity read above.
            if (nodesIsSame)
            {
                var node = nodes.Find(m => m.IsSelected) ?? nodes[0];
                var info = (Info)node.Tag;
                using (var cell = CellUtils.CreateCell(_projectDataProxy.GetInfoCellContent(info.Id)))
                {
                    if (JianV3Model.IsV3(cell))
                    {
                        var jianv3Model = JianV3Model.GetJianV3Model(cell);
                        capacityTypes = jianv3Model.CapacityTypes?.Mapping(m => m.Name);
                    }
                    else if (JianV4Model.IsV4(cell))
                    {
                        var jianv4Model = JianV4Model.GetJianV4Model(cell);
                        capacityTypes = jianv4Model.PartAndUnits?.XFindAll(m => !string.IsNullOrEmpty(m.Key))?.Mapping(m => m.Key);
                    }
                }
            }

            int finishTaskAmount = 0;
            int taskAmount = nodes.Count;


            // Runs after the user confirms the template selection. The whole generation happens
            // inside the progress task's work delegate.
            XAction<Form, SelectOriginalRecordInfoForm.ResultModel> okCallback = (form, result) =>
            {
                ProgressTaskForm.Start(
                    "生成原始记录",
                    true,
                    (progressReport, checkCancel, f) =>
                    {
                        progressReport(-1, null);

                        var appSetting = GetAppSetting();

                        // A single template cell is built from result.TemplateCellContent. It is
                        // filled with project defaults and, when the setting allows, the current
                        // date. Its content is snapshotted once into yuanCellContent. The same
                        // cell instance and the same snapshot are then passed to every node's
                        // BuildYuanCommand.
                        using (var cell = CellUtils.CreateCell(result.TemplateCellContent))
                        {
                            _cellFillProjectDefaultSettingAction(cell, true);
                            if (appSetting.AutoFillCurrentDataTime)
                            {
                                _commandSender.Send(new FillDateTimeCommand()
                                {
                                    Cell = cell,
                                    DateTime = DateTime.Now,
                                });
                            }

                            var yuanCellContent = CellUtils.GetContent(cell);

                            foreach (var node in nodes)
                            {
                                var info = (Info)node.Tag;
                                var infoCellContent = _projectDataProxy.GetInfoCellContent(info.Id);

                                var buildYuanCommand = new BuildYuanCommand()
                                {
                                    Cell = cell,
                                    ProjectInfoName = info.Name,
                                    ProjectInfoSortNo = info.SortNo,
                                    ProjectInfoCellContent = infoCellContent,
                                    AutoFillRandom = result.Random,
                                    Less2RandomDecimalDigits = appSetting.RandomLess2DecimalDigits,
                                    RandomDecimalDigits = appSetting.RandomDecimalDigits,
                                    JianCheckRecordFormatContent = appSetting.JianCheckRecordFormat,
                                    GetProjectInfoFbfxBuZiName = () => _fbfxDataProxy.Get(info.FbfxId)?.FenBuName,
                                    GetProjectInfoFbfxName = () => _fbfxDataProxy.Get(info.FbfxId)?.Name,
                                    GetProjectInfoFbfxNumber = () => _fbfxDataProxy.Get(info.FbfxId)?.Number,
                                    CapacityAndPartes = result.CapacityAndPartNames,
                                    YuanName = result.SystemTemplateName,
                                    YuanCellContent = yuanCellContent,
                                };

                                // The cell content returned for each node is stored as that node's
                                // original record, through an add-or-update call.
                                var r = _commandSender.SendAndGetResult<byte[], BuildYuanCommand>(
                                    buildYuanCommand,
                                    m => m.ReturnCellContent);
                                _projectDataProxy.AddOrUpdateOriginalRecord(info.Id, r);

                                // Progress is reported after each node is saved; after the 3rd of
                                // 8 nodes, for example, the percentage is GetPercentage(3, 8) and
                                // the text is "3/8". Cancellation is checked only after the save,
                                // so a cancelled run keeps the records already written.
                                finishTaskAmount++;

                                progressReport(
                                NumberUtils.GetPercentage(finishTaskAmount, taskAmount),
                                $"{finishTaskAmount}/{taskAmount}");

                                if (checkCancel())
                                {
                                    return;
                                }

                                // The tree node is touched only through Invoke, which marshals the
                                // call onto the form's UI thread.
                                this.Invoke(() =>
                                {
                                    node.EnsureVisible();
                                });
                            }
                        }
                    },
                    (taskForm) =>
                    {
                        // The completion step jumps to the last node in the list and opens its
                        // sub-info named "原始记录". It then reports how many records were generated,
                        // closes the selection form on the UI thread, and finally calls
                        // finishAction if one was given.
                        _commandSender.Send(new TurnToInfoNodeCommand()
                        {
                            InfoId = ((Info)nodes[nodes.Count - 1].Tag).Id,
                            OpenSubInfoName = "原始记录"
                        });
                        MessageBox.Show(taskForm, $"操作完成，原始记录生成了{finishTaskAmount}份。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Invoke(() =>
                        {
                            form.Close();
                        });

                        if (finishAction != null)
                        {
                            finishAction();
                        }
                    },
                    null,
                    null,
                    _logFactory.Create<ProjectForm>(),
                    500);
            };

            this.Invoke(() =>
            {
                // The capacity types are passed as an array, or as null when none were read.
                using (var dialog = new SelectOriginalRecordInfoForm(
                    capacityTypes?.ToArray(),
                    _commandSender,
                    _eventPublisher,
                    _logFactory,
                    okCallback))
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.ShowDialog(this);
                }
            });

        }

        // Fetches the application settings through a command each time it is called, so every
        // generation run uses the values current at that moment.
        private GetAppSettingCommand.Setting GetAppSetting()
        {
            var appSetting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(
                        new GetAppSettingCommand(),
                        m => m.ReturnSetting);
            return appSetting;
        }
    }
}
