/*
 * Creates, duplicates and deletes project table entries in the project tree. AddTable adds one
 * blank table under a node. FastAdd gathers a table's related tables and opens a dialog, and the
 * dialog's OK callback runs CopyParts under a progress form. CopyParts clones the source table and
 * each related table once per part name, then links each new main copy to the related copies made
 * for the same part name, and can then delete the sources. The two DeleteChildInfos overloads
 * remove descendants depth-first, and DeleteSubInfo removes a sub-info record together with any
 * attachment file it has on disk.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Utils;
using NY.Common.Exceptions;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Formula;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.SubInfos;
using WELMEREL.Contract.Entities.Projects;
using System;
using System.Collections.Generic;
using System.IO;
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
        private void AddTable(TreeNode node)
        {
            // The table-amount check is sent before the name dialog opens, so it runs even when
            // the user then cancels.
            _commandSender.Send(new CheckTableAmountExceedCommand());
            using (var dialog = new EditTextDialog("新建表格", "表格名称", "请输入表格名称"))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // An empty or null name falls back to the default title literal, so the node
                    // never gets a blank title.
                    string nodeTitleText = StringUtils.IfNullOrEmptyThenBecome(dialog.Content, "空表格文件");
                    // The title is made unique against the names of the node's current children.
                    // Every child's Tag is cast to Info, so a child without an Info tag would make
                    // this line throw.
                    string newNodeTitleText = CommonUtils.GetUniqueName(nodeTitleText, node.Nodes.Mapping(m => ((Info)((TreeNode)m).Tag).Name));
                    byte[] content;
                    // A blank cell gets the default image, and its bytes are captured inside the
                    // using block because the cell is disposed at the end of it.
                    using (var blankCell = CellUtils.CreateCell(CellUtils.GetBlankCellContent()))
                    {
                        CommonUtils.SetDefaultImage(blankCell);
                        content = blankCell.GetContent();
                    }
                    // The node's Name is passed as the parent id. The new table has no FbfxId or
                    // MbUri.
                    var newNode = AddInfoNode(node.Name, InfoType.Table, newNodeTitleText, content, null, null);
                    node.Expand();
                    InfoTreeView.SetCurrentNode(newNode, true);
                }
            }
        }

        // For each task, one copy of the source table and one copy of each related table are made
        // for every part name. New ids are collected in rows: row 0 holds the source's copies and
        // later rows hold each related table's copies, in part-name order. Cancellation is polled
        // after each copy and each relation link, and a cancel returns at once, skipping linking,
        // deletion and any later tasks.
        private void CopyParts(List<CopyPartTask> taskes, bool refreshRandom, bool deleteSourceNode, XFunc<bool> checkCancelFunc, Action</*infoId*/string> infoCreatedReportAction, Action</*statusText*/string> statusReportAction)
        {
            // Both checks run before anything is created, so bad input never leaves partial nodes.
            if (!taskes.HasLength())
            {
                throw new ArgumentException($"{nameof(taskes)} is empty");
            }
            if (taskes.Exists(m => !m.PartNames.HasLength()))
            {
                throw new ArgumentException($"{nameof(taskes)}.{nameof(CopyPartTask.PartNames)} is empty");
            }
            
            foreach (var t in taskes)
            {
                var sourceInfo = _projectDataProxy.GetInfo(t.SourceInfoId);
                List<XTuple<Info, int?>> sourceInfos = new List<XTuple<Info, int?>>();
                sourceInfos.Add(new XTuple<Info, int?>(sourceInfo, null));
                // Related ids whose info no longer exists are skipped, so they get no row and no
                // copies.
                if (t.SourceRelationInfoIdAndDateDiffer?.Count > 0)
                {
                    foreach (var m in t.SourceRelationInfoIdAndDateDiffer)
                    {
                        var relationInfo = _projectDataProxy.GetInfo(m.Key);
                        if (relationInfo != null)
                        {
                            sourceInfos.Add(new XTuple<Info, int?>(relationInfo, m.Value));
                        }
                    }
                }
                // The app setting is read once per task and is shared by the date, random-fill and
                // range steps below.
                var appSetting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
                List<List<XTuple<string, int?>>> newInfoRelations = new List<List<XTuple<string, int?>>>();
                statusReportAction?.Invoke("新建表格");
                // A single cell object is reused for every source table and part, and its content
                // is swapped in with SetContent each time.
                using (var cell = CellUtils.CreateCell(null))
                {
                    foreach (var i in sourceInfos)
                    {
                        var content = _projectDataProxy.GetInfoCellContent(i.Item1.Id);
                        // A missing content aborts with a BizException. Nodes already added for
                        // earlier sources or parts stay in the tree.
                        if (content == null)
                        {
                            throw new BizException($"{i.Item1.Name} 表格内容找不到");
                        }
                        cell.SetContent(content);
                        _cellFillProjectDefaultSettingAction(cell, false);
                        if (appSetting.AutoFillCurrentDataTime)
                        {
                            _commandSender.Send(new FillDateTimeCommand()
                            {
                                Cell = cell,
                            });
                        }
                        // The snapshot is taken after the project defaults and the optional date
                        // fill, so every part starts from the same prepared state.
                        var cellContent = cell.GetContent();
                        List<XTuple<string, int?>> newInfoRelation = new List<XTuple<string, int?>>();
                        foreach (var partName in t.PartNames)
                        {
                            // The snapshot is restored first because the part-name and random
                            // fills below change the cell in place. Without it, each part would
                            // build on the previous part's values.
                            cell.SetContent(cellContent);
                             _commandSender.Send(new FillPartNameCommand()
                            {
                                 Cell = cell,
                                 PartName = CommonUtils.NodeNameClear(partName),
                             });

                            // The random range is inclusive because Next's upper bound is
                            // exclusive. For example, a start of 80 and an end of 95 call Next(80,
                            // 96), which yields 80 to 95.
                            if (refreshRandom)
                            {
                                _commandSender.Send(new FillRandomCommand(cell, RandomFillingRangeType.ThisPage,
                                () => RandomUtils.CreateRandom().Next(appSetting.RandomPassPercentStart, appSetting.RandomPassPercentEnd + 1),
                                appSetting.RandomDecimalDigits,
                                appSetting.RandomLess2DecimalDigits,
                                appSetting.PassRateDecimalDigits,
                                appSetting.JianCheckRecordFormat,
                                appSetting.RandomPassPercentStart > 0));
                                _commandSender.Send(new UpdatePZHGLCommand(cell));
                            }
                            // The copy goes under the source's parent with the source's type,
                            // FbfxId and MbUri. Its node title is the raw part name, while the
                            // cell received the cleaned name.
                            var newNode = AddInfoNode(i.Item1.ParentId, i.Item1.InfoType, partName, cell.GetContent(), i.Item1.FbfxId, i.Item1.MbUri);
                            var newInfo = ((Info)newNode.Tag);
                            newInfoRelation.Add(new XTuple<string, int?>(newInfo.Id, i.Item2));

                            // Only a Bao sub-info that exists and is not marked deleted has its
                            // content copied to the new table. A null sub-info list is treated as
                            // none.
                            var sourceBydSubInfo = _projectDataProxy.GetSubInfos(i.Item1.Id)?.Find(m => m.SubInfoType == SubInfoType.Bao);
                            if (sourceBydSubInfo != null && !sourceBydSubInfo.Deleted)
                            {
                                var sourceByd = _projectDataProxy.GetSubInfoCellContent(sourceBydSubInfo.Id);
                                _projectDataProxy.AddOrUpdateBYD(newInfo.Id, sourceByd);
                            }
                            // This callback fires once per created table, which the FastAdd
                            // progress count depends on.
                            infoCreatedReportAction?.Invoke(newInfo.Id);

                            if (checkCancelFunc())
                            {
                                return;
                            }
                        }
                        newInfoRelations.Add(newInfoRelation);
                    }
                }

                statusReportAction?.Invoke("关联表格");
                // Linking needs at least one related row. Each row has one entry per part name
                // because a cancel returns before the row is added.
                if (newInfoRelations.Count > 1)
                {
                    // Example: with parts P1 and P2 and one related table, the rows are [A1, A2]
                    // and [R1, R2]. A1 is linked to R1 and A2 to R2, each with R's date difference
                    // (Item2).
                    for (int i = 0; i < newInfoRelations[0].Count; i++)
                    {
                        var newInfoId = newInfoRelations[0][i].Item1;
                        List<XTuple<string, int?>> relationInfos = new List<XTuple<string, int?>>();
                        for (int j = 1; j < newInfoRelations.Count; j++)
                        {
                            var relation = newInfoRelations[j][i];
                            relationInfos.Add(new XTuple<string, int?>(relation.Item1, relation.Item2));
                        }
                        _projectDataProxy.AddRelation(newInfoId, relationInfos);
                        if (checkCancelFunc())
                        {
                            return;
                        }
                    }
                }

                // Both the source table and the related source tables are removed from the tree.
                if (deleteSourceNode)
                {
                    statusReportAction?.Invoke("删除原表格");
                    foreach (var s in sourceInfos)
                    {
                        // The search looks through the whole tree by node key, which is the info
                        // id, and skips ids that have no node.
                        var sourceNode = InfoTreeView.Nodes.Find(s.Item1.Id, true)?.FirstOrDefault();
                        if (sourceNode != null)
                        {
                            // The type and parent are read before the node is deleted. The
                            // siblings are re-sorted only when a Xiang node was removed.
                            var isPart = s.Item1.InfoType == InfoType.Xiang;
                            TreeNode parent = sourceNode.Parent;
                            DeleteInfoNode(sourceNode);
                            if (isPart)
                                ReSortInfoChildsNode(parent, () =>
                                {
                                    // The re-sort callback returns false once cancellation is
                                    // requested and true otherwise.
                                    if (checkCancelFunc())
                                    {
                                        return false;
                                    }
                                    return true;
                                });
                        }
                    }
                }
            }
        }

        private void FastAdd(TreeNode node)
        {
            Info info = (Info)node.Tag;
            // Only types listed in UnStatTable can be quick-added. Other types raise a
            // BizException before any dialog appears.
            if (!ProjectInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("该节点不支持快增加");
            }

            List<FastAddDialog.RelationInfo> relationInfos = new List<FastAddDialog.RelationInfo>();
            // Related tables whose info cannot be found are left out of the dialog. The others are
            // titled "Parent / Name" when their parent info exists, and by name alone otherwise.
            var relations = _projectDataProxy.GetRelations(info.Id);
            foreach (var relation in relations)
            {
                var relationInfo = _projectDataProxy.GetInfo(relation.RelationInfoId);
                if (relationInfo != null)
                {
                    string text = relationInfo.Name;
                    if (!string.IsNullOrEmpty(relationInfo.ParentId))
                    {
                        var relationInfoParentInfo = _projectDataProxy.GetInfo(relationInfo.ParentId);
                        if (relationInfoParentInfo != null)
                        {
                            text = $"{relationInfoParentInfo.Name} / {relationInfo.Name}";
                        }
                    }
                    relationInfos.Add(new FastAddDialog.RelationInfo()
                    {
                        InfoId = relationInfo.Id,
                        InfoType = relationInfo.InfoType,
                        Title = text,
                        DateDiffer = relation.DateDiffer,
                    });
                }
            }

            // The dialog calls this with the part names and related tables it returns. The work is
            // wrapped in the action below so it can run either directly or after a new Bao form is
            // built.
            FastAddDialog.OKAction okAction = (fastAddForm, partNames, returnRelationInfos, refreshRandom, deleteSourceNode) =>
            {
                if (!partNames.HasLength())
                {
                    throw new BizException("请填写部位");
                }
                // The table-amount check runs again here, after the dialog is confirmed and before
                // any copying starts.
                _commandSender.Send(new CheckTableAmountExceedCommand());
                XAction action = () =>
                {
                    // The currently open cell is saved first, so its edits are included when its
                    // content is copied.
                    _saveCurrentOpenCellAction?.Invoke();

                    List<string> createInfoIds = new List<string>();
                    ProgressTaskForm.Start
                    (
                        "新建部位",
                        true,
                        (progressReport, checkCancel, form) =>
                        {
                            progressReport(-1, "进行中..");
                            // There is one unit per created table. For example, 3 part names with
                            // 2 related tables give 3 × (1 + 2) = 9, matching the nine creation
                            // callbacks.
                            int taskAmount = partNames.Length * (1 + returnRelationInfos?.Count ?? 0);
                            int taskFinishAmount = 0;
                            CopyParts
                            (
                                new List<CopyPartTask>()
                                {
                                    new CopyPartTask()
                                    {
                                            SourceInfoId = info.Id,
                                            PartNames = partNames,
                                            SourceRelationInfoIdAndDateDiffer = returnRelationInfos?.MappingDictionary(m => m.InfoId, m => m.DateDiffer),
                                   },
                               },
                                refreshRandom,
                                deleteSourceNode,
                               checkCancel,
                               m =>
                               {
                                   createInfoIds.Add(m);
                                   taskFinishAmount++;
                                   progressReport(NumberUtils.GetPercentage(taskFinishAmount, taskAmount), $"{taskFinishAmount}/{taskAmount}");

                                   // Invoke moves EnsureVisible onto the form's thread, because
                                   // this callback runs inside the progress task.
                                   TreeNode createNode = InfoTreeView.Nodes.Find(m, true).FirstOrDefault();
                                   this.Invoke(() =>
                                   {
                                       createNode.EnsureVisible();
                                   });
                               },
                               m =>
                               {
                                   progressReport(-1, m);
                               }
                        );
                        },
                        form =>
                        {
                            // On completion, the view moves to the first created table, if any was
                            // created, and the quick-add dialog is closed.
                            _commandSender.Send(new ShowNotifyCommand("快增加操作完成"));
                            string id = createInfoIds.FirstOrDefault();
                            if (!string.IsNullOrEmpty(id))
                            {
                                _commandSender.Send(new TurnToInfoNodeCommand()
                                {
                                    InfoId = id,
                                });
                            }
                            fastAddForm.Close();
                        }, null, null, _log, 300
                   );
                };

                // If the source has a live Bao sub-info whose cell is not in the V2 format, the
                // user is asked whether to rebuild it. Yes runs BuildBYD and passes the action on
                // to it, and returns so the action is not also run here. No, or a V2 form, runs
                // the action directly.
                var subInfo = _projectDataProxy.GetSubInfos(info.Id).Find(m => m.SubInfoType == SubInfoType.Bao);
                if (subInfo != null && !subInfo.Deleted)
                {
                    var bydCotnent = _projectDataProxy.GetSubInfoCellContent(subInfo.Id);
                    using (var cell = CellUtils.CreateCell(bydCotnent))
                    {
                        if (!WELMEREL.Cell.BaoYan.Utils.IsV2BaoYan(cell))
                        {
                            if (MessageBox.Show(this, "该表格的报验单无法自动填写，是否重新生成新报验单?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                BuildBYD(new List<TreeNode>() { node }, action);
                                return;
                            }
                        }
                    }
                }

                action();
            };
            // The last argument is true only when the info's name equals the literal title string.
            using (var dialog = new FastAddDialog(_commandSender, _eventPublisher, _logFactory, relationInfos, okAction, info.Name == "示例表格"))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.ShowDialog(this);
            }
        }

        // Children are read from the database at dbPath. Each child's own children are deleted
        // before the child itself, and the starting info is left in place. For example, for A→B→C,
        // calling this on A deletes C and then B.
        private void DeleteChildInfos(string infoId, Action</*infoId*/string> deleteInfoDataFunc, string dbPath)
        {
            var cps = _commandSender.SendAndGetResult<List<Info>, QueryInfosByParentCommand>(new QueryInfosByParentCommand()
            {
                DbPath = dbPath,
                ParentId = infoId,
            }, m => m.ReturnList);

            if (cps != null)
            {
                foreach (var cp in cps)
                {
                    DeleteChildInfos(cp.Id, deleteInfoDataFunc, dbPath);
                    deleteInfoDataFunc(cp.Id);
                }
            }
        }

        private void DeleteChildInfos(string infoId, Action<string> deleteInfoDataFunc)
        {
            // This works like the dbPath overload but reads the proxy's full info list, filtering
            // it again at each level, with the same depth-first order.
            var cps = _projectDataProxy.GetInfos()?.FindAll(m => m.ParentId == infoId);
            if (cps != null)
            {
                foreach (var cp in cps)
                {
                    DeleteChildInfos(cp.Id, deleteInfoDataFunc);
                    deleteInfoDataFunc(cp.Id);
                }
            }
        }

        private void DeleteSubInfo(SubInfo subInfo, string dbPath)
        {
            // Only Waij sub-infos have an attachment file. Its path is resolved under a folder
            // next to the database, named after the database file without its extension. For
            // example, dir/proj.db with FilePath x.jpg resolves to dir/proj/x.jpg.
            if (subInfo.SubInfoType == SubInfoType.Waij)
            {
                //删除附件
                if (!string.IsNullOrEmpty(subInfo.FilePath))
                {
                    string file = Path.Combine(Path.Combine(Path.GetDirectoryName(dbPath), Path.GetFileNameWithoutExtension(dbPath)), subInfo.FilePath);
                    if (File.Exists(file))
                    {
                        try
                        {
                            // If deleting the file fails, the error is logged and the path is
                            // recorded with RecordTempFileOrFolderCommand, and the record is still
                            // deleted below.
                            File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                            _commandSender.Send(new RecordTempFileOrFolderCommand()
                            {
                                Type = RecordTempFileOrFolderCommand.InfoType.File,
                                Path = file,
                            });
                        }
                    }
                }
            }
            // The sub-info record is deleted whether or not an attachment existed or could be
            // removed.
            _commandSender.Send(new DeleteSubInfoCommand()
            {
                DbPath = dbPath,
                Id = subInfo.Id,
            });
        }
    }
}
