/*
 * Answers tag, alias, user tag value and fbfx queries from in-memory caches that are filled on
 * first use by sending query commands over the bus. TagDataProxy caches tag infos, aliases and
 * default tag values. UserTagDataProxy caches the values the user set and falls back to
 * TagDataProxy for tags without one. Full tag names come from walking parent ids with
 * GetTagInfoCommand and GetAliasNameCommand sent over the bus. The import-completed events for
 * tags and for fbfxs drop the matching caches so the next query reloads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Logging;
using WELMEREL.AppContract.Commands.DataProxy.FbfxData;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Commands.UserSettings.TagValues;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.Tags;
using WELMEREL.Contract.Entities.UserSettings;
using WELMEREL.Contract.Events.Fbfxs;
using WELMEREL.Contract.Events.Tags;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// Both proxies are created per instance, and the user proxy keeps a reference to the tag
    /// proxy, so clearing the tag cache also affects the user proxy's fallback lookups.
    /// </summary>
    internal class DataProxyHandlers :
        ICommandHandler<GetAliasesCommand>,
        ICommandHandler<GetAliasNameCommand>,
        ICommandHandler<GetTagInfosCommand>,
        ICommandHandler<GetTagInfoCommand>,
        ICommandHandler<GetUserTagValueCommand>,
        ICommandHandler<SaveUserTagValueCommand>,
        ICommandHandler<GetTagFullNameCommand>,
        ICommandHandler<GetFbfxCommand>,
        IEventHandler<WELMEREL.Contract.Events.Tags.ImportDataCompletedEvent>,
        IEventHandler<WELMEREL.Contract.Events.Fbfxs.ImportDataCompletedEvent>
    {
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly UserTagDataProxy _userTagDataProxy;
        private readonly TagDataProxy _tagDataProxy;

        public DataProxyHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._tagDataProxy = new TagDataProxy(this._commandSender, this._eventPublisher, this._logFactory);
            this._userTagDataProxy = new UserTagDataProxy(this._commandSender, this._eventPublisher, this._logFactory,this._tagDataProxy);
        }
        /// <summary>
        /// Returns the user's value when one is set, otherwise the default tag value; the id is
        /// read from TagId1.
        /// </summary>
        public void Handle(GetUserTagValueCommand command)
        {
            command.ReturnValue = this._userTagDataProxy.GetTagValue(command.TagId1);
        }
        public void Handle(SaveUserTagValueCommand command)
        {
            // Sends the value over the bus and updates the local user cache in the same call.
            _userTagDataProxy.SaveTagValue(command.TagId, command.Value);
        }
        public void Handle(GetTagInfosCommand command)
        {
            command.ReturnList = this._tagDataProxy.GetTagInfos();
        }
        public void Handle(GetTagInfoCommand command)
        {
            // Linear search over the cached tag list; null when no tag has that id.
            command.ReturnTagInfo = this._tagDataProxy.GetTagInfos()?.Find(m => m.Id == command.TagId);
        }
        public void Handle(GetAliasesCommand command)
        {
            command.ReturnList = this._tagDataProxy.GetAlias();
        }
        public void Handle(GetAliasNameCommand command)
        {
            // Null when no alias matches both the tag id and the province id.
            command.ReturnAliasName = _tagDataProxy.GetAlias(command.TagId, command.ProvinceId)?.Name;
        }
        /// <summary>
        /// Walks from the tag up through ParentId, collecting each node's province alias, or its
        /// Name when the alias is empty. Example: tag a12 named C, parent B, root A, where only C
        /// has alias Cx, gives A→B→Cx behind the prefix for ids starting with a. An empty TagId, or
        /// a starting tag that cannot be found, leaves ReturnFullName unset.
        /// </summary>
        public void Handle(GetTagFullNameCommand command)
        {
            if (String.IsNullOrEmpty(command.TagId))
            {
                return;
            }
            var fullNameList = new List<string>();
            var currentNodeId = command.TagId;
            while (true)
            {
                if (String.IsNullOrEmpty(currentNodeId))
                {
                    break;
                }
                var nodeInfo = _commandSender.SendAndGetResult<TagInfo, GetTagInfoCommand>(
                    new GetTagInfoCommand() { TagId = currentNodeId }, m => m.ReturnTagInfo);
                if (nodeInfo == null)
                {
                    break;
                }
                // The alias is looked up for each node, so every level can use its own province
                // alias or fall back to its Name.
                var aliasName = _commandSender.SendAndGetResult<string, GetAliasNameCommand>(
                    new GetAliasNameCommand() { TagId = currentNodeId, ProvinceId = command.ProvinceId },
                    m => m.ReturnAliasName);
                if (!String.IsNullOrEmpty(aliasName))
                {
                    fullNameList.Add(aliasName);
                }
                else
                {
                    fullNameList.Add(nodeInfo.Name);
                }
                currentNodeId = nodeInfo.ParentId;
            }
            if (fullNameList.Count == 0)
            {
                return;
            }
            string prefix;
            // The prefix depends only on the first letter of the starting tag id, compared
            // case-insensitively; ids starting with any other letter get no prefix.
            if (command.TagId.StartsWith("a", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "工程概况→";
            }
            else if (command.TagId.StartsWith("b", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "验收结论→";
            }
            else if (command.TagId.StartsWith("d", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "分部信息→";
            }
            else if (command.TagId.StartsWith("e", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "其他设置→";
            }
            else
            {
                prefix = String.Empty;
            }
            // Nodes were collected leaf first, so reversing puts the root at the start.
            fullNameList.Reverse();
            command.ReturnFullName = $"{prefix}{String.Join("→", fullNameList.ToArray())}";
        }

        /// <summary>
        /// Caches each result by id, null results included, so an id that does not resolve is
        /// queried only once until the next fbfx import clears the cache. An empty id leaves
        /// ReturnData unset.
        /// </summary>
        public void Handle(GetFbfxCommand command)
        {
            if (String.IsNullOrEmpty(command.Id))
            {
                return;
            }
            if (!_fbfxsCache.ContainsKey(command.Id))
            {
                var data = _commandSender.SendAndGetResult<FbfxInfo, GetFbfxByIdCommand>(new GetFbfxByIdCommand()
                {
                    Id = command.Id
                }, m => m.ReturnInfo);
                _fbfxsCache[command.Id] = data;
            }
            command.ReturnData = _fbfxsCache[command.Id];
        }

        /// <summary>
        /// Only the tag proxy is reset; the user tag values stay cached.
        /// </summary>
        public void Handle(WELMEREL.Contract.Events.Tags.ImportDataCompletedEvent @event)
        {
            this._tagDataProxy.Clear();
        }

        /// <summary>
        /// Fbfx results keyed by id, filled by GetFbfxCommand and emptied by the fbfx import event.
        /// </summary>
        Dictionary<string,FbfxInfo> _fbfxsCache = new Dictionary<string, FbfxInfo>();
        public void Handle(WELMEREL.Contract.Events.Fbfxs.ImportDataCompletedEvent @event)
        {
            _fbfxsCache.Clear();
        }

        #region 用户标签数据代理
        /// <summary>
        /// Holds the user's own tag values keyed by tag id, on top of the default values kept by
        /// TagDataProxy.
        /// </summary>
        private class UserTagDataProxy
        {
            private readonly ICommandSender _commandSender;
            private readonly IEventPublisher _eventPublisher;
            private readonly ILogFactory _logFactory;
            private readonly TagDataProxy _tagDataProxy;

            private Dictionary<string, string> _userTagValues;

            public UserTagDataProxy(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,TagDataProxy tagDataProxy)
            {
                this._commandSender = commandSender;
                this._eventPublisher = eventPublisher;
                this._logFactory = logFactory;
                this._tagDataProxy = tagDataProxy;
            }

            /// <summary>
            /// Loads all user tag values once, and a null query result becomes an empty map.
            /// Dictionary.Add throws if the query returns the same tag id twice.
            /// </summary>
            private void LoadIfNot()
            {
                if (this._userTagValues == null)
                {
                    var list = this._commandSender.SendAndGetResult<List<WELMEREL.Contract.Entities.UserSettings.TagValue>, WELMEREL.Contract.Commands.UserSettings.Queries.QueryTagValuesCommand>(new WELMEREL.Contract.Commands.UserSettings.Queries.QueryTagValuesCommand(), m => m.ReturnList) ?? new List<WELMEREL.Contract.Entities.UserSettings.TagValue>();
                    _userTagValues=new Dictionary<string, string>();
                    foreach (var item in list)
                    {
                        _userTagValues.Add(item.TagId,item.Content);
                    }
                }
            }

            /// <summary>
            /// Setting the map to null makes the next get or save reload it from the bus.
            /// </summary>
            public void Clear()
            {
                _userTagValues = null;
            }

            /// <summary>
            /// An id in the user map wins even if its stored value is null or empty; otherwise the
            /// default value comes from TagDataProxy.
            /// </summary>
            public  string GetTagValue(string tagId)
            {
                LoadIfNot();
                if (this._userTagValues.ContainsKey(tagId))
                {
                    return this._userTagValues[tagId];
                }
                else
                {
                    return _tagDataProxy.GetTagValue(tagId);
                }
            }

            /// <summary>
            /// Loads first so the map exists to update. Then it sends SetTagValueCommand and
            /// overwrites or adds the local entry, so later reads see the new value without a
            /// reload.
            /// </summary>
            public void SaveTagValue(string tagId, string value)
            {
                LoadIfNot();
                this._commandSender.Send(new SetTagValueCommand()
                {
                    TagId = tagId,
                    Content = value
                });
                if (_userTagValues.ContainsKey(tagId))
                {
                    this._userTagValues[tagId] = value;
                }
                else
                {
                    _userTagValues.Add(tagId, value);
                }
            }
        }

        #endregion

        #region 标签数据代理

        /// <summary>
        /// Lazily loaded caches of tags, aliases and default tag values; each is fetched once and
        /// kept until Clear.
        /// </summary>
        private class TagDataProxy
        {
            private readonly ICommandSender _commandSender;
            private readonly IEventPublisher _eventPublisher;
            private readonly ILogFactory _logFactory;
            private List<TagInfo> _tagInfos;
            private List<Alias> _alias;
            private Dictionary<string, string> _tagValues;

            public TagDataProxy(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
            {
                this._commandSender = commandSender;
                this._eventPublisher = eventPublisher;
                this._logFactory = logFactory;
            }

            /// <summary>
            /// A null query result is stored as an empty list, so the Find calls in GetAlias never
            /// run on null.
            /// </summary>
            private void LoadAliasesIfNot()
            {
                if (this._alias == null)
                {
                    this._alias = _commandSender.SendAndGetResult<List<Alias>, QueryAliasCommand>(new QueryAliasCommand(),
                        m => m.ReturnList) ?? new List<Alias>();
                }
            }
            /// <summary>
            /// Dropping all three caches makes the next call of each getter query the bus again.
            /// </summary>
            public void Clear()
            {
                this._tagInfos = null;
                this._alias = null;
                this._tagValues = null;
            }
            public List<TagInfo> GetTagInfos()
            {
                if (this._tagInfos == null)
                {
                    this._tagInfos =
                        this._commandSender.SendAndGetResult<List<TagInfo>, QueryTagsCommand>(
                            new QueryTagsCommand(), m => m.ReturnList) ?? new List<TagInfo>();
                }
                return this._tagInfos;
            }
            public List<Alias> GetAlias()
            {
                LoadAliasesIfNot();
                return _alias;
            }

            /// <summary>
            /// Returns the first alias matching both province and tag id, or null.
            /// </summary>
            public Alias GetAlias(string tagId,int provinceId)
            {
                LoadAliasesIfNot();
                return this._alias.Find(m => m.ProvinceId == provinceId && m.TagId == tagId);
            }

            /// <summary>
            /// Fills a map of default values keyed by tag id on first call, where duplicate ids in
            /// the result make Dictionary.Add throw; ids that are not in the map are handled by the
            /// GetValue extension rather than the indexer.
            /// </summary>
            public string GetTagValue(string tagId)
            {
                if (_tagValues== null)
                {
                    var list = this._commandSender.SendAndGetResult<List<WELMEREL.Contract.Entities.Tags.TagValue>, WELMEREL.Contract.Commands.Tags.Queries.QueryTagValuesCommand>(new WELMEREL.Contract.Commands.Tags.Queries.QueryTagValuesCommand(), m => m.ReturnList) ?? new List<WELMEREL.Contract.Entities.Tags.TagValue>();
                    _tagValues=new Dictionary<string, string>();
                    foreach (var item in list)
                    {
                        _tagValues.Add(item.TagId,item.Content);
                    }
                }
                var returnValue = this._tagValues.GetValue(tagId);

                return returnValue;
            }

        }

        #endregion
    }
}
