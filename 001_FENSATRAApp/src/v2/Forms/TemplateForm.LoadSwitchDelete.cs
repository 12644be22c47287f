/*
 * Handles three bus commands on the template form: loading one province/profession template into
 * the tree view, opening the switch form, and deleting the sets of a province/profession pair.
 * Loading clears the current template and picks sets whose province and profession each match the
 * command or are unset. It creates one group node for each kind of set found, then queries and
 * binds each set under its group inside a progress form. On success it records the opened pair,
 * which the delete handler later compares against. On failure or cancel it hides the tree and
 * clears the local data proxy.
 */
using log4net.Appender;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Bus.Extensions;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Mapping;
using NY.Common.System;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using NY.Common.WinForm.Loggers;
using FENSATRA.App.v2.Store;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.AppContract.Models.TemplateManager.Entities;
using WELMEREL.Contract.Commands.Templates.Queries;
using WELMEREL.Contract.Entities.Templates;
using WELMEREL.Contract.Entities.TemplateUserLies;
using WELMEREL.Contract.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms
{
    public partial class TemplateForm : Form, ICommandHandler<LoadTemplateCommand>,
        ICommandHandler<ShowSwitchFormCommand>, ICommandHandler<UpgradeCommand>,
        ICommandHandler<ShowTemplateManagerCommand>, ICommandHandler<ShowNodeByUriCommand>,
        ICommandHandler<ShowAddInRelationCommand>, ICommandHandler<ShowEditRelationCommand>, ICommandHandler<ShowCreateRelationCommand>,
        ICommandHandler<DeleteCommand>, ICommandHandler<FindInfoByUriCommand>, ICommandHandler<FindInfoByPathCommand>,
        ICommandHandler<GetLiesByUriCommand>, ICommandHandler<GetUserLiByIdCommand>, ICommandHandler<GetUserLiesByUriCommand>,
        ICommandHandler<GetInfosCommand>, ICommandHandler<GetPathDataForInfoCommand>, ICommandHandler<GetPathDataForLiCommand>,
        ICommandHandler<GetPathDataForLi2Command>, ICommandHandler<GetPathDataForUserLiCommand>, ICommandHandler<CheckNeedUpgradeCommand>,
        ICommandHandler<SearchCommand>, ICommandHandler<AppendUserLiCommand>,
        IEventHandler<LoadTemplateCompletedEvent>, IEventHandler<ClearTemplateTreeViewEvent>,
        IEventHandler<DesignStatusChangeEvent>, IEventHandler<CloseRelationFormEvent>, IEventHandler<ShowRelationFormEvent>,
        IEventHandler<RightTabChangeEvent>
    {
        #region Handlers

        void ICommandHandler<LoadTemplateCommand>.Handle(LoadTemplateCommand command)
        {
            CloseTemplate();

            // Province and profession names only feed the group captions and the progress title.
            var provinceName = WELMEREL.Contract.Configs.Provinces.ProvinceNames.GetValue(command.ProvinceId);
            var professionName = WELMEREL.Contract.Configs.Professions.ProfessionNames.GetValue(command.ProfessionId);

            // A null ProvinceId or ProfessionId acts as a wildcard. For command (3,5), sets (3,5),
            // (null,null), (3,null) and (null,5) are kept, while (4,5) and (3,7) are dropped.
            var sets = _commandSender.SendAndGetResult<List<Set>, QuerySetsCommand>(new QuerySetsCommand(), m => m.ReturnList)
                .FindAll(m =>
                    ((m.ProvinceId == command.ProvinceId && m.ProfessionId == command.ProfessionId)
                    || (!m.ProvinceId.HasValue && !m.ProfessionId.HasValue)
                    || (m.ProvinceId == command.ProvinceId && !m.ProfessionId.HasValue)
                    || (!m.ProvinceId.HasValue && m.ProfessionId == command.ProfessionId)));
            // Sets whose code is SYSTEM_TEMPLATE in any letter case are never shown. A null list
            // falls back to an empty one so later Exists and Count calls have a list to work on.
            sets = sets?.FindAll(m => !"SYSTEM_TEMPLATE".Equals(m.Code, StringComparison.OrdinalIgnoreCase)) ?? new List<Set>();
            // Set order here decides the order in which sets are loaded and appended under their
            // groups.
            sets = sets?.OrderBy(m => m.SortNo, true) ?? new List<Set>();

            // These nodes are captured by the background, completion and error delegates. Each
            // stays null when no kept set has its province/profession shape.
            TreeNode allProvinceAllProfessionNode = null;
            TreeNode allProvinceOneProfessionNode = null;
            TreeNode oneProvinceAllProfessionNode = null;
            TreeNode oneProvinceOneProfessionNode = null;
            // Tree nodes are created on the UI thread before the background work starts, so every
            // set has a parent node to bind into. Groups are added in this fixed order regardless
            // of set order.
            this.Invoke(() =>
            {
                if (sets.Exists(m => !m.ProvinceId.HasValue && !m.ProfessionId.HasValue))
                {
                    allProvinceAllProfessionNode = MappingSetGroupNode("全国通用").AddTo(InfoTreeView);
                }
                if (sets.Exists(m => !m.ProvinceId.HasValue && m.ProfessionId.HasValue))
                {
                    allProvinceOneProfessionNode = MappingSetGroupNode($"全国{professionName}").AddTo(InfoTreeView);
                }
                if (sets.Exists(m => m.ProvinceId.HasValue && !m.ProfessionId.HasValue))
                {
                    oneProvinceAllProfessionNode = MappingSetGroupNode($"{provinceName}通用").AddTo(InfoTreeView);
                }
                if (sets.Exists(m => m.ProvinceId.HasValue && m.ProfessionId.HasValue))
                {
                    oneProvinceOneProfessionNode = MappingSetGroupNode($"{provinceName}{professionName}").AddTo(InfoTreeView);
                }
            });

            DoubleProgressTaskForm.Start($"加载{provinceName}{professionName}模板", true, (progressReport, checkCancel, form) =>
            {
                // finishCount counts sets started, not sets finished, because it is incremented
                // before the set's queries run.
                var finishCount = 0;
                var taskCount = sets?.Count ?? 0;

                // User lies are fetched once for the whole pair and stored in the proxy before any
                // set data is loaded.
                _localTemplateDataProxy.SetUserLies(_commandSender.SendAndGetResult<List<WELMEREL.Contract.Entities.TemplateUserLies.Li>, WELMEREL.Contract.Commands.TemplateUserLies.Queries.QueryLiesByProvinceProfessionCommand>(
                    new WELMEREL.Contract.Commands.TemplateUserLies.Queries.QueryLiesByProvinceProfessionCommand
                    {
                        ProfessionId = command.ProfessionId,
                        ProvinceId = command.ProvinceId
                    },
                    m => m.ReturnList));

                if (sets != null)
                {
                    foreach (var set in sets)
                    {
                        // Each kept set matches exactly one of the four shapes, and the node for
                        // that shape was created because such a set exists. So the chosen group is
                        // never null here.
                        TreeNode group;
                        if (set.ProvinceId.HasValue)
                        {
                            if (set.ProfessionId.HasValue)
                            {
                                group = oneProvinceOneProfessionNode;
                            }
                            else
                            {
                                group = oneProvinceAllProfessionNode;
                            }
                        }
                        else
                        {
                            if (set.ProfessionId.HasValue)
                            {
                                group = allProvinceOneProfessionNode;
                            }
                            else
                            {
                                group = allProvinceAllProfessionNode;
                            }
                        }

                        // With 3 sets, the first set reports "1/3" while it is still loading. At
                        // set level -1 is passed as the second progress value.
                        finishCount++;
                        progressReport(NumberUtils.GetPercentage(finishCount, taskCount), -1, $"{finishCount}/{taskCount} 加载{set.Name}");
                        // Cancellation is polled once per set, before its queries. Returning null
                        // ends the work delegate with sets already bound left in the tree until a
                        // handler runs.
                        if (checkCancel()) return null;

                        var infos = _commandSender.SendAndGetResult<List<Info>, WELMEREL.Contract.Commands.Templates.Queries.QueryInfosBySetCommand>(
                            new WELMEREL.Contract.Commands.Templates.Queries.QueryInfosBySetCommand
                            {
                                SetCode = set.Code
                            },
                            m => m.ReturnList);

                        var lies = _commandSender.SendAndGetResult<List<WELMEREL.Contract.Entities.Templates.Li>, WELMEREL.Contract.Commands.Templates.Queries.QueryLiesBySetCommand>(
                            new WELMEREL.Contract.Commands.Templates.Queries.QueryLiesBySetCommand
                            {
                                SetCode = set.Code
                            },
                            m => m.ReturnList);

                        // The proxy receives each set's infos and lies before the same infos are
                        // bound into the tree.
                        _localTemplateDataProxy.FillInfos(infos, lies);

                        // The callback reports the set index on the outer bar and current/total
                        // within the set on the inner bar. It returns false once cancellation has
                        // been requested and true otherwise.
                        BindSetToTreeView(group, infos, (total, current) =>
                        {
                            progressReport(NumberUtils.GetPercentage(finishCount, taskCount), NumberUtils.GetPercentage(current, total),
                                $"{finishCount}/{taskCount} 加载{set.Name}({current}/{total})");
                            if (checkCancel()) return false;
                            return true;
                        });
                    }
                }

                return null;
            }, (result, form) =>
            {
                this.Invoke(() =>
                {
                    // The tree is shown and the reload link hidden only on this success path. Only
                    // groups that were created are expanded.
                    InfoTreeView.Visible = true;
                    ReLoadLinkLabel.Visible = false;
                    allProvinceAllProfessionNode?.Expand();
                    allProvinceOneProfessionNode?.Expand();
                    oneProvinceAllProfessionNode?.Expand();
                    oneProvinceOneProfessionNode?.Expand();
                });

                // The opened pair and flag are set only after a full load; the delete handler
                // compares against these fields.
                _openedProvinceId = command.ProvinceId;
                _openedProfessionId = command.ProfessionId;
                _opened = true;
                _eventPublisher.Publish(new LoadTemplateCompletedEvent
                {
                    ProfessionId = command.ProfessionId,
                    ProvinceId = command.ProvinceId,
                    LoadSetCount = sets?.Count ?? 0
                });
                // CompletedAction runs after LoadTemplateCompletedEvent has been published.
                command.CompletedAction?.Invoke();
            }, (exception, form) =>
            {
                // After a failure the reload link replaces the tree, and the proxy is cleared of
                // the data filled so far.
                MessageBox.Show(form, exception.Message, "错误提示");
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = false;
                    ReLoadLinkLabel.Visible = true;
                });
                _localTemplateDataProxy.Clear();
            }, form =>
            {
                // Cancellation takes the same cleanup as failure but shows no message.
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = false;
                    ReLoadLinkLabel.Visible = true;
                });
                _localTemplateDataProxy.Clear();
            }, _log, 500);
        }

        void ICommandHandler<ShowSwitchFormCommand>.Handle(ShowSwitchFormCommand command)
        {
            // Settings are fetched before switching to the UI thread and supply the province,
            // profession and display flags for ShowForm.
            var appSetting = _commandSender.SendAndGetResult<WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand.Setting, WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand>(
                new WELMEREL.AppContract.Commands.AppSetting.GetAppSettingCommand(), m => m.ReturnSetting);

            this.Invoke(() =>
            {
                // The two command fields pass through unchanged alongside the stored settings.
                ShowForm(
                    appSetting.ProvinceId,
                appSetting.ProfessionId,
                    appSetting.CustomShowRegionEnabled,
                appSetting.ShowSystemTemplateEnabled,
                command.IgnoreDesignSet,
                    command.ViewSelectedSets);
            });
        }

        void ICommandHandler<DeleteCommand>.Handle(DeleteCommand command)
        {
            var provinceId = command.ProvinceId;
            var professionId = command.ProfessionId;

            // The open template is closed if either id equals the opened one, or if both ids are
            // null. With (3,5) open, deleting (3,7) closes it because the provinces match.
            if (_openedProvinceId == provinceId || _openedProfessionId == professionId || (!provinceId.HasValue && !professionId.HasValue))
            {
                CloseTemplate();
            }

            string provinceName;
            // A null province or profession is given a fixed caption, which is used only in the
            // progress title.
            if (provinceId.HasValue)
            {
                provinceName = WELMEREL.Contract.Configs.Provinces.ProvinceNames.GetValue(provinceId.Value);
            }
            else
            {
                provinceName = "全国";
            }

            string professionName;
            if (professionId.HasValue)
            {
                professionName = WELMEREL.Contract.Configs.Professions.ProfessionNames.GetValue(professionId.Value);
            }
            else
            {
                professionName = "通用";
            }

            // Unlike loading, matching here is exact, so (null,null) removes only sets with
            // neither id, not every set.
            var sets = _commandSender.SendAndGetResult<List<Set>, QuerySetsCommand>(new QuerySetsCommand(), m => m.ReturnList)
                .FindAll(m => m.ProvinceId == provinceId && m.ProfessionId == professionId);
            // With no matching sets, no progress form opens and FinishAction is not invoked.
            if (sets?.Count > 0)
            {
                DoubleProgressTaskForm.Start($"删除{provinceName}{professionName}模板", true, (progressReport, checkCancel, form) =>
                {
                    var finishCount = 0;
                    var taskCount = sets?.Count ?? 0;

                    foreach (var set in sets)
                    {
                        finishCount++;
                        progressReport(NumberUtils.GetPercentage(finishCount, taskCount), -1, $"{finishCount}/{taskCount}");
                        // Cancelling stops before the next RemoveSetCommand; sets already removed
                        // stay removed.
                        if (checkCancel()) return;

                        _commandSender.Send(new WELMEREL.Contract.Commands.Templates.RemoveSetCommand
                        {
                            Code = set.Code
                        });
                    }
                }, form =>
                {
                    // FinishAction runs only from the completion delegate; the error and cancel
                    // handlers are passed as null.
                    command.FinishAction?.Invoke();
                }, null, null, _log, 400);
            }
        }

        #endregion
    }
}
