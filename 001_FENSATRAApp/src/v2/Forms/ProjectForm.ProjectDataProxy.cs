/*
 * Supplies ProjectForm with nested helpers and a few form methods. These cover project entries for
 * a combo box, search and replace over tree node titles and AxCell sheets, and proxies that send
 * commands through ICommandSender. ProjectDataProxy caches one project database's infos,
 * relations, sub infos and tag values. SetDb clears every cache and then sets the path. Each cache
 * is loaded lazily on first use and dropped again by Clear, or for relations by AddRelation. The
 * form methods read the first line of tag values and reset the trees so the reload link shows.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.DataProxy.FbfxData;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.ProjectManager;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.Relations;
using WELMEREL.Contract.Commands.Projects.SubInfos;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.Projects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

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
        #region 合同段相关
        // Combo box entry that holds a project file's full path but displays only its file name,
        // so two projects with the same name in different folders look alike in the list.
        private class ComboBoxItem
        {
            public string FilePath { get; set; }

            public override string ToString()
            {
                return Path.GetFileName(FilePath);
            }

            /// <summary>
            /// Adds the path only if no existing ComboBoxItem has the same path, compared
            /// case-insensitively. So "C:\P\a.db" and "c:\p\A.DB" count as one entry. Items of
            /// other types in the list are ignored by the check.
            /// </summary>
            public static void AppendProject(string filePath, ComboBox combobox)
            {
                bool hadValue = false;
                foreach (var item in combobox.Items)
                {
                    if (item is ComboBoxItem)
                    {
                        ComboBoxItem sp = (ComboBoxItem)item;
                        if (sp.FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase))
                        {
                            hadValue = true;
                            break;
                        }
                    }
                }

                if (!hadValue)
                {
                    combobox.Items.Add(new ComboBoxItem() { FilePath = filePath });
                }
            }

            /// <summary>
            /// The index counter advances for every item, including ComboBoxCreateItem or
            /// ComboboxGcYunItem entries. This keeps idx equal to the item's real position in the
            /// combo box.
            /// </summary>
            public static void SetSelected(string selectedFilePath, ComboBox combobox)
            {
                int idx = -1;
                int i = 0;
                foreach (var item in combobox.Items)
                {
                    if (item is ComboBoxItem)
                    {
                        ComboBoxItem sp = (ComboBoxItem)item;
                        if (sp.FilePath.Equals(selectedFilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            idx = i;
                            break;
                        }
                    }
                    i++;
                }

                // Leaves the selection alone when the path is already selected or is not in the
                // list (idx stays -1).
                if (combobox.SelectedIndex != idx && idx != -1)
                {
                    combobox.SelectedIndex = idx;
                }
            }
        }

        // Placeholder entry with no data; it shows the "<新建工程>..." text in the same combo box as
        // the project entries.
        private class ComboBoxCreateItem
        {
            public override string ToString()
            {
                return "<新建工程>...";
            }
        }

        // Placeholder entry with no data; it shows the "<云盘工程>..." text in the same combo box.
        private class ComboboxGcYunItem
        {
            public override string ToString()
            {
                return "<云盘工程>...";
            }
        }
        #endregion

        private class SearchReplaceUtils
        {
            /// <summary>
            /// Title matching is tried first and returns at once on a hit. The cell is loaded only
            /// when the title does not match and matchOnCell is set.
            /// </summary>
            public static bool Match(TreeNode node, string keywords, bool matchOnTitle, bool matchOnCell, AxCell cell, XFunc<byte[], string> getInfoCellContentByInfoIdFunc)
            {
                if (matchOnTitle)
                {
                    if (node.Text.Contains(keywords))
                    {
                        return true;
                    }
                }

                if (matchOnCell)
                {
                    // Precondition: the node's Tag must hold an Info, otherwise the cast throws.
                    Info info = (Info)node.Tag;
                    byte[] cellContent = getInfoCellContentByInfoIdFunc(info.Id);

                    // A null cell content is not searched, and the method falls through to false.
                    if (cellContent != null)
                    {
                        // The shared AxCell is overwritten with this info's content, so after the
                        // call it holds whichever info was searched last.
                        CellUtils.SetContent(cell, cellContent);
                        // Joining the current thread with a timeout blocks it for about 100 ms
                        // before Find is called.
                        Thread.CurrentThread.Join(100);
                        // Only the sign of Find's result is used: any positive value counts as a
                        // match.
                        return cell.Find(keywords, 1, 1, 1, 0) > 0;
                    }
                }

                return false;
            }

            /// <summary>
            /// The match test is either whole-title equality or substring, but the new title is
            /// always built with Replace. Example: title "Pier 3 Pier", keywords "Pier", toWords
            /// "Pile", exactMatch false gives "Pile 3 Pile". With exactMatch true the same title
            /// does not match at all.
            /// </summary>
            public static bool ReplaceTitle(TreeNode node, string keywords, bool exactMatch, string toWords, Action<string> updateTitleAction)
            {
                bool isMatch;
                if (exactMatch)
                {
                    isMatch = node.Text == keywords;
                }
                else
                {
                    isMatch = node.Text.Contains(keywords);
                }

                if (isMatch)
                {
                    string newTitle = node.Text.Replace(keywords, toWords);
                    // The caller's action receives the new title and decides how to store it; this
                    // method does not change node.Text itself.
                    updateTitleAction(newTitle);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Walks every sheet, then column by column and row by row within each sheet, editing
            /// cells in place on the AxCell. replaceCount counts changed cells, not occurrences:
            /// one cell holding "ab ab" with keywords "ab" adds 1.
            /// </summary>
            public static bool ReplaceCell(AxCell cell, string keywords, bool exactMatch, string toWords, Action<byte[]> updateCellAction)
            {
                int replaceCount = 0;
                int totalSheet = cell.GetTotalSheets();
                for (int sheetIdx = 0; sheetIdx < totalSheet; sheetIdx++)
                {
                    int cols = cell.GetCols(sheetIdx);
                    int rows = cell.GetRows(sheetIdx);

                    for (int col = 0; col < cols; col++)
                    {
                        for (int row = 0; row < rows; row++)
                        {
                            string cellText = cell.GetCellString(col, row, sheetIdx);
                            // Blank or whitespace-only cells are skipped, so a keyword made of
                            // spaces never matches them.
                            if (!StringUtils.IsNullOrWhiteSpace(cellText))
                            {
                                if (exactMatch)
                                {
                                    if (cellText == keywords)
                                    {
                                        cell.SetCellString(col, row, sheetIdx, toWords);
                                        replaceCount++;
                                    }
                                }
                                else
                                {
                                    if (cellText.IndexOf(keywords) > -1)
                                    {
                                        // In substring mode every occurrence in the cell is
                                        // replaced, not just the first.
                                        string newText = cellText.Replace(keywords, toWords);
                                        cell.SetCellString(col, row, sheetIdx, newText);
                                        replaceCount++;
                                    }
                                }
                            }
                        }
                    }
                }

                // The whole sheet content is serialized and passed back only when at least one
                // cell changed. With no hits the caller's action is not called and false is
                // returned.
                if (replaceCount > 0)
                {
                    updateCellAction(CellUtils.GetContent(cell));
                    return true;
                }

                return false;
            }
        }

        // Plain data holder; nothing in this document reads or writes its properties.
        private class CopyPartTask
        {
            public string SourceInfoId { get; set; }
            /// <summary>
            /// Keys are source relation info ids; values are nullable ints, matching the DateDiffer
            /// carried by relation commands.
            /// </summary>
            public Dictionary<string, int?> SourceRelationInfoIdAndDateDiffer { get; set; }
            public string[] PartNames { get; set; }
        }

        #region FbfxDataProxy
        private class FbfxDataProxy
        {
            private ICommandSender _commandSender { get; set; }
            private IEventPublisher _eventPublisher { get; set; }
            private ILogFactory _logFactory { get; set; }

            public FbfxDataProxy(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _logFactory = logFactory;
            }

            /// <summary>
            /// Sends GetFbfxCommand for the id and returns the command's ReturnData; nothing is
            /// cached here.
            /// </summary>
            public FbfxInfo Get(string id)
            {
                return _commandSender.SendAndGetResult<FbfxInfo, GetFbfxCommand>(new GetFbfxCommand() { Id = id }, m => m.ReturnData);
            }
        }
        #endregion

        #region ProjectDataProxy

        private partial class ProjectDataProxy
        {
            private ICommandSender _commandSender { get; set; }
            private IEventPublisher _eventPublisher { get; set; }
            private ILogFactory _logFactory { get; set; }

            /// <summary>
            /// Tag id to content. Null means not loaded yet; LoadTagValuesIfNot fills it and Clear
            /// resets it.
            /// </summary>
            private Dictionary<string, string> _tagValues;

            /// <summary>
            /// Starts as an empty list, but Clear sets it to null until GetInfos reloads it.
            /// </summary>
            private List<Info> _infos = new List<Info>();
            private Dictionary<string, Info> _infosById = new Dictionary<string, Info>(); //缓存主表
            private Dictionary<string, byte[]> _infoCellContents = new Dictionary<string, byte[]>(); //缓存表单

            /// <summary>
            /// Starts empty, set to null by Clear; LoadSubInfoIfNeed reloads it when it is null.
            /// </summary>
            private List<SubInfo> _subInfos = new List<SubInfo>();
            private object _subInfoLocker = new object();
            private Dictionary<string, byte[]> _subInfoCellContents = new Dictionary<string, byte[]>();//缓存表单

            /// <summary>
            /// Null means not loaded or invalidated; LoadInfoRelationIfNot fills it and AddRelation
            /// sets it back to null.
            /// </summary>
            private List<InfoRelation> _infoRelations = null;

            private string _projectDbPath;
            public ProjectDataProxy(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _logFactory = logFactory;
                // The lambda reads the _infos field at call time rather than capturing the current
                // list. ProjectUtils therefore sees each reload, and sees null after Clear.
                FENSATRA.App.v2.Utils.ProjectUtils.GetInfosFunc = () => _infos;
            }

            /// <summary>
            /// Requires an open database path and throws BizException otherwise. A null query
            /// result becomes an empty map. Dictionary.Add throws if two TagValues share a TagId.
            /// </summary>
            private void LoadTagValuesIfNot()
            {
                if (string.IsNullOrEmpty(_projectDbPath))
                {
                    throw new BizException("请先打开工程");
                }
                if (_tagValues == null)
                {
                    var infos = _commandSender.SendAndGetResult<List<TagValue>, QueryTagValuesCommand>(new QueryTagValuesCommand() { DbPath = _projectDbPath }, m => m.ReturnList) ?? new List<TagValue>();
                    _tagValues = new Dictionary<string, string>();
                    foreach (var i in infos)
                    {
                        _tagValues.Add(i.TagId, i.Content);
                    }
                }
            }

            /// <summary>
            /// Unlike the tag loader, this does not check _projectDbPath before querying. A null
            /// result is stored as an empty list, so the query is not repeated until the cache is
            /// invalidated.
            /// </summary>
            private void LoadInfoRelationIfNot()
            {
                if (_infoRelations == null)
                {
                    _infoRelations = _commandSender.SendAndGetResult<List<InfoRelation>, QueryInfoRelationsCommand>(new QueryInfoRelationsCommand() { DbPath = _projectDbPath }, m => m.ReturnRelations) ?? new List<InfoRelation>();
                }
            }

            /// <summary>
            /// Double-checked locking: the outer test skips the lock once loaded, and the inner
            /// test stops a second thread from querying again after waiting on the lock.
            /// </summary>
            private void LoadSubInfoIfNeed()
            {
                if (_subInfos == null)
                {
                    lock (_subInfoLocker)
                    {
                        if (_subInfos == null)
                        {
                            _subInfos = _commandSender.SendAndGetResult<List<SubInfo>, QuerySubInfosCommand>(new QuerySubInfosCommand() { DbPath = _projectDbPath }, m => m.ReturnSubInfos) ?? new List<SubInfo>();
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the ids grouped with infoId, ordered by SortNo through the OrderBy
            /// extension. Example with relations A→B (SortNo 1) and A→C (SortNo 2): asking for A
            /// gives [B, C]. Asking for B finds owner A and gives [A, C], with the owner first and
            /// B itself excluded. An id that is neither owner nor target gives null.
            /// </summary>
            private List<string> GetInfoRelationOrBeRelation(string infoId)
            {
                LoadInfoRelationIfNot();
                var relations = _infoRelations.FindAll(m => m.InfoId == infoId)?.OrderBy(m => m.SortNo, true);
                if (relations.Count > 0)
                {
                    return relations.Mapping(m => m.RelationInfoId);
                }
                else
                {
                    //找其被关联项
                    string beRelationInfoId = _infoRelations.Find(m => m.RelationInfoId == infoId)?.InfoId;
                    if (!string.IsNullOrEmpty(beRelationInfoId))
                    {
                        var relationItems = _infoRelations.FindAll(m => m.InfoId == beRelationInfoId && m.RelationInfoId != infoId)
                            ?.OrderBy(m => m.SortNo, true)
                            .Mapping(m => m.RelationInfoId);
                        relationItems.Insert(0, beRelationInfoId);
                        return relationItems;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            private List<string> GetInfoRelation(string infoId)
            {
                LoadInfoRelationIfNot();
                var relations = _infoRelations.FindAll(m => m.InfoId == infoId)?.OrderBy(m => m.SortNo, true);
                if (relations.Count > 0)
                {
                    return relations.Mapping(m => m.RelationInfoId);
                }
                return null;
            }

            /// <summary>
            /// Sends the add command first, then mirrors the sub info and its content into the
            /// local caches. If the command throws, the caches are left untouched. A repeated Id
            /// makes the content dictionary's Add throw after the command has been sent.
            /// </summary>
            private void AddSubInfo(SubInfo subInfo, byte[] cellContent)
            {
                _commandSender.Send(new AddSubInfoCommand()
                {
                    DbPath = _projectDbPath,
                    Id = subInfo.Id,
                    CellContent = cellContent,
                    FilePath = subInfo.FilePath,
                    InfoId = subInfo.InfoId,
                    Name = subInfo.Name,
                    SortNo = subInfo.SortNo,
                    SubInfoType = subInfo.SubInfoType
                });

                _subInfos.Add(subInfo);
                _subInfoCellContents.Add(subInfo.Id, cellContent);
            }

            #region 公有方法

            /// <summary>
            /// Clear also resets _projectDbPath, so the path must be assigned after it, as here.
            /// </summary>
            public void SetDb(string dbPath)
            {
                Clear();
                _projectDbPath = dbPath;
            }

            /// <summary>
            /// Every cache is dropped and the path is unset. Calls that need the path, such as
            /// GetInfos and LoadTagValuesIfNot, then throw BizException until SetDb is called
            /// again.
            /// </summary>
            public void Clear()
            {
                _infos = null;
                _infosById.Clear();
                _infoCellContents.Clear();
                _subInfos = null;
                _subInfoCellContents.Clear();
                _tagValues = null;
                _infoRelations = null;
                _projectDbPath = null;
            }

            /// <summary>
            /// True when any relation names infoId as its RelationInfoId, meaning another info
            /// relates to it.
            /// </summary>
            public bool CheckHadBeRelation(string infoId)
            {
                LoadInfoRelationIfNot();
                return _infoRelations.Find(m => m.RelationInfoId == infoId) != null;
            }

            /// <summary>
            /// Turns the grouped ids into Info objects from the cached list. Ids missing from the
            /// cache are dropped, and an empty list, never null, is returned when there is no
            /// group.
            /// </summary>
            public List<Info> GetRelationOrBeRelationInfos(string infoId)
            {
                var relationInfoIds = GetInfoRelationOrBeRelation(infoId);
                var relationInfos = new List<Info>();

                if (relationInfoIds?.Count > 0)
                {
                    foreach (var relationInfoId in relationInfoIds)
                    {
                        var relationInfo = GetInfo(relationInfoId);
                        if (relationInfo != null)
                        {
                            relationInfos.Add(relationInfo);
                        }
                    }
                }

                return relationInfos;
            }

            /// <summary>
            /// Same mapping as GetRelationOrBeRelationInfos, but only for relations where infoId is
            /// the owner; a target info yields an empty list.
            /// </summary>
            public List<Info> GetRelationInfos(string infoId)
            {
                var relationInfoIds = GetInfoRelation(infoId);
                var relationInfos = new List<Info>();

                if (relationInfoIds?.Count > 0)
                {
                    foreach (var relationInfoId in relationInfoIds)
                    {
                        var relationInfo = GetInfo(relationInfoId);
                        if (relationInfo != null)
                        {
                            relationInfos.Add(relationInfo);
                        }
                    }
                }

                return relationInfos;
            }

            /// <summary>
            /// Returns the raw relation records owned by infoId in their cached order, without
            /// SortNo sorting.
            /// </summary>
            public List<InfoRelation> GetRelations(string infoId)
            {
                LoadInfoRelationIfNot();

                return _infoRelations.FindAll(m => m.InfoId == infoId);
            }

            /// <summary>
            /// SortNo comes from list position, starting at 1. Example: [(X, 2), (Y, null)] sends X
            /// with SortNo 1 and DateDiffer 2, and Y with SortNo 2 and no DateDiffer.
            /// </summary>
            public void AddRelation(string infoId, List<XTuple<string, int?>> relationInfoAndDateDiffers)
            {
                AddRelationCommand cmd = new AddRelationCommand()
                {
                    DbPath = _projectDbPath,
                    InfoId = infoId,
                    Relations = new List<AddRelationCommand.RelationItem>()
                };
                int sortNo = 1;
                foreach (var item in relationInfoAndDateDiffers)
                {
                    cmd.Relations.Add(new AddRelationCommand.RelationItem()
                    {
                        InfoId = item.Item1,
                        DateDiffer = item.Item2,
                        SortNo = sortNo++
                    });
                }
                _commandSender.Send(cmd);

                // The relation cache is dropped instead of patched, so the next relation lookup
                // queries the database again and includes the new rows.
                _infoRelations = null; //让缓存失效
            }

            /// <summary>
            /// Loads once per open project and returns the cached list itself, so callers share and
            /// can change the same instance. A null query result is cached as an empty list.
            /// </summary>
            public List<Info> GetInfos()
            {
                if (string.IsNullOrEmpty(_projectDbPath))
                {
                    throw new BizException("请先设置工程文件路径");
                }
                if (_infos == null)
                {
                    _infos = _commandSender.SendAndGetResult<List<Info>, QueryInfosCommand>(new QueryInfosCommand() { DbPath = _projectDbPath }, m => m.ReturnList) ?? new List<Info>();
                }
                return _infos;
            }

            /// <summary>
            /// Searches only the cached list with a linear scan and does not trigger a load, so
            /// GetInfos must have run since the last SetDb or Clear.
            /// </summary>
            public Info GetInfo(string id)
            {
                return _infos.Find(m => m.Id == id);
            }

            /// <summary>
            /// Unknown ids are ignored silently. The name is cleaned before it is both sent and
            /// cached, so the cache matches what the database stores.
            /// </summary>
            public void UpdateInfo(string id, string name, string fbfxId, InfoType infoType)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    return;
                }

                name = FENSATRA.App.v2.Utils.CommonUtils.NodeNameClear(name);

                _commandSender.Send(new UpdateInfoPropertyCommand()
                {
                    DbPath = _projectDbPath,
                    Id = id,
                    FbfxId = fbfxId,
                    InfoType = infoType,
                    Name = name
                });

                info.Name = name;
                info.FbfxId = fbfxId;
                info.InfoType = infoType;
            }

            public void UpdateInfoDeleteStatus(string id, bool deleteStatus)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    return;
                }
                // Restoring (false) clears the delete time; deleting (true) stamps the local
                // current time. The same value goes to the command and the cache.
                DateTime? deleteDateTime = deleteStatus == false ? null : (DateTime?)DateTime.Now;
                _commandSender.Send(new UpdateInfoDeleteStatusCommand()
                {
                    DbPath = _projectDbPath,
                    Id = id,
                    DeleteStatus = deleteStatus,
                    DeleteDateTime = deleteDateTime
                });

                // The cached Info is changed only after Send returns, so a throwing command leaves
                // it as it was.
                info.Deleted = deleteStatus;
                info.DeleteDateTime = deleteDateTime;
            }

            #endregion
        }
        #endregion
        // Splits on both '\r' and '\n', so "A\r\nB" becomes ["A", "", "B"] and yields "A". A value
        // starting with a newline yields an empty string, and a null tag value yields null.
        private string GetProjectTagFirstLine(string tagId)
        {
            return _projectDataProxy.GetTagValue(tagId)?.Split(Environment.NewLine.ToCharArray())?.FirstOrDefault();
        }
        // Same first-line rule as GetProjectTagFirstLine, but the value comes from the user tag
        // through a command.
        private string GetUserTagFirstLine(string tagId)
        {
            // A null ReturnValue short-circuits through the null-conditional operators and yields
            // null.
            return _commandSender.SendAndGetResult<string, GetUserTagValueCommand>(new GetUserTagValueCommand() { TagId1 = tagId }, m => m.ReturnValue)?.Split(Environment.NewLine.ToCharArray())?.FirstOrDefault();
        }

        // Empties both trees and resets the info tree's current node. It then hides the info tree
        // and shows the reload link in its place.
        private void ClearTreesAndShowReload()
        {
           InfoTreeView.Nodes.Clear();
            InfoTreeView.SetCurrentNode(null, false);
            SubInfoTreeView.Nodes.Clear();
            InfoTreeView.Visible = false;
            ReLoadLinkLabel.Visible = true;
        }
        // Unlike GetProjectTagFirstLine, empty entries are removed, so this returns the first
        // non-empty line, or null if there is none.
        private string GetProjectTagFirstNonEmptyLine(string tagId)
        {
            // Example: "\r\n\r\nA\r\nB" yields "A", where GetProjectTagFirstLine would yield "".
            return _projectDataProxy.GetTagValue(tagId)?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)?.FirstOrDefault();
        }
    }
}
