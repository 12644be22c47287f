/*
 * Handles the project tree's table commands that arrive over the command bus: adding a table under
 * a path of folders, linking relations, building derived records or collecting statistics for
 * chosen nodes, updating capacity under a Xiang node, and printing. Table content is prepared in a
 * scratch AxCell, where project defaults, date, random values and fonts are filled and a leading
 * 报验单 sheet is removed, and is then stored through _projectDataProxy. The resulting Info is mapped
 * to a TreeNode inside this.Invoke, so tree changes run on the form's thread. InfoTreeView,
 * _projectDataProxy and _commandSender are shared by every handler, and _saveCurrentOpenCellAction
 * is invoked before stored content is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.Models;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.v2.Forms.Projects;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.ProjectManager;
using SearchCommand = WELMEREL.AppContract.Commands.ProjectManager.SearchCommand;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.AppContract.Models;
using WELMEREL.Cell;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.Link;
using WELMEREL.Cell.Ver1;
using WELMEREL.Contract.Entities.Projects;
using Info = WELMEREL.Contract.Entities.Projects.Info;
using InfoType = WELMEREL.Contract.Entities.Projects.InfoType;
using SubInfo = WELMEREL.Contract.Entities.Projects.SubInfo;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 工程资料管理
    /// </summary>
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
        // Every entry of command.Path except the last is a parent level and the last is the table
        // to create; for a path [A, B, C], A and B are found or created and C is added under B.
        // The new Info id is returned in ReturnProjectInfoId.
        void ICommandHandler<AddTableCommand>.Handle(AddTableCommand command)
        {
            CheckProjectOpened();
            // Settings are read once and reused for every parent level and for the new table.
            GetAppSettingCommand.Setting setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
            List<AddTableCommand.PathModel> parentPath = command.Path.Take(command.Path.Count - 1);
            AddTableCommand.PathModel currentPath = command.Path.LastOrDefault();
            // The walk down the path starts at the root node.
            TreeNode parentNode = InfoTreeView.Nodes[0];

            if (parentPath != null)
            {
                // One scratch cell serves all missing parents; SetContent replaces its content on
                // each pass.
                using (AxCell cell = CellUtils.CreateCell(null))
                {
                    foreach (AddTableCommand.PathModel item in parentPath)
                    {
                        // Only direct children of the current level are searched, matching node
                        // text to the path name regardless of case.
                        TreeNode findNode = parentNode.Nodes.FindObject<TreeNode>(node => item.Name.Equals(node.Text, StringComparison.OrdinalIgnoreCase));
                        if (findNode == null)
                        {
                            // A parent with no content function, or one that returns null, is
                            // stored with null content and skips all cell preparation.
                            byte[] content = item?.GetCellContentFunc?.Invoke();
                            byte[] saveCellContent = null;
                            if (content != null)
                            {
                                cell.SetContent(content);
                                _cellFillProjectDefaultSettingAction(cell, true);
                                if (setting.AutoFillCurrentDataTime)
                                {
                                    _commandSender.Send(new FillDateTimeCommand {Cell = cell});
                                }
                                // When the first sheet's trimmed label is 报验单, that sheet is
                                // dropped: its link is cleared and the link variables of sheets 1
                                // to count-1 are moved forward before sheet 0 is deleted.
                                if (cell.GetSheetLabel(0)?.Trim() == "报验单")
                                {
                                    int sheetCount = cell.GetTotalSheets();
                                    cell.ClearSheetLink(0);
                                    if (sheetCount > 0)
                                    {
                                        cell.MoveSheetLinkVarForward(1, sheetCount - 1);
                                    }
                                    cell.DeleteSheet(0, 1);
                                }
                                // Fonts are updated when either the table font or the user font is
                                // set.
                                if (!string.IsNullOrEmpty(setting.TableFont) || !string.IsNullOrEmpty(setting.UserFont))
                                {
                                    UpdateCellFont(cell, setting.TableFont, setting.UserFont);
                                }
                                saveCellContent = cell.GetContent();
                            }
                            // The new parent gets order Nodes.Count + 1, after its existing
                            // siblings (4 children give order 5). It is added to the tree on the
                            // UI thread and becomes the level the next path entry is searched
                            // under.
                            parentNode = this.Invoke(() => MappingInfoNode(_projectDataProxy.AddInfo(((Info)parentNode.Tag).Id, item.Name, item.InfoType, item.FbfxId, parentNode.Nodes.Count + 1, saveCellContent, item.MbUri)).AddTo(parentNode));
                        }
                        else
                        {
                            // An existing node is reused as is; its content is not touched.
                            parentNode = findNode;
                        }
                    }
                }
            }

            string newName;
            switch (command.NamingPolicy)
            {
                // On a sibling name clash, "Name(1)" to "Name(100)" are tried in turn, with a Guid
                // suffix if all are taken. Example: siblings "T" and "T(1)" give seq 1, then 2, so
                // the name is "T(2)".
                case AddTableCommand.NamingPolicyType.ConflictWithNewGuid:
                    newName = currentPath.Name;
                    if (parentNode.Nodes.Count > 0)
                    {
                        // Sibling names come from each node's Info.Name, not its text, and
                        // List.Contains compares them case-sensitively, unlike the parent lookup.
                        List<string> parentSubNames = parentNode.Nodes.Mapping(m => ((Info)((TreeNode) m).Tag).Name);
                        int seq = 0;
                        while (parentSubNames.Contains(newName))
                        {
                            if (seq >= 100)
                            {
                                newName = $"{currentPath.Name}({Guid.NewGuid()})";
                                break;
                            }
                            else
                            {
                                newName = $"{currentPath.Name}({++seq})";
                            }
                        }
                    }
                    break;
                case AddTableCommand.NamingPolicyType.MySelfPos:
                    // The name is the new 1-based position padded to three digits: 11 existing
                    // children give "012".
                    newName = (parentNode.Nodes.Count + 1).ToString("D3");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(command.NamingPolicy));
            }

            // Without content the table is stored with null content, skipping all preparation
            // below.
            byte[] currentContent = currentPath?.GetCellContentFunc?.Invoke();
            if (currentContent != null)
            {
                using (AxCell cut = CellUtils.CreateCell(currentContent))
                {
                    // Jian tables are converted to the V2 format when still in V1, before anything
                    // is filled.
                    if (currentPath.InfoType == InfoType.Jian)
                    {
                        cut.FormatToV2IfV1();
                    }
                    _cellFillProjectDefaultSettingAction(cut, true);
                    // The resolved name, including any "(n)" suffix, is filled into the cell so
                    // content and node name agree.
                    _commandSender.Send(new FillPartNameCommand {Cell = cut, PartName = newName});
                    if (setting.AutoFillCurrentDataTime)
                    {
                        _commandSender.Send(new FillDateTimeCommand {Cell = cut});
                    }
                    if (setting.AutoFillRandom)
                    {
                        // IsLi limits random filling to the Li range instead of the whole table.
                        // Random.Next excludes its upper bound, hence the +1: start 80 and end 95
                        // yield values 80 to 95. The last argument is true only when the start
                        // percent is above zero.
                        RandomFillingRangeType range = command.IsLi ? RandomFillingRangeType.Li : RandomFillingRangeType.AllTable;
                        _commandSender.Send(new FillRandomCommand(cut, range, () => RandomUtils.CreateRandom().Next(setting.RandomPassPercentStart, setting.RandomPassPercentEnd + 1), setting.RandomDecimalDigits, setting.RandomLess2DecimalDigits, setting.PassRateDecimalDigits, setting.JianCheckRecordFormat, setting.RandomPassPercentStart > 0));
                        // UpdatePZHGLCommand is sent only after a random fill.
                        _commandSender.Send(new UpdatePZHGLCommand(cut));
                    }
                    if (cut.GetSheetLabel(0)?.Trim() == "报验单")
                    {
                        int sheetCount = cut.GetTotalSheets();
                        cut.ClearSheetLink(0);
                        if (sheetCount > 0)
                        {
                            cut.MoveSheetLinkVarForward(1, sheetCount - 1);
                        }
                        cut.DeleteSheet(0, 1);
                    }
                    if (!string.IsNullOrEmpty(setting.TableFont) || !string.IsNullOrEmpty(setting.UserFont))
                    {
                        UpdateCellFont(cut, setting.TableFont, setting.UserFont);
                    }
                    currentContent = cut.GetContent();
                }
            }
            // The Info is stored on the calling thread; only the tree update is marshalled through
            // Invoke.
            Info newInfo = _projectDataProxy.AddInfo(((Info)parentNode.Tag).Id, newName, currentPath.InfoType, currentPath.FbfxId, parentNode.Nodes.Count + 1, currentContent, currentPath.MbUri);
            TreeNode newNode = this.Invoke(() => MappingInfoNode(newInfo).AddTo(parentNode));
            // The node is always scrolled into view, but becomes the current node only when
            // ShowInfoWhenAdded is set.
            this.Invoke(() =>
            {
                newNode.EnsureVisible();
                if (command.ShowInfoWhenAdded)
                {
                    InfoTreeView.SetCurrentNode(newNode, true);
                }
                InfoTreeView.Refresh();
            });
            command.ReturnProjectInfoId = newInfo.Id;
        }

        void ICommandHandler<CreateRelationCommand>.Handle(CreateRelationCommand command)
        {
            // Each relation becomes an (InfoId, DateDiffer) pair, with DateDiffer passed through
            // as a nullable value.
            _projectDataProxy.AddRelation(command.InfoId, command.Relations.Mapping(m => new XTuple<string, int?>(m.InfoId, m.DateDiffer)));
        }

        void ICommandHandler<BuildBydForSelectedNodeCommand>.Handle(BuildBydForSelectedNodeCommand command)
        {
            // Folder nodes are left out; with nothing else selected the command does nothing.
            List<TreeNode> nodes = InfoTreeView.SelectedNodes.FindAll(m => ((Info)m.Tag).InfoType != InfoType.Folder);
            if (nodes.Count == 0)
            {
                return;
            }

            BuildBYD(nodes, null);
        }

        void ICommandHandler<BuildOrinigalRecordForSelectedNodeCommand>.Handle(BuildOrinigalRecordForSelectedNodeCommand command)
        {
            // Only selected Jian nodes are processed; an empty selection returns silently.
            List<TreeNode> nodes = InfoTreeView.SelectedNodes.FindAll(m => ((Info)m.Tag).InfoType == InfoType.Jian);
            if (nodes.Count == 0)
            {
                return;
            }

            BuildOriginalRecord(nodes, true, true, null);
        }

        void ICommandHandler<CollectionSelectedNodeCommand>.Handle(CollectionSelectedNodeCommand command)
        {
            // Only selected nodes whose type is in ProjectInfoTypes.StatTable are collected.
            List<TreeNode> nodes = InfoTreeView.SelectedNodes.FindAll(m => ProjectInfoTypes.StatTable.Contains(((Info)m.Tag).InfoType));
            if (nodes.Count == 0)
            {
                return;
            }

            Collection(nodes, null);
        }

        void ICommandHandler<CollectionAllCommand>.Handle(CollectionAllCommand command)
        {
            // The whole tree below the root is flattened and filtered to StatTable types. Unlike
            // the selection variant, finding none throws a BizException, and FinishAction is
            // passed on.
            List<TreeNode> nodes = InfoTreeView.Nodes[0].GetChilds(m => m.Nodes.Mapping(obj => (TreeNode) obj)).FindAll(m => ProjectInfoTypes.StatTable.Contains(((Info)m.Tag).InfoType));
            if (nodes.Count == 0)
            {
                throw new BizException("未找到部子项表格");
            }

            Collection(nodes, command.FinishAction);
        }

        void ICommandHandler<UpdateCapationForCurrentXiangNodeCommand>.Handle(UpdateCapationForCurrentXiangNodeCommand command)
        {
            // The command acts only when the current node is a Xiang node; otherwise it returns
            // without a message.
            TreeNode node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            Info xiangInfo = (Info)node.Tag;
            if (xiangInfo.InfoType != InfoType.Xiang)
            {
                return;
            }

            // The open cell is saved first so the stored Xiang and Jian content read by the task
            // is current.
            _saveCurrentOpenCellAction?.Invoke();
            // The work runs in a cancellable progress form, and a message box confirms completion.
            ProgressTaskForm.Start("容量调整", true, (progressReport, checkCancel, f) =>
            {
                progressReport(-1, null);
                // Settings are read inside the task, at the time it runs.
                GetAppSettingCommand.Setting setting = GetAppSetting();
                using (AxCell cell = CellUtils.CreateCell(null))
                {
                    CapationUpdateCommand cmd = new CapationUpdateCommand
                    {
                        Cell = cell,
                        XiangCellContent = _projectDataProxy.GetInfoCellContent(xiangInfo.Id),
                        RandomPassPercent = setting.RandomPassPercentStart,
                        BuildRandom = setting.AutoFillRandom,
                        JianCheckRecordFormat = setting.JianCheckRecordFormat,
                        GetJianListFunc = () =>
                        {
                            //从当前章节树获取待修改的检查批次列表
                            List<Info> infoList = node.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode) m2)).Mapping(m => (Info) m.Tag).FindAll(m => m.InfoType == InfoType.Jian);
                            // The Jian list is built only when the command calls GetJianListFunc,
                            // from all descendants of the Xiang node. Each entry reads and saves
                            // its own content by Info id, so changes go straight to storage.
                            return infoList.Mapping(jianInfo => new CapationUpdateCommand.JianModel
                            {
                                Name = jianInfo.Name,
                                FbfxName = _fbfxDataProxy.Get(jianInfo.FbfxId)?.Name,
                                GetCellContentFunc = () => _projectDataProxy.GetInfoCellContent(jianInfo.Id),
                                SaveCellContentAction = cellContent => _projectDataProxy.SaveInfoCellContent(jianInfo.Id, cellContent)
                            });
                        },
                        CheckContinuteFunc = () => !checkCancel()
                    };
                    // CheckContinuteFunc is the inverse of checkCancel, so cancelling the progress
                    // form asks the update to stop.
                    _commandSender.Send(cmd);
                }
            }, form =>
            {
                MessageBox.Show(form, "操作完成。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }, null, null, _logFactory.Create<ProjectForm>(), 500);
        }

        void ICommandHandler<PrintCommand>.Handle(PrintCommand command)
        {
            // The VIP check for the current province runs before the project check; its exception
            // stops printing.
            int provinceId = _commandSender.SendAndGetResult<int, GetCurrentProvinceCommand>(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);
            _commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(provinceId));
            CheckProjectOpened();
            _saveCurrentOpenCellAction?.Invoke();
            List<Info> selectedNodes = null;
            // The selected Infos are copied into a separate list before the dialog opens.
            if (InfoTreeView.SelectedNodes.HasLength())
            {
                List<Info> allSelectedInfos = InfoTreeView.SelectedNodes.Mapping(m => (Info)m.Tag);
                selectedNodes = allSelectedInfos.Copy();
            }
            List<Info> levelNodes = null;
            // levelNodes holds every sibling of the current node, itself included; it stays null
            // with no current node or when the current node is a root.
            if (InfoTreeView.CurrentNode != null && InfoTreeView.CurrentNode.Parent != null)
            {
                List<Info> infos = InfoTreeView.CurrentNode.Parent.Nodes.Mapping(m => (Info) ((TreeNode) m).Tag);
                levelNodes = infos.Copy();
            }

            _projectDataProxy.GetRelationInfos("");

            this.Invoke(() =>
            {
                // The dialog gets functions rather than data, so Infos, SubInfos and relations are
                // fetched on demand, each filtered to items not marked Deleted.
                using (Print2Dialog form = new Print2Dialog(_commandSender, _eventPublisher, _logFactory, _cellFillInfoAction, infoId => _projectDataProxy.GetInfoCellContent(infoId), () => _projectDataProxy.GetInfos()?.FindAll(m => !m.Deleted), infoId => _projectDataProxy.GetSubInfos(infoId)?.FindAll(m => !m.Deleted), subInfoId => _projectDataProxy.GetSubInfoCellContent(subInfoId), infoId => _projectDataProxy.GetRelationInfos(infoId)?.FindAll(m => !m.Deleted), selectedNodes, levelNodes))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(this);
                }
            });
        }
    }
}
