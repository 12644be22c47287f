/*
 * Adapts a tree node whose Tag is an Info into the item model that BuZiCollectionCommand consumes,
 * exposing its name and counts as delegates. The name is looked up through the Fbfx data proxy by
 * the Info's FbfxId. The Jian and Xiang counts come from node sets that CollectionUtils.GetChilds
 * gathers, given each node's Nodes as the way to reach children, filtered by InfoType. The pass
 * rate is computed lazily on the first GetPassRateFunc call, by reading each Jian Info's stored
 * cell content and averaging the percentages found there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm : Form, ICommandHandler<OpenProjectCommand>, ICommandHandler<CloseProjectCommand>, ICommandHandler<GetCurrentOpenProjectFilePathCommand>,
        ICommandHandler<TurnToInfoNodeCommand>, ICommandHandler<InfoEnsureVisibleCommand>, ICommandHandler<ReloadProjectListCommand>, ICommandHandler<ShowCurrentNodePropertyEditCommand>,
        ICommandHandler<GetProjectInfoCommand>, ICommandHandler<ShowProjectAllSettingFormCommand>, ICommandHandler<ShowProjectSettingFormCommand>, ICommandHandler<ShowCreateProjectFormCommand>,
        ICommandHandler<RefreshAllTableCommand>, ICommandHandler<ShowProjectManagerCommand>, ICommandHandler<AddTableCommand>, ICommandHandler<CreateRelationCommand>,
        ICommandHandler<CurrentProjectBatchPlanCommand>, ICommandHandler<BuildBydForSelectedNodeCommand>, ICommandHandler<BuildOrinigalRecordForSelectedNodeCommand>, ICommandHandler<CollectionAllCommand>,
        ICommandHandler<CollectionSelectedNodeCommand>, ICommandHandler<UpdateCapationForCurrentXiangNodeCommand>, ICommandHandler<PrintCommand>, ICommandHandler<ExportCommand>,
        ICommandHandler<BackupCurrentProjectCommand>, ICommandHandler<BackupProjectCommand>,ICommandHandler<SearchCommand>,ICommandHandler<ReplaceCommand>, ICommandHandler<CopyCurrentProjectCommand>,
        ICommandHandler<DeleteProjectFileCommand>, ICommandHandler<AddProjectFileCommand>, IEventHandler<OpenProjectEvent>, IEventHandler<CloseProjectEvent>,
        ICommandHandler<ClearDeletedInfoCommand>, ICommandHandler<ClearDeletedSubInfoCommand>, ICommandHandler<RecoverDeletedInfoCommand>, ICommandHandler<RecoverDeletedSubInfoCommand>, ICommandHandler<GetDeletedInfosAndSubInfosCommand>,
         IEventHandler<LeftTabChangeEvent>, ICommandHandler<CheckTableAmountExceedCommand>,
        ICommandHandler<UploadToGcYunForCurrentProjectCommand>, ICommandHandler<UploadToGcYunForProjectsCommand>, ICommandHandler<DownloadGcYunRecordCommand>, ICommandHandler<OpenGcYunCommand>
    {
        partial class ZiItemModel : BuZiCollectionCommand.ZiItemModel
        {
            /// <summary>
            /// Computes _passRate at most once per model; later calls reuse the cached value.
            /// </summary>
            private void LoadCellDataIfNot()
            {
                #region 如果已加载,则直接返回


                if (_cellDataLoaded)
                {
                    return;
                }

                #endregion

                // The flag is set before the work, so if reading a cell throws, later calls return
                // without retrying.
                _cellDataLoaded = true;


                // Same node gathering as GetJianAmountFunc, kept as Info objects so their ids can
                // be used to fetch cell content.
                List<Info> jianInfos = CollectionUtils.GetChilds(_node, m => m.Nodes.Mapping<TreeNode>(m2 => (TreeNode)m2)).Mapping(m => (Info)m.Tag).FindAll(m => m.InfoType == InfoType.Jian);

                {
                    double passRate = 0;
                    // Only samples whose cell yields a parseable rate count, so samples without
                    // content or an unreadable value do not pull the average down.
                    int calcCount = 0;//计算了合格率的样品数量


                    foreach (Info jianInfo in jianInfos)
                    {
                        double? pass1 = GetAveragePassRateOnCell(jianInfo);
                        if (pass1 != null)
                        {
                            passRate += pass1.Value;
                            calcCount++;
                        }
                    }
                    // When no sample produced a rate, _passRate is left unchanged rather than set
                    // to zero, avoiding division by zero. Example: rates 90 and 100 with one
                    // unreadable sample give 190 / 2 = 95.
                    if (calcCount > 0)
                    {
                        _passRate = passRate / calcCount;//average
                    }
                }
            }


            /// <summary>
            /// 从关联的cell中获取的平均合格率
            /// </summary>
            /// <returns></returns>
            private double? GetAveragePassRateOnCell(Info info)
            {
                // A null byte array means the Info has no stored cell, which is reported as no
                // rate.
                byte[] bytes = _projectDataProxy.GetInfoCellContent(info.Id);
                if (bytes != null)
                {
                    // The cell built from the bytes is disposed as soon as the rate has been read.
                    using (var cell = CellUtils.CreateCell(bytes))
                    {
                        return GetAveragePassRateOnCell(cell);
                    }
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// 从cell中获取平均合格率
            /// </summary>
            /// <param name="cell"></param>
            /// <returns></returns>
            private double? GetAveragePassRateOnCell(AxCELL50Lib.AxCell cell)
            {
                // Reads the cell variable and strips spaces and a trailing percent sign, e.g. "
                // 95.5% " becomes "95.5"; the null-conditional keeps a null result from Trim as
                // null.
                string s1 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell, "平均合格率[]"))?.TrimEnd('%');
                double rate;
                // TryParse uses the current culture and fails on null or empty text, so those
                // cases return null.
                if (double.TryParse(s1, out rate))
                {
                    return rate;
                }

                return null;
            }

            /// <summary>
            /// The node's Tag must hold an Info; the cast throws otherwise.
            /// </summary>
            public ZiItemModel(TreeNode node, FbfxDataProxy fbfxDataProxy, ProjectDataProxy projectDataProxy)
            {
                this._node = node;
                this._info = (Info)node.Tag;
                this._fbfxDataProxy = fbfxDataProxy;
                this._projectDataProxy = projectDataProxy;
            }



            /// <summary>
            /// Yields null when the proxy returns no entry for the FbfxId.
            /// </summary>
            public override XFunc<string> GetFbfxNameFunc => () =>
            {
                return _fbfxDataProxy.Get(_info.FbfxId)?.Name;
            };

            /// <summary>
            /// The count is recomputed from the current tree on every call, not cached.
            /// </summary>
            public override XFunc<int> GetJianAmountFunc => () => { return CollectionUtils.GetChilds(_node, m => m.Nodes.Mapping<TreeNode>(m2 => (TreeNode)m2)).Mapping(m => (Info)m.Tag).FindAll(m => m.InfoType == InfoType.Jian).Count; };
            /// <summary>
            /// Counts Xiang nodes the same way; the declared nullable type never receives null
            /// here.
            /// </summary>
            public override XFunc<int?> GetXiangAmountFunc => () => { return CollectionUtils.GetChilds(_node, m => m.Nodes.Mapping<TreeNode>(m2 => (TreeNode)m2)).Mapping(m => (Info)m.Tag).FindAll(m => m.InfoType == InfoType.Xiang).Count; };
            /// <summary>
            /// Triggers the one-time cell scan, so the first call may be slow while later calls
            /// only return the cached value.
            /// </summary>
            public override XFunc<double?> GetPassRateFunc => () =>
            {
                LoadCellDataIfNot();
                return _passRate;
            };
            /// <summary>
            /// The check result is fixed and does not depend on the computed pass rate.
            /// </summary>
            public override string CheckResult => "合格";
        }
    }
}
