/*
 * Keeps the open project's cached infos, sub-infos, cell contents and tag values in step with the
 * project database, and wraps tree nodes as item models for the collection commands. Most proxy
 * writers look up the cached model, send a command carrying _projectDbPath through _commandSender,
 * then change the cache. Readers call a lazy loader first so the cache they read is filled.
 * JianItemModel and XiangItemModel read capacity and average pass rate from cell content only when
 * a func is first called, and keep the result for that instance. XiangItemModel averages the pass
 * rates of the Jian infos under its node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Utils;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.SubInfos;
using WELMEREL.Contract.Commands.Projects.TagValues;
using WELMEREL.Contract.Entities.Projects;

namespace FENSATRA.App.v2.Forms
{
    public partial class ProjectForm : Form, ICommandHandler
        <OpenProjectCommand>,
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
        private partial class ProjectDataProxy
        {
            /// <summary>
            /// An id with no cached Info returns before any command, so the database and cache are
            /// left unchanged.
            /// </summary>
            public void UpdateInfoSort(string id, int sortNo)
            {
                var model = GetInfo(id);
                if (model == null) return;
                _commandSender.Send(new UpdateInfoSortNoCommand { DbPath = _projectDbPath, Id = id, SortNo = sortNo });
                model.SortNo = sortNo;
            }

            public void UpdateInfosSort(Dictionary<string, int> idAndSortNos)
            {
                // The lifted comparison gives null for a null dictionary, and null != true is
                // true, so null and empty input both return without sending.
                if (idAndSortNos?.Count > 0 != true) return;
                // One batch command carries every pair. Each cached Info is then given its new
                // sort number; the loop variable holds an id and its sort number.
                _commandSender.Send(new UpdateInfosSortNoCommand { DbPath = _projectDbPath, IdAndSorts = idAndSortNos });
                foreach (KeyValuePair<string, int> idAndParent in idAndSortNos)
                {
                    var model = GetInfo(idAndParent.Key);
                    model.SortNo = idAndParent.Value;
                }
            }

            /// <summary>
            /// Sends two separate commands, sort number first and then parent, before both values
            /// are copied onto the cached Info.
            /// </summary>
            public void UpdateInfoParent(string id, string newParentId, int sortNo)
            {
                var model = GetInfo(id);
                if (model == null) return;
                _commandSender.Send(new UpdateInfoSortNoCommand { DbPath = _projectDbPath, Id = id, SortNo = sortNo });
                _commandSender.Send(new UpdateInfoParentCommand {DbPath = _projectDbPath, Id = id, ParentId = newParentId});
                model.SortNo = sortNo;
                model.ParentId = newParentId;
            }

            public void UpdateInfoName(string id, string name)
            {
                // The name is cleaned before anything else, so the database and the cached Info
                // get the same cleaned text.
                name = CommonUtils.NodeNameClear(name);

                var model = GetInfo(id);
                if (model == null) return;
                _commandSender.Send(new UpdateNameCommand {DbPath = _projectDbPath, Id = id, Name = name});
                model.Name = name;
            }

            /// <summary>
            /// Works as a read-through cache keyed by info id. The first call fetches the bytes
            /// through SendAndGetResult, reading ReturnContent. Whatever comes back is stored, so
            /// later calls return it without another command.
            /// </summary>
            public byte[] GetInfoCellContent(string infoId)
            {
                if (!_infoCellContents.ContainsKey(infoId))
                {
                    var infoCellContent = _commandSender.SendAndGetResult<byte[], GetInfoCellContentCommand>(
                        new GetInfoCellContentCommand { DbPath = _projectDbPath, Id = infoId },
                        cmd => cmd.ReturnContent);
                    _infoCellContents.Add(infoId, infoCellContent);
                }

                return _infoCellContents[infoId];
            }

            public void SaveInfoCellContent(string infoId, byte[] bytes)
            {
                // A cached id is written straight away, without checking that the Info still
                // exists.
                if (_infoCellContents.ContainsKey(infoId))
                {
                    _commandSender.Send(new UpdateInfoCellContentCommand
                    { DbPath = _projectDbPath, Id = infoId, CellContent = bytes });
                    _infoCellContents[infoId] = bytes;
                }
                else
                {
                    // An uncached id must belong to a known Info; otherwise nothing is sent or
                    // cached.
                    var model = GetInfo(infoId);
                    if (model == null) return;
                    _commandSender.Send(new UpdateInfoCellContentCommand
                    { DbPath = _projectDbPath, Id = infoId, CellContent = bytes });
                    _infoCellContents.Add(infoId, bytes);
                }
            }

            /// <summary>
            /// Order matters. The delete is sent first. Relations are then loaded if needed, so the
            /// filter sees them. Relations touching the id on either side are dropped, and the Info
            /// leaves all three caches.
            /// </summary>
            public void DeleteInfo(string infoId)
            {
                var model = GetInfo(infoId);
                if (model == null) return;
                _commandSender.Send(new DeleteInfoCommand { DbPath = _projectDbPath, Id = infoId });
                LoadInfoRelationIfNot();
                // Matches on both InfoId and RelationInfoId, so a relation is removed whether the
                // deleted info is its source or its target.
                var relations = _infoRelations.FindAll(m => m.InfoId == infoId || m.RelationInfoId == infoId);
                if (relations?.Count > 0)
                {
                    foreach (InfoRelation relation in relations)
                    {
                        _infoRelations.Remove(relation);
                    }
                }
                _infos.Remove(model);
                _infosById.Remove(infoId);
                _infoCellContents.Remove(infoId);
            }

            /// <summary>
            /// Creates a new Info with a fresh Guid id and Deleted false. The model and its cell
            /// content go in one AddInfoCommand, then into _infos, _infosById and the content
            /// cache.
            /// </summary>
            public Info AddInfo(string parentId, string name, InfoType infoType, string fbfxId, int sortNo, byte[] cellContent,
                string mbUri)
            {
                name = CommonUtils.NodeNameClear(name);

                Info model = new Info
                {
                    Id = Guid.NewGuid().ToString(),
                    ParentId = parentId,
                    InfoType = infoType,
                    Name = name,
                    SortNo = sortNo,
                    FbfxId = fbfxId,
                    MbUri = mbUri,
                    Deleted = false
                };
                // The content model only pairs the new id with the bytes; its fields are used for
                // the command and the cache entry.
                InfoCellContent contentModel = new InfoCellContent
                {
                    Id = model.Id,
                    CellContent = cellContent
                };
                _commandSender.Send(new AddInfoCommand
                {
                    DbPath = _projectDbPath, Id = model.Id, ParentId = model.ParentId, Name = model.Name,
                    SortNo = model.SortNo, FbfxId = model.FbfxId, InfoType = model.InfoType, MbUri = model.MbUri,
                    CellContent = contentModel.CellContent
                });
                _infos.Add(model);
                _infosById.Add(model.Id, model);
                _infoCellContents.Add(contentModel.Id, contentModel.CellContent);
                return model;
            }

            /// <summary>
            /// Returns the cached list itself, not a copy, so a caller that changes it changes the
            /// cache.
            /// </summary>
            public List<SubInfo> GetSubInfos()
            {
                LoadSubInfoIfNeed();
                return _subInfos;
            }

            /// <summary>
            /// FindAll builds a new list, which is empty when no sub-info belongs to the info.
            /// </summary>
            public List<SubInfo> GetSubInfos(string infoId)
            {
                LoadSubInfoIfNeed();
                return _subInfos.FindAll(m => m.InfoId == infoId);
            }

            /// <summary>
            /// Linear search over the loaded sub-infos; returns null when the id is absent.
            /// </summary>
            public SubInfo GetSubInfo(string subInfoId)
            {
                LoadSubInfoIfNeed();
                return _subInfos.Find(m => m.Id == subInfoId);
            }

            /// <summary>
            /// The sub-info is removed from the list, but any cached cell content under its id is
            /// left in place.
            /// </summary>
            public void DeleteSubInfo(string subInfoId)
            {
                var model = GetSubInfo(subInfoId);
                if (model == null) return;
                _commandSender.Send(new DeleteSubInfoCommand { DbPath = _projectDbPath, Id = subInfoId });
                _subInfos.Remove(model);
            }

            public void UpdateSubInfoDeleteStatus(string id, bool deleteStatus)
            {
                var subInfoModel = GetSubInfo(id);
                if (subInfoModel == null) return;
                // Marking deleted stamps the local DateTime.Now, and undeleting clears it to null.
                // The same value goes to the database and onto the cached model.
                var deleteDateTime = deleteStatus == false ? (DateTime?)null : DateTime.Now;
                _commandSender.Send(new UpdateSubInfoDeleteStatusCommand
                { DbPath = _projectDbPath, DeleteStatus = deleteStatus, Id = id, DeleteDateTime = deleteDateTime });
                subInfoModel.Deleted = deleteStatus;
                subInfoModel.DeleteDateTime = deleteDateTime;
            }

            /// <summary>
            /// An attachment is a File sub-info that stores a path and name but no cell content,
            /// hence the null.
            /// </summary>
            public void AddAttachment(string infoId, string fileName, string filePath, int sortNo)
            {
                AddSubInfo(new SubInfo
                {
                    Id = Guid.NewGuid().ToString(),
                    FilePath = filePath,
                    InfoId = infoId,
                    Name = fileName,
                    SortNo = sortNo,
                    SubInfoType = SubInfoType.File,
                }, null);
            }

            /// <summary>
            /// Finds the first Bao sub-info of the info, including one marked deleted. If one
            /// exists, its content is overwritten and it is undeleted. Otherwise a new one is added
            /// with SortNo 0.
            /// </summary>
            public void AddOrUpdateBYD(string infoId, byte[] cellContent)
            {
                var model = GetSubInfos(infoId)?.Find(m => m.SubInfoType == SubInfoType.Bao);
                if (model != null)
                {
                    SaveSubInfoCellContent(model.Id, cellContent);
                    if (model.Deleted == true)
                    {
                        UpdateSubInfoDeleteStatus(model.Id, false);
                    }
                    return;
                }
                AddSubInfo(new SubInfo
                {
                    Id = Guid.NewGuid().ToString(),
                    InfoId = infoId,
                    Name = "报验单",
                    SortNo = 0,
                    SubInfoType = SubInfoType.Bao,
                }, cellContent);
            }

            /// <summary>
            /// Same flow for the Yuan sub-info. It uses SortNo 1, so it sorts after the Bao one,
            /// which has 0.
            /// </summary>
            public void AddOrUpdateOriginalRecord(string infoId, byte[] cellContent)
            {
                var model = GetSubInfos(infoId)?.Find(m => m.SubInfoType == SubInfoType.Yuan);
                if (model != null)
                {
                    SaveSubInfoCellContent(model.Id, cellContent);
                    if (model.Deleted == true)
                    {
                        UpdateSubInfoDeleteStatus(model.Id, false);
                    }
                    return;
                }
                AddSubInfo(new SubInfo
                {
                    Id = Guid.NewGuid().ToString(),
                    InfoId = infoId,
                    Name = "原始记录",
                    SortNo = 1,
                    SubInfoType = SubInfoType.Yuan,
                }, cellContent);
            }

            /// <summary>
            /// Same read-through caching as GetInfoCellContent, keyed by sub-info id.
            /// </summary>
            public byte[] GetSubInfoCellContent(string subInfoId)
            {
                if (!_subInfoCellContents.ContainsKey(subInfoId))
                {
                    var subInfoCellContent = _commandSender.SendAndGetResult<byte[], GetSubInfoCellContentCommand>(
                        new GetSubInfoCellContentCommand { DbPath = _projectDbPath, Id = subInfoId },
                        cmd => cmd.ReturnContent);
                    _subInfoCellContents.Add(subInfoId, subInfoCellContent);
                }
                return _subInfoCellContents[subInfoId];
            }

            public void SaveSubInfoCellContent(string subInfoId, byte[] bytes)
            {
                // A cached id is written without checking that the sub-info exists. An uncached id
                // must resolve through GetSubInfo first.
                if (_subInfoCellContents.ContainsKey(subInfoId))
                {
                    _commandSender.Send(new UpdateSubInfoCellContentCommand
                    { DbPath = _projectDbPath, Id = subInfoId, CellContent = bytes });
                    _subInfoCellContents[subInfoId] = bytes;
                }
                else
                {
                    var model = GetSubInfo(subInfoId);
                    if (model == null) return;
                    _commandSender.Send(new UpdateSubInfoCellContentCommand 
                        { DbPath = _projectDbPath, Id = subInfoId, CellContent = bytes });
                    _subInfoCellContents.Add(subInfoId, bytes);
                }
            }

            /// <summary>
            /// Returns null when the tag has no stored value.
            /// </summary>
            public string GetTagValue(string tagId)
            {
                LoadTagValuesIfNot();
                if (_tagValues.ContainsKey(tagId))
                    return _tagValues[tagId];
                return null;
            }

            /// <summary>
            /// Unlike the info writers, the cache is updated before the command is sent. A new tag
            /// id is added, and an existing one is overwritten.
            /// </summary>
            public void SaveTagValue(string tagId, string value)
            {
                LoadTagValuesIfNot();
                if (_tagValues.ContainsKey(tagId))
                {
                    _tagValues[tagId] = value;
                }
                else
                {
                    _tagValues.Add(tagId, value);
                }
                _commandSender.Send(new SetTagValueCommand
                { DbPath = _projectDbPath, TagId = tagId, Content = value });
            }

            /// <summary>
            /// Merges every pair into the cache, then sends the whole dictionary in one
            /// SetTagValuesCommand rather than one command per tag.
            /// </summary>
            public void SaveTagValues(Dictionary<string, string> values)
            {
                LoadTagValuesIfNot();
                foreach (KeyValuePair<string, string> pair in values)
                {
                    string key = pair.Key;
                    string value = pair.Value;
                    if (_tagValues.ContainsKey(key))
                    {
                        _tagValues[key] = value;
                    }
                    else
                    {
                        _tagValues.Add(key, value);
                    }
                }
                _commandSender.Send(new SetTagValuesCommand
                { DbPath = _projectDbPath, TagIdAndValues = values });
            }
        }


        // Presents one Jian Info to XiangCollectionCommand. Name and fbfx name are read live,
        // while capacity and pass rate come from the info's cell content on first use.
        private class JianItemModel:XiangCollectionCommand.JianItemModel
        {
            private FbfxDataProxy _fbfxDataProxy;
            private ProjectDataProxy _projectDataProxy;
            private Info _info;

            /// <summary>
            /// Stays null when no format matches or the cell has no content.
            /// </summary>
            private string _capacity;
            private double? _passRate;
            /// <summary>
            /// Shared by the capacity and pass-rate funcs, so the first of either to run loads both
            /// values.
            /// </summary>
            private bool _cellDataLoaded;

            /// <summary>
            /// Tries three cell variables in order and returns the first value whose trimmed text
            /// parses as a double once trailing '%' signs are removed. For example, "95.5%" gives
            /// 95.5. A null or non-numeric string fails TryParse and moves on to the next name.
            /// </summary>
            private double? GetAveragePassRateOnCell(AxCell cell)
            {
                string avgPassRateStr1 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell,"平均合格率[]"))?.TrimEnd("%".ToCharArray());
                if (double.TryParse(avgPassRateStr1, out var avgPassRate))
                {
                    return avgPassRate;
                }

                string avgPassRateStr2 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell,"平均合格率[位置标记]"))?.TrimEnd("%".ToCharArray());
                if (double.TryParse(avgPassRateStr2, out var avgPassRate2))
                {
                    return avgPassRate2;
                }

                string avgPassRateStr3 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell,"平均合格率位置[0]"))?.TrimEnd("%".ToCharArray());
                if (double.TryParse(avgPassRateStr3, out var avgPassRate3))
                {
                    return avgPassRate3;
                }
                
                return null;
            }

            private void LoadCellDataIfNot()
            {
                // The flag is set before reading, so null content or a failed parse is not retried
                // on later calls.
                if (_cellDataLoaded) return;
                _cellDataLoaded = true;
                byte[] cellContent = _projectDataProxy.GetInfoCellContent(_info.Id);
                if (cellContent == null) return;
                // The cell is built from the bytes and disposed by the using block once both
                // values are read.
                using (AxCell cell = CellUtils.CreateCell(cellContent))
                {
                    // V4 is tested before V3. Each reads capacity from its model's
                    // CapacityPosition and leaves _capacity null when the model or position is
                    // missing.
                    if (JianV4Model.IsV4(cell))
                    {
                        JianV4Model model = JianV4Model.GetJianV4Model(cell);
                        if (model?.CapacityPosition != null)
                        {
                            _capacity = CellUtils.GetCellString(cell, model.CapacityPosition);
                        }
                    }
                    else if (JianV3Model.IsV3(cell))
                    {
                        JianV3Model model = JianV3Model.GetJianV3Model(cell);
                        if (model?.CapacityPosition != null)
                        {
                            _capacity = CellUtils.GetCellString(cell,model.CapacityPosition);
                        }
                    }
                    else
                    {
                        // Cells that are neither V4 nor V3 fall back to reading capacity by cell
                        // variable.
                        _capacity =  CellUtils.GetCellStringByCellVar(cell, "检验批容量[]");
                    }
                    // Pass rate is read from the same cell whatever its version.
                    _passRate = GetAveragePassRateOnCell(cell);
                }
            }

            public JianItemModel(Info info,FbfxDataProxy fbfxDataProxy, ProjectDataProxy projectDataProxy)
            {
                _info = info;
                _fbfxDataProxy = fbfxDataProxy;
                _projectDataProxy = projectDataProxy;
            }

           
            public override string Name => _info.Name;

            /// <summary>
            /// Resolved each time the func runs; gives null when the fbfx id has no entry.
            /// </summary>
            public override XFunc<string> GetFbfxNameFunc => () => _fbfxDataProxy.Get(_info.FbfxId)?.Name;

            /// <summary>
            /// A fixed result string, not derived from the cell.
            /// </summary>
            public override string CheckResult => "合格";

            /// <summary>
            /// Both funcs share one load, so calling capacity and then pass rate opens the cell
            /// only once.
            /// </summary>
            public override XFunc<string> GetCapacityFunc => () =>
            {
                    LoadCellDataIfNot();

                    return _capacity;
                }
                ;

            public override XFunc<double?> GetPassRateFunc => () =>
            {
                    LoadCellDataIfNot();

                    return _passRate;
                }
                ;
        }
        // Presents a Xiang tree node to BuZiCollectionCommand. Its Jian count and pass rate come
        // from the node's children, and its parent node supplies the ZiFbfx name.
        private class XiangItemModel : BuZiCollectionCommand.XiangItemModel
        {
            private FbfxDataProxy _fbfxDataProxy;
            private ProjectDataProxy _projectDataProxy;
            private Info _info;
            private TreeNode _node;

            private double? _passRate;
            private bool _cellDataLoaded;

            /// <summary>
            /// Runs once per instance. It collects the Jian infos among the nodes that GetChilds
            /// returns and averages the pass rates of those that have one.
            /// </summary>
            private void LoadCellDataIfNot()
            {
                if (_cellDataLoaded) return;
                _cellDataLoaded = true;
                // Nodes are expanded through their Nodes collections. Each Tag is cast to Info,
                // and only InfoType.Jian is kept.
                List<Info> jianInfos = _node.GetChilds(m=>m.Nodes.Mapping(m2=>(TreeNode)m2))
                    .Mapping(m=>(Info)m.Tag).FindAll(m => m.InfoType == InfoType.Jian);

                double sumPassRate = 0;
                int passRateAmount = 0;
                foreach (Info jianInfo in jianInfos)
                {
                    double? avgPassRate = GetAveragePassRateOnCell(jianInfo);
                    if (avgPassRate.HasValue)
                    {
                        sumPassRate += avgPassRate.Value;
                        passRateAmount += 1;
                    }

                }

                // Children without a readable rate are left out of the count. For example, 90, 95
                // and one unreadable child give 92.5. Rates of 90, 95 and 96 give 93.666…, rounded
                // to 93.67. With no readable rate, _passRate stays null rather than 0.
                if (passRateAmount > 0)
                {
                    _passRate = Math.Round(sumPassRate / passRateAmount, 2);
                }
            }

            /// <summary>
            /// Content comes through the proxy's cache. A cell is created and disposed for each
            /// child, and null content gives null.
            /// </summary>
            private double? GetAveragePassRateOnCell(Info info)
            {
                byte[] cellContent = _projectDataProxy.GetInfoCellContent(info.Id);
                if (cellContent != null)
                {
                    using (AxCell cell = CellUtils.CreateCell(cellContent))
                    {
                        return GetAveragePassRateOnCell(cell);
                    }
                }

                return null;
            }

            /// <summary>
            /// Same lookup order and '%' stripping as the JianItemModel version, so both levels
            /// read rates the same way.
            /// </summary>
            private double? GetAveragePassRateOnCell(AxCell cell)
            {
                string avgPassRateStr1 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell, "平均合格率[]"))?.TrimEnd("%".ToCharArray());
                if (double.TryParse(avgPassRateStr1, out var avgPassRate))
                {
                    return avgPassRate;
                }

                string avgPassRateStr2 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell, "平均合格率[位置标记]"))?.TrimEnd("%".ToCharArray());
                if (double.TryParse(avgPassRateStr2, out var avgPassRate2))
                {
                    return avgPassRate2;
                }

                string avgPassRateStr3 = StringUtils.Trim(CellUtils.GetCellStringByCellVar(cell, "平均合格率位置[0]"))?.TrimEnd("%".ToCharArray());
                if (double.TryParse(avgPassRateStr3, out var avgPassRate3))
                {
                    return avgPassRate3;
                }

                return null;
            }

            /// <summary>
            /// The node's Tag must be an Info, or the cast throws here.
            /// </summary>
            public XiangItemModel(TreeNode node, FbfxDataProxy fbfxDataProxy, ProjectDataProxy projectDataProxy)
            {
                _node = node;
                _info = (Info)node.Tag;
                _fbfxDataProxy = fbfxDataProxy;
                _projectDataProxy = projectDataProxy;
            }

            /// <summary>
            /// Uses the parent node's Info fbfx id; returns null when the node has no parent.
            /// </summary>
            public override XFunc<string> GetZiFbfxNameFunc => () =>
            {
                if (_node.Parent != null)
                {
                    Info dfInfo = (Info)_node.Parent.Tag;
                    return _fbfxDataProxy.Get(dfInfo.FbfxId)?.Name;
                }

                return null;
            };
            public override XFunc<string> GetFbfxNameFunc => () =>
            {
                return _fbfxDataProxy.Get(_info.FbfxId)?.Name;
            };

            /// <summary>
            /// Recomputed from the tree on every call rather than cached, so it follows later
            /// changes to the nodes.
            /// </summary>
            public override XFunc<int> GetJianAmountFunc => () =>
            {
                List<Info> jianInfos = _node.GetChilds(m => m.Nodes.Mapping(m2 => (TreeNode)m2))
                    .Mapping(m=>(Info)m.Tag).FindAll(m => m.InfoType == InfoType.Jian);
                return jianInfos.Count;
            };

            /// <summary>
            /// Cached after the first call through LoadCellDataIfNot; later changes to child
            /// content are not seen by this instance.
            /// </summary>
            public override XFunc<double?> GetPassRateFunc => () =>
            {
                    LoadCellDataIfNot();

                    return _passRate;
                }
                ;

            /// <summary>
            /// A fixed result string, as in JianItemModel.
            /// </summary>
            public override string CheckResult => "合格";
        }


        private partial class ZiItemModel : BuZiCollectionCommand.ZiItemModel
        {
            /// <summary>
            /// Holds the same dependencies as XiangItemModel: both proxies, the wrapped node and
            /// its Info.
            /// </summary>
            private FbfxDataProxy _fbfxDataProxy;
            private ProjectDataProxy _projectDataProxy;
            private Info _info;
            private TreeNode _node;

            /// <summary>
            /// A pass-rate value and load flag, the same pair XiangItemModel uses for its load-once
            /// pattern.
            /// </summary>
            private double? _passRate;
            private bool _cellDataLoaded;
        }
    }
}
