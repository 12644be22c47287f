/*
 * Handles the template form's template commands. It upgrades the local template sets of one
 * province and profession against the online catalogue, opens the template manager dialog, and
 * answers lookup queries for infos, lies and path data through the local template data proxy. The
 * upgrade handler first refreshes the online catalogue when asked to or when none is cached. It
 * then compares that catalogue with the local sets by code and version, and downloads, imports and
 * removes sets inside a progress dialog. The path-data handlers build a list of path nodes ending
 * at the requested info, and both li handlers reuse that result by sending
 * GetPathDataForInfoCommand and GetPathDataForLiCommand back through the command sender.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net.Util;
using NY.Common;
using NY.Common.Bus;
using NY.Common.CellHelpers.Helpers;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.IO;
using NY.Common.LogUtil;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Forms;
using NY.Data;
using NY.Data.Converters;
using NY.Data.Json;
using NY.LogUtil;
using FENSATRA.App.v2.Forms.Templates;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.TemplateManager.Models;
using WELMEREL.AppContract.Enums.Templates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Cell.Helpers;
using WELMEREL.Contract;
using WELMEREL.Contract.Commands;
using WELMEREL.Contract.Commands.Backup;
using WELMEREL.Contract.Commands.Templates;
using WELMEREL.Contract.Commands.Templates.Queries;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Common;
using WELMEREL.Contract.Entities.Templates;
using WELMEREL.Contract.Models.Backup;
using WELMEREL.Contract.Models.Templates;
using WELMEREL.SecurityCode;

#endregion

namespace FENSATRA.App.v2.Forms
{
    public partial class TemplateForm
    {
        void ICommandHandler<UpgradeCommand>.Handle(UpgradeCommand command)
        {
            // Both names are used only to build the messages and the progress title shown to the
            // user.
            var provinceName = WELMEREL.Contract.Configs.Provinces.ProvinceNames.GetValue(command.ProvinceId);
            var professionName = WELMEREL.Contract.Configs.Professions.ProfessionNames.GetValue(command.ProfessionId);

            // The online catalogue is refetched when the command asks for the newest data or when
            // nothing has been fetched yet, and the result is also saved through the offline
            // manager. If the fetch fails, a message is shown through Invoke and the upgrade is
            // abandoned before any local change.
            if (command.CheckNewstData || _onlineTemplateManager.TemplateInfos == null)
            {
                try
                {
                    _onlineTemplateManager.GetOnlineMbSimpleData();
                    _offlineMbManager.SaveData(_onlineTemplateManager.TemplateInfos);
                }
                catch (Exception ex)
                {
                    this.Invoke(() => MessageBox.Show(this, $"获取在线模板数据失败！{ex.Message}"));
                    return;
                }
            }

            var templateInfos = _onlineTemplateManager.TemplateInfos;

            // A null or empty catalogue stops the upgrade here, so the code below can rely on
            // templateInfos having at least one entry.
            if (!(templateInfos?.Count > 0))
            {
                this.Invoke(() => MessageBox.Show(this, "获取模板信息失败！"));
                return;
            }

            // A local set matches when it has this exact province and profession, this province
            // with no profession, this profession with no province, or neither. If the query
            // returns null, an empty list is used, so every online set then counts as new.
            var localMbs = (_commandSender.SendAndGetResult(new QuerySetsCommand(), m => m.ReturnList)
                ?.FindAll(
                    m => (m.ProvinceId == command.ProvinceId && m.ProfessionId == command.ProfessionId)
                         || (m.ProvinceId == command.ProvinceId && !m.ProfessionId.HasValue)
                         || (!m.ProvinceId.HasValue && m.ProfessionId == command.ProfessionId)
                         || (!m.ProvinceId.HasValue && !m.ProfessionId.HasValue))) ?? new List<Set>();

            // The same four-way match as for local sets, so both sides are compared over the same
            // scope.
            var onlineMbs = templateInfos.FindAll(m =>
                                (m.ProvinceId == command.ProvinceId && m.ProfessionId == command.ProfessionId)
                                || (m.ProvinceId == command.ProvinceId && !m.ProfessionId.HasValue)
                                || (!m.ProvinceId.HasValue && m.ProfessionId == command.ProfessionId)
                                || (!m.ProvinceId.HasValue && !m.ProfessionId.HasValue)) ??
                            new List<OnlineTemplateInfo>();

            // An online set needs updating when no local set has its code (compared
            // case-insensitively) or when a local set with that code has a lower Version. For
            // example, local code A at version 3 and online A at version 4 is updated, while
            // online A at version 3 is skipped.
            var needUpdateMbs = onlineMbs.FindAll(m => (!localMbs.Exists(m2 => m2.Code.Equals(m.Code, StringComparison.OrdinalIgnoreCase)))
                                                      || (localMbs.Exists(m2 => m2.Code.Equals(m.Code, StringComparison.OrdinalIgnoreCase) && m2.Version < m.Version)));

            // Local sets in scope whose code no longer appears in the filtered online list are
            // removed later, after all updates.
            var needDeleteMbs = localMbs.FindAll(m => (!onlineMbs.Exists(m2 => m2.Code.Equals(m.Code, StringComparison.OrdinalIgnoreCase))));

            if (needUpdateMbs.Count == 0 && needDeleteMbs.Count == 0)
            {
                this.Invoke(() => MessageBox.Show(this, $"{provinceName}{professionName}模板已是最新，不用更新了。"));
                return;
            }

            // A set whose code is exactly SYSTEM_TEMPLATE (a case-sensitive match, unlike the
            // comparisons above) is moved to the front so that it is downloaded and imported
            // before the others.
            var find = needUpdateMbs.Find(m => m.Code == "SYSTEM_TEMPLATE");

            if (find != null)
            {
                needUpdateMbs.Remove(find);
                needUpdateMbs.Insert(0, find);
            }

            // The lambda runs the work and reports two progress values. The completion callback
            // invokes the command's CompletedAction when one is set.
            DoubleProgressTaskForm.Start($"更新{provinceName}{professionName}模板",
                true,
                (progressReport, checkCancel, form) =>
                {
                    var finishCount = 0;
                    // Each update counts as two steps (download and import) and each deletion as
                    // one. For example, 3 updates and 1 deletion give 7 steps, and the first
                    // download reports 1/7.
                    var taskCount = (needUpdateMbs.Count * 2) + needDeleteMbs.Count;

                    if (needUpdateMbs.Count > 0)
                        foreach (var item in needUpdateMbs)
                        {
                            // The download target is named after code and version under the
                            // template path, so a file from an earlier run with the same version
                            // is reused below without downloading again. The path is also
                            // registered through RecordTempFileOrFolderCommand.
                            var dbPath = Path.Combine(ComputerUtils.GetTemplatePath(), $"mb_dl_{item.Code}_{item.Version}.nytmp");
                            _commandSender.Send(new RecordTempFileOrFolderCommand
                            {
                                Type = RecordTempFileOrFolderCommand.InfoType.File,
                                Path = dbPath
                            });

                            progressReport(NumberUtils.GetPercentage(++finishCount, taskCount), 0, $"{finishCount}/{taskCount} 下载{item.Title}");

                            // Cancelling returns from the whole work lambda, so the remaining
                            // updates and all deletions are skipped.
                            if (checkCancel()) return;

                            if (!File.Exists(dbPath))
                            {
                                // The download goes to a GUID-named file, a relative path under
                                // the current working directory, and is moved to dbPath only after
                                // it completes. A partial download therefore never sits at dbPath,
                                // where the File.Exists check would later accept it.
                                var tempFilePath = $"{Guid.NewGuid()}.nytmp";

                                // The loop ends on a finished download, on a Stop status, on
                                // cancellation, or when the user declines to retry after an error.
                                while (true)
                                {
                                    if (checkCancel()) return;
                                    try
                                    {
                                        var status = HttpUtils.DownloadNetFile(item.DownloadUrl,
                                            tempFilePath,
                                            (readSize, totalSize) =>
                                            {
                                                // During the download the first value stays at the
                                                // finished step count, and the second shows the
                                                // bytes read against the total, also printed in
                                                // kilobytes. Returning false from the callback when
                                                // cancellation is requested is checked through the
                                                // Stop status below.
                                                progressReport(NumberUtils.GetPercentage(finishCount, taskCount),
                                                    NumberUtils.GetPercentage(readSize, totalSize),
                                                    $"{finishCount}/{taskCount} 下载{item.Title}({readSize / 1024}K/{totalSize / 1024}K)");

                                                if (checkCancel())
                                                {
                                                    return false;
                                                }

                                                return true;
                                            },
                                            1024 * 1024);

                                        if (status == HttpUtils.DownloadStatus.Stop) return;

                                        break;

                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error(ex);
                                        // The retry prompt is owned by the progress form.
                                        // Answering No ends the whole work lambda.
                                        if (MessageBox.Show(form,
                                                $"下载出错({ex.Message})，是否重试？",
                                                "提示",
                                                MessageBoxButtons.YesNo) ==
                                            DialogResult.No) return;
                                    }
                                }

                                IOUtils.MoveFile(tempFilePath, dbPath);
                            }

                            // A value of -1 is passed as the second progress value for the import
                            // and deletion steps.
                            progressReport(NumberUtils.GetPercentage(++finishCount, taskCount), -1, $"{finishCount}/{taskCount} {item.Title}进行入库");

                            if (checkCancel()) return;

                            try
                            {
                                // The existing set with the same code is removed before the new
                                // one is imported, so a newer version replaces the old one instead
                                // of existing beside it. Any failure in either step is logged and
                                // rethrown as BizException naming the set, which ends the work
                                // lambda.
                                _commandSender.Send(new RemoveSetCommand
                                {
                                    Code = item.Code
                                });

                                _commandSender.Send(new ImportSetCommand()
                                {
                                    Code = item.Code,
                                    DbPath = dbPath,
                                    GetDateTime = DateTime.Now,
                                    Name = item.Title,
                                    ProfessionId = item.ProfessionId,
                                    ProvinceId = item.ProvinceId,
                                    Version = item.Version,
                                    SortNo = item.SortNo
                                });
                            }
                            catch (Exception ex)
                            {
                                _log.Error(ex);
                                throw new BizException($"{item.Title}入库失败！");
                            }
                        }

                    // Deletions run only after every update has been imported, and each one is
                    // counted as a single step.
                    if (needDeleteMbs.Count > 0)
                        foreach (var item in needDeleteMbs)
                        {
                            progressReport(NumberUtils.GetPercentage(++finishCount, taskCount), -1, $"{finishCount}/{taskCount} 清除{item.Name}");
                            if (checkCancel()) return;

                            try
                            {
                                _commandSender.Send(new RemoveSetCommand
                                {
                                    Code = item.Code
                                });

                            }
                            catch (Exception ex)
                            {
                                _log.Error(ex);
                                throw new BizException($"{item.Name}清除失败！");
                            }
                        }

                    // Both progress values are set to 100 at the end.
                    progressReport(100, 100, "");
                },
                form => command.CompletedAction?.Invoke(),
                null,
                null,
                _log,
                500);
        }


        void ICommandHandler<ShowTemplateManagerCommand>.Handle(ShowTemplateManagerCommand command)
        {
            // The manager dialog is built with this form's command sender, event publisher and log
            // factory, and is shown modally with this form as its owner.
            var templateManager = new Templates.Manager(_commandSender, _eventPublisher, _logFactory);
            templateManager.StartPosition = FormStartPosition.CenterScreen;
            templateManager.ShowDialog(this);
        }


        void ICommandHandler<FindInfoByUriCommand>.Handle(FindInfoByUriCommand command)
        {
            // CheckOpend is called before the proxy is read. A URI that matches nothing leaves
            // ReturnInfo as it was.
            CheckOpend();
            command.ReturnInfo = _localTemplateDataProxy.GetInfoByUri(command.MbUri);
        }

        /// <summary>
        /// The path is resolved one name at a time. The first name is matched among infos with no
        /// ParentId, and each later name among the children of the previous match, with names
        /// compared case-insensitively. For example, ["A","B"] finds the root A and then A's child
        /// B. When names repeat, the first match wins.
        /// </summary>
        void ICommandHandler<FindInfoByPathCommand>.Handle(FindInfoByPathCommand command)
        {
            CheckOpend();

            // An empty path, or no infos at all, returns without setting ReturnInfo.
            if (!command.Path.HasLength()) return;

            var infos = _localTemplateDataProxy.GetInfos();

            if (!infos.HasLength()) return;

            Info info = null;

            foreach (var name in command.Path)
            {
                if (string.IsNullOrEmpty(name))
                {
                    // An empty name is an error in the request, unlike a name that matches
                    // nothing, which only leaves the result unset.
                    throw new ArgumentException($"{nameof(command.Path)} has empty item");
                }

                if (info == null)
                {
                    info = infos.Find(m => string.IsNullOrEmpty(m.ParentId) && name.Equals(m.Name, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    info = infos.Find(m => m.ParentId == info.Id && name.Equals(m.Name, StringComparison.OrdinalIgnoreCase));
                }

                if (info == null) return;
            }

            command.ReturnInfo = info;
        }


        void ICommandHandler<GetLiesByUriCommand>.Handle(GetLiesByUriCommand command)
        {
            // ReturnData is left unset when no info matches the URI.
            var info = _localTemplateDataProxy.GetInfoByUri(command.Uri);

            if (info != null)
            {
                command.ReturnData = _localTemplateDataProxy.GetLies(info.Id);
            }
        }

        void ICommandHandler<GetUserLiByIdCommand>.Handle(GetUserLiByIdCommand command)
        {
            command.ReturnData = _localTemplateDataProxy.GetUserLi(command.Id);
        }

        void ICommandHandler<GetUserLiesByUriCommand>.Handle(GetUserLiesByUriCommand command)
        {
            var info = _localTemplateDataProxy.GetInfoByUri(command.Uri);

            if (info != null)
            {
                // The user lies are looked up by the found info's own InfoUri rather than by the
                // URI given in the command.
                command.ReturnData = _localTemplateDataProxy.GetUserLiesByInfoUri(info.InfoUri);
            }
        }



        void ICommandHandler<GetInfosCommand>.Handle(GetInfosCommand command)
        {
            command.ReturnData = _localTemplateDataProxy.GetInfos();
        }


        /// <summary>
        /// The result is a list of nodes: the ancestors of the info, then an optional ExcelTable or
        /// Context node, and last the info itself. A missing info leaves ReturnPathData unset.
        /// </summary>
        void ICommandHandler<GetPathDataForInfoCommand>.Handle(GetPathDataForInfoCommand command)
        {
            var info = _localTemplateDataProxy.GetInfo(command.InfoId);

            if (info == null)
            {
                return;
            }

            var infos = _localTemplateDataProxy.GetInfos();


            // Ancestors are resolved by following ParentId within the loaded infos, and Reverse
            // flips the order in which GetParents returns them before they are mapped.
            var parents = CollectionUtils
                .GetParents(info, m => infos.Find(m2 => m2.Id == m.ParentId));

            parents.Reverse();

            // Cell content is loaded lazily through CellContentFunc only when a consumer calls it.
            // Context nodes always yield null.
            var resultList = parents.Mapping(itemInfo => new TemplatePathNodeModel
            {
                FbfxId = itemInfo.FbfxId,
                Name = itemInfo.Name,
                InfoType = itemInfo.InfoType,
                MbUri = itemInfo.InfoUri,
                CellContentFunc =
                    () =>
                    {
                        if (itemInfo.InfoType == InfoType.Context)
                        {
                            return null;
                        }

                        return _localTemplateDataProxy.GetInfoCellContent(itemInfo.Id);
                    }
            });

            var isSetInfo = false;


            // For a Question, a Context node is added only when its parent is an ExcelTable.
            // Otherwise, when the question has an XiangInfoUri that resolves to an info, a node is
            // added that carries the question's name but that info's URI and cell content. Any
            // other info type always gets a Context node.
            if (info.InfoType == InfoType.Question)
            {
                var parentInfo = infos.Find(m => m.Id == info.ParentId);

                if (parentInfo != null && parentInfo.InfoType == InfoType.ExcelTable)
                {
                    isSetInfo = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(info.XiangInfoUri))
                    {
                        // The linked info is looked up through the command sender. When nothing is
                        // found, no extra node is added and no Context node either.
                        var xiangInfo = _commandSender.SendAndGetResult(new GetInfoByUriCommand
                        {
                            InfoUri = info.XiangInfoUri
                        }, m => m.ReturnInfo);

                        if (xiangInfo != null)
                        resultList.Add(new TemplatePathNodeModel
                        {
                            Name = info.Name,
                            FbfxId = info.FbfxId,
                            InfoType = InfoType.ExcelTable,
                            MbUri = xiangInfo.InfoUri,
                            CellContentFunc = () =>
                            {
                                return _commandSender.SendAndGetResult(new GetInfoCellContentCommand
                                {
                                    Id = xiangInfo.Id
                                }, m => m.ReturnCellContent);
                            }
                        });
                    }
                }
            }
            else
            {
                isSetInfo = true;
            }


            if (isSetInfo)
            {
                // The Context node has no URI or FbfxId, and its content function returns null.
                resultList.Add(new TemplatePathNodeModel
                {
                    Name = info.Name,
                    FbfxId = null,
                    CellContentFunc = () => null,
                    InfoType = InfoType.Context,
                    MbUri = null,
                });
            }

            // The requested info is always the last node, which GetPathDataForLiCommand relies on
            // when it replaces that node's content and name.
            resultList.Add(new TemplatePathNodeModel
            {
                Name = info.Name,
                FbfxId = info.FbfxId,
                InfoType = info.InfoType,
                MbUri = info.InfoUri,
                CellContentFunc = () => _localTemplateDataProxy.GetInfoCellContent(info.Id)
            });

            command.ReturnPathData = resultList;
        }

        void ICommandHandler<GetPathDataForLiCommand>.Handle(GetPathDataForLiCommand command)
        {
            // The li is resolved first, then its owning info. If either is missing, ReturnPathData
            // is left unset.
            var li = _localTemplateDataProxy.GetLi(command.LiId);

            if (li == null)
            {
                return;
            }

            var info = _localTemplateDataProxy.GetInfo(li.InfoId);

            if (info == null)
            {
                return;
            }

            // The info's path is reused through the command sender, so the li path has the same
            // nodes as its info.
            var pathData = _commandSender.SendAndGetResult(new GetPathDataForInfoCommand
            {
                InfoId = info.Id
            }, m => m.ReturnPathData);

            if (!pathData.HasLength())
            {
                return;
            }


            var lastNode = pathData.LastOrDefault();

            // The last node, which is the info itself, is turned into the li's node by swapping
            // its content function and name. This changes the node objects returned by the info
            // command before they are copied.
            lastNode.CellContentFunc = () => _localTemplateDataProxy.GetLiCellContent(li.Id);

            lastNode.Name = li.Name;

            // Each node is copied into a new TemplatePathNodeModel, so the returned list is
            // separate from the one the info command produced.
            command.ReturnPathData = pathData.Mapping(m => new TemplatePathNodeModel
            {
                CellContentFunc = m.CellContentFunc,
                FbfxId = m.FbfxId,
                InfoType = m.InfoType,
                MbUri = m.MbUri,
                Name = m.Name
            });
        }

        void ICommandHandler<GetPathDataForLi2Command>.Handle(GetPathDataForLi2Command command)
        {
            // The li is matched by exact Path among the lies of the given info. If none matches,
            // ReturnPathData is left unset.
            var lies = _localTemplateDataProxy.GetLies(command.InfoId);

            var li = lies.Find(m => m.Path == command.LiPath);

            if (li != null)
            {
                command.ReturnPathData = _commandSender.SendAndGetResult(new GetPathDataForLiCommand
                {
                    LiId = li.Id
                }, m => m.ReturnPathData);
            }
        }
    }
}
