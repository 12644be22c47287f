/*
 * Nested helpers that connect TemplateForm to the command bus and to local storage.
 * OnlineTemplateManager fetches the server's template list once, then copies each entry's sort
 * number onto the local set with the same Code. OfflineMbManager saves that kind of list as JSON
 * in a configured file and reads it back. SearchReplaceUtils tests a tree node against keywords,
 * first by its title and then by loading its cell content into a cell control.
 * LocalTemplateDataProxy keeps infos, lies and user lies in memory, fetches cell contents from the
 * server on first read, and sends every change to the server before updating its own copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxCELL50Lib;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using NY;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Progress;
using FENSATRA.App.v2.DataProxies;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.MainManager;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Cell;
using WELMEREL.Contract.Commands.Templates;
using WELMEREL.Contract.Commands.Templates.Queries;
using WELMEREL.Contract.Commands.Users;
using WELMEREL.Contract.Entities.Templates;
using WELMEREL.Contract.Entities.UserTables;
using WELMEREL.SecurityCode;
using Set = WELMEREL.Contract.Entities.Templates.Set;
using FormLocation = WELMEREL.AppContract.Commands.TemplateManager.ShowAddInRelationCommand.FormLocation;
using TemplateUserLies = WELMEREL.Contract.Entities.TemplateUserLies;
using UserLiCommands = WELMEREL.Contract.Commands.TemplateUserLies;

namespace FENSATRA.App.v2.Forms
{
    public partial class TemplateForm :
        Form,
        ICommandHandler<LoadTemplateCommand>,
        ICommandHandler<ShowSwitchFormCommand>,
        ICommandHandler<UpgradeCommand>,
        ICommandHandler<ShowTemplateManagerCommand>,
        ICommandHandler<ShowNodeByUriCommand>,
        ICommandHandler<ShowAddInRelationCommand>,
        ICommandHandler<ShowEditRelationCommand>,
        ICommandHandler<ShowCreateRelationCommand>,
        ICommandHandler<DeleteCommand>,
        ICommandHandler<FindInfoByUriCommand>,
        ICommandHandler<FindInfoByPathCommand>,
        ICommandHandler<GetLiesByUriCommand>,
        ICommandHandler<GetUserLiByIdCommand>,
        ICommandHandler<GetUserLiesByUriCommand>,
        ICommandHandler<GetInfosCommand>,
        ICommandHandler<GetPathDataForInfoCommand>,
        ICommandHandler<GetPathDataForLiCommand>,
        ICommandHandler<GetPathDataForLi2Command>,
        ICommandHandler<GetPathDataForUserLiCommand>,
        ICommandHandler<CheckNeedUpgradeCommand>,
        ICommandHandler<SearchCommand>,
        ICommandHandler<AppendUserLiCommand>,

        IEventHandler<LoadTemplateCompletedEvent>,
        IEventHandler<ClearTemplateTreeViewEvent>,
        IEventHandler<DesignStatusChangeEvent>,
        IEventHandler<CloseRelationFormEvent>,
        IEventHandler<ShowRelationFormEvent>,
        IEventHandler<RightTabChangeEvent>
    {

        /// <summary>
        /// Holds the most recently fetched online template list and the local time it was fetched,
        /// so callers can reuse the list without asking the server again.
        /// </summary>
        private class OnlineTemplateManager
        {
            private readonly ICommandSender _commandSender;

            public OnlineTemplateManager(ICommandSender commandSender)
            {
                _commandSender = commandSender;
            }


            /// <summary>
            /// Stays null until GetOnlineMbSimpleData runs, and SyncUpdateLocalMbSetSortNo treats
            /// null as "not fetched yet". An empty list counts as fetched, so it does not trigger
            /// another fetch.
            /// </summary>
            private List<OnlineTemplateInfo> _onlineTemplateInfos;
            private DateTime? _onlineTemplateLastUpdateDateTime;

            /// <summary>
            /// Fetches the online list only if it has never been fetched, then compares it with the
            /// local sets by Code. Example: local set "A" has SortNo 3 and online "A" has 5, so one
            /// UpdateSetSortNoCommand with 5 is sent. A local set with no online match gets null
            /// from Find and is skipped.
            /// </summary>
            public void SyncUpdateLocalMbSetSortNo()
            {
                if (_onlineTemplateInfos == null)
                {
                    GetOnlineMbSimpleData();
                }
                // An empty or missing online list, or no local sets, means nothing is sent.
                if (_onlineTemplateInfos != null && _onlineTemplateInfos.Count > 0)
                {
                    var sets = _commandSender.SendAndGetResult(new QuerySetsCommand(), m => m.ReturnList);
                    if (sets != null && sets.Count > 0)
                    {
                        foreach (var set in sets)
                        {
                            // Find returns the first online entry with this Code, so if codes
                            // repeat, later duplicates are ignored.
                            var sortNo = _onlineTemplateInfos.Find(m => m.Code == set.Code)?.SortNo;
                            if (sortNo.HasValue && set.SortNo != sortNo.Value)
                            {
                                _commandSender.Send(new UpdateSetSortNoCommand { Code = set.Code, SortNo = sortNo.Value });
                            }
                        }
                    }
                }
            }


            /// <summary>
            /// Always asks the server and replaces the cached list. It does not check the earlier
            /// fetch time first.
            /// </summary>
            public void GetOnlineMbSimpleData()
            {
                var mbInfoResult = _commandSender.SendAndGetResult(new GetTemplateInfosCommand(), m => m.ReturnInfos);
                _onlineTemplateInfos = mbInfoResult.Mapping(m => new OnlineTemplateInfo()
                {
                    Code = m.Code,
                    DownloadUrl = m.DownloadUrl,
                    ProfessionId = m.ProfessionId,
                    ProvinceId = m.ProvinceId,
                    Title = m.Title,
                    Version = m.Version,
                    SortNo = m.SortNo
                });

                // Local clock time, which GetDateTime exposes to callers.
                _onlineTemplateLastUpdateDateTime = DateTime.Now;
            }

            public List<OnlineTemplateInfo> TemplateInfos => _onlineTemplateInfos;

            /// <summary>
            /// Null until the first fetch has completed.
            /// </summary>
            public DateTime? GetDateTime => _onlineTemplateLastUpdateDateTime;

        }

        /// <summary>
        /// Stores the template list as JSON in the file whose path is read from Configs once, at
        /// construction.
        /// </summary>
        private class OfflineMbManager
        {
            private readonly string _dataFilePath;
            private readonly ILogFactory _logFactory;

            public OfflineMbManager(ILogFactory logFactory)
            {
                _dataFilePath = Configs.OfflineMbInfoFileName;
                _logFactory = logFactory;
            }

            /// <summary>
            /// Any exception from reading or deserializing is logged and turned into a null return,
            /// so callers must handle null.
            /// </summary>
            public List<OnlineTemplateInfo> GetData()
            {
                try
                {
                    string txt = null;
                    // A missing file is not an error. The text stays null and is deserialized as
                    // empty text.
                    if (File.Exists(_dataFilePath))
                    {
                        txt = File.ReadAllText(_dataFilePath);
                    }
                    return JsonConvert.DeserializeObject<List<OnlineTemplateInfo>>(txt ?? string.Empty);
                }
                catch (Exception ex)
                {
                    _logFactory.Create<OfflineMbManager>().Error(ex);
                    return null;
                }
            }

            /// <summary>
            /// Null data writes an empty file, which GetData later reads as empty text. The file is
            /// overwritten in UTF-8.
            /// </summary>
            public void SaveData(List<OnlineTemplateInfo> data)
            {
                var txt = data != null ? JsonConvert.SerializeObject(data) : string.Empty;
                // The parent directory is checked only when the file does not exist yet; an
                // existing file implies its directory already exists.
                if (!File.Exists(_dataFilePath))
                {
                    var dir = Path.GetDirectoryName(_dataFilePath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }
                File.WriteAllText(_dataFilePath, txt, Encoding.UTF8);
            }
        }

        private class SearchReplaceUtils
        {
            /// <summary>
            /// Returns true as soon as the title check succeeds, so the cell is loaded only when
            /// the title does not match or title matching is off. String.Contains is ordinal and
            /// case-sensitive.
            /// </summary>
            public static bool Match(TreeNode node, string keywords, bool matchOnTitle, bool matchOnCell, AxCell cell, NY.Common.Delegates.Func<byte[], string> getInfoCellContentByInfoIdFunc)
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
                    // Cell matching requires node.Tag to hold an Info; any other Tag makes the
                    // cast throw.
                    var info = (Info)node.Tag;
                    var content = getInfoCellContentByInfoIdFunc(info.Id);
                    if (content != null)
                    {
                        // Loads the content into the shared cell control, replacing whatever it
                        // showed. The calling thread then blocks for 100 ms before the search
                        // runs.
                        cell.SetContent(content);
                        System.Threading.Thread.CurrentThread.Join(100);
                        // A Find result greater than zero counts as a match.
                        return cell.Find(keywords, 1, 1, 1, 0) > 0;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// Data holder for a user node. Cell content is not stored here; it is produced on demand
        /// by GetCellContentFunc.
        /// </summary>
        public class UserInfo
        {
            public string Id { get; set; }

            public string ParentId { get; set; }

            public string Name { get; set; }

            public InfoType InfoType { get; set; }

            public int SortNo { get; set; }

            public NY.Common.Delegates.Func<byte[]> GetCellContentFunc { get; set; }
        }

        /// <summary>
        /// Like UserInfo but without a parent, type or hierarchy, and cell content is again
        /// supplied lazily through the delegate.
        /// </summary>
        public class UserMbLi
        {
            public string Id { get; set; }

            public string Name { get; set; }

            public int SortNo { get; set; }

            public NY.Common.Delegates.Func<byte[]> GetCellContentFunc { get; set; }
        }

        /// <summary>
        /// 为减小反复与服务器通信，对数据进行本地缓存
        /// 只需要保证，不出现本地数据已经被更新，但没有通知本地代理更新，而又试图通过本地代理从数据库中读取数据的情况，一般不会影响系统性能
        /// </summary>
        private class LocalTemplateDataProxy
        {
            /// <summary>
            /// Each content dictionary is keyed by entity id and gains an entry only when that id
            /// is first read, or when a user li is added. The Save methods depend on this: an id
            /// can be saved only after it has an entry.
            /// </summary>
            private List<Info> _infos = new List<Info>();
            private Dictionary<string, byte[]> _infoCellContents = new Dictionary<string, byte[]>();

            private List<Li> _lies = new List<Li>();
            private Dictionary<string, byte[]> _liCellContents = new Dictionary<string, byte[]>();

            private List<TemplateUserLies.Li> _userLies = new List<TemplateUserLies.Li>();
            private Dictionary<string, byte[]> _userLiCellContents = new Dictionary<string, byte[]>();

            private ICommandSender _commandSender { get; set; }
            private IEventPublisher _eventPublisher { get; set; }
            private ILogFactory _logFactory { get; set; }

            public LocalTemplateDataProxy(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
            {
                _commandSender = commandSender;
                _eventPublisher = eventPublisher;
                _logFactory = logFactory;
            }


            /// <summary>
            /// Resets only the in-memory state. Nothing is sent to the server.
            /// </summary>
            public void Clear()
            {
                _infos.Clear();
                _infoCellContents.Clear();
                _lies.Clear();
                _liCellContents.Clear();
                _userLies.Clear();
                _userLiCellContents.Clear();
            }

            /// <summary>
            /// Appends to the existing lists without replacing them, so loading twice without Clear
            /// produces duplicates. GetInfo and GetLi would then return the first match.
            /// </summary>
            public void FillInfos(List<Info> infos, List<Li> lies)
            {
                if (infos != null)
                {
                    _infos.AddRange(infos);
                }

                if (lies != null)
                {
                    _lies.AddRange(lies);
                }
            }

            /// <summary>
            /// Keeps the caller's list instance rather than copying it, and null becomes an empty
            /// list. Cached user li cell contents are left as they are.
            /// </summary>
            public void SetUserLies(List<TemplateUserLies.Li> lies)
            {
                _userLies = lies ?? new List<TemplateUserLies.Li>();
            }

            /// <summary>
            /// Returns the live internal list, so changes the caller makes to it change the cache.
            /// </summary>
            public List<Info> GetInfos()
            {
                return _infos;
            }

            /// <summary>
            /// Linear search that returns null when the id is not loaded.
            /// </summary>
            public Info GetInfo(string id)
            {
                return _infos.Find(m => m.Id == id);
            }

            public Info GetInfoByUri(string uri)
            {
                return _infos.Find(m => m.InfoUri == uri);
            }

            /// <summary>
            /// Throws if the info is not loaded. A new value equal to the current one sends
            /// nothing. The local FbfxId is changed only after the command has been sent.
            /// </summary>
            public void UpdateInfoFbfxId(string id, string newFbfxId)
            {
                var info = GetInfo(id);
                if (info == null)
                {
                    throw new InvalidOperationException();
                }
                if (info.FbfxId == newFbfxId)
                {
                    return;
                }

                _commandSender.Send(new UpdateInfoFbfxIdCommand()
                {
                    InfoId = info.Id,
                    FbfxId = newFbfxId
                });

                info.FbfxId = newFbfxId;
            }

            /// <summary>
            /// Read-through cache: the first call for an id queries the server, later calls return
            /// the stored bytes. Whatever the server returns is stored, including null, so a null
            /// result is not fetched again.
            /// </summary>
            public byte[] GetInfoCellContent(string infoId)
            {
                if (!_infoCellContents.ContainsKey(infoId))
                {
                    var content = _commandSender.SendAndGetResult(new GetInfoCellContentCommand()
                    {
                        Id = infoId
                    }, m => m.ReturnCellContent);
                    _infoCellContents.Add(infoId, content);
                }
                return _infoCellContents[infoId];
            }

            /// <summary>
            /// Only content that was read earlier through GetInfoCellContent can be saved,
            /// otherwise InvalidOperationException is thrown. The server is updated first, then the
            /// cache.
            /// </summary>
            public void SaveInfoCellContent(string infoId, byte[] bytes)
            {
                if (_infoCellContents.ContainsKey(infoId))
                {
                    _commandSender.Send(new UpdateInfoCellContentCommand()
                    {
                        Id = infoId,
                        CellContent = bytes
                    });
                    _infoCellContents[infoId] = bytes;
                }
                else
                {
                    throw new InvalidOperationException();
                }

            }


            /// <summary>
            /// Returns a new filtered list on every call. The Li objects themselves are shared with
            /// the cache.
            /// </summary>
            public List<Li> GetLies(string infoId)
            {
                return _lies.FindAll(m => m.InfoId == infoId);
            }

            public Li GetLi(string liId)
            {
                return _lies.Find(m => m.Id == liId);
            }

            /// <summary>
            /// Same read-through pattern as GetInfoCellContent, but for lies.
            /// </summary>
            public byte[] GetLiCellContent(string liId)
            {
                if (!_liCellContents.ContainsKey(liId))
                {
                    var content = _commandSender.SendAndGetResult(new GetLiCellContentCommand()
                    {
                        Id = liId
                    }, m => m.ReturnCellContent);
                    _liCellContents.Add(liId, content);
                }

                return _liCellContents[liId];
            }

            /// <summary>
            /// Same rule as SaveInfoCellContent: the li's content must have been read or cached
            /// before it can be saved.
            /// </summary>
            public void SaveLiCellContent(string liId, byte[] bytes)
            {
                if (_liCellContents.ContainsKey(liId))
                {
                    _commandSender.Send(new UpdateLiCellContentCommand()
                    {
                        Id = liId,
                        CellContent = bytes
                    });
                    _liCellContents[liId] = bytes;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }


            /// <summary>
            /// User lies are linked to a template node by MbUri, which is compared with the info's
            /// InfoUri value.
            /// </summary>
            public List<TemplateUserLies.Li> GetUserLiesByInfoUri(string infoUri)
            {
                return _userLies.FindAll(m => m.MbUri == infoUri);
            }

            public TemplateUserLies.Li GetUserLi(string userLiId)
            {
                return _userLies.Find(m => m.Id == userLiId);
            }


            /// <summary>
            /// Cleans the name, then makes it unique among the user lies that share the same MbUri.
            /// The new sort number is the last sibling's SortNo plus one, or 1 when there are no
            /// siblings. The server assigns the id. ProfessionId and ProvinceId must be set in the
            /// app settings, because .Value throws when they are null.
            /// </summary>
            public void AddUserLi(string mbUri, string name, byte[] cellContent)
            {
                name = CommonUtils.NodeNameClear(name);
                var lies = _userLies.FindAll(m => m.MbUri == mbUri)?.OrderBy(m => m.SortNo, true);
                var maxSortNo = (lies.LastOrDefault()?.SortNo ?? 0) + 1;
                var realName = CommonUtils.GetUniqueName(name, lies?.Mapping(m => m.Name));
                var setting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
                var userLiId = _commandSender.SendAndGetResult(new UserLiCommands.AddLiCommand()
                {
                    CellContent = cellContent,
                    MbUri = mbUri,
                    Name = realName,
                    ProfessionId = setting.ProfessionId.Value,
                    ProvinceId = setting.ProvinceId.Value,
                    SortNo = maxSortNo
                }, m => m.ReturnId);
                var newUserLi = new TemplateUserLies.Li()
                {
                    Id = userLiId,
                    MbUri = mbUri,
                    Name = realName,
                    ProfessionId = setting.ProfessionId.Value,
                    ProvinceId = setting.ProvinceId.Value,
                    SortNo = maxSortNo
                };

                // Caching the content under the new id lets GetUserLiCellContent and
                // SaveUserLiCellContnt work at once, without another server round trip.
                _userLiCellContents.Add(userLiId, cellContent);
                _userLies.Add(newUserLi);

            }

            /// <summary>
            /// The id must be loaded, because a missing user li leaves userLi null and the Name
            /// access throws. The comparison uses the cleaned name, so a rename that differs only
            /// in characters removed by cleaning sends nothing.
            /// </summary>
            public void UpdateUserLiName(string userLiId, string name)
            {
                name = CommonUtils.NodeNameClear(name);
                var userLi = GetUserLi(userLiId);
                if (userLi.Name == name)
                {
                    return;
                }

                _commandSender.Send(new UserLiCommands.UpdateLiNameCommand()
                {
                    Id = userLi.Id,
                    Name = name
                });

                userLi.Name = name;

            }

            /// <summary>
            /// An unknown id is ignored without contacting the server. Otherwise the server delete
            /// happens before the item is removed from the local list.
            /// </summary>
            public void DeleteUserLi(string userLiId)
            {
                var userLi = GetUserLi(userLiId);
                if (userLi == null)
                {
                    return;
                }

                _commandSender.Send(new UserLiCommands.DeleteLiCommand()
                {
                    Id = userLiId
                });

                _userLies.Remove(userLi);

            }


            /// <summary>
            /// Read-through cache for user li content, which uses the user-li query command and its
            /// ReturnContent result.
            /// </summary>
            public byte[] GetUserLiCellContent(string userLiId)
            {
                if (!_userLiCellContents.ContainsKey(userLiId))
                {
                    var content = _commandSender.SendAndGetResult(new UserLiCommands.Queries.GetLiCellContentCommand()
                    {
                        Id = userLiId
                    }, m => m.ReturnContent);
                    _userLiCellContents.Add(userLiId, content);
                }
                return _userLiCellContents[userLiId];
            }

            /// <summary>
            /// Requires an existing cache entry from a read or from AddUserLi, otherwise it throws.
            /// The server is updated before the cached bytes are replaced.
            /// </summary>
            public void SaveUserLiCellContnt(string userLiId, byte[] bytes)
            {
                if (_userLiCellContents.ContainsKey(userLiId))
                {
                    _commandSender.Send(new UserLiCommands.UpdateLiCellContentCommand()
                    {
                        Id = userLiId,
                        CellContent = bytes,

                    });
                    _userLiCellContents[userLiId] = bytes;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }


    }
}
