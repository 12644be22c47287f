/*
 * Resolves display names for cell positions and tags, and keeps a list in a JSON file of temporary
 * files and folders that could not be deleted right away. A position name is the cell variable
 * name if there is one. Otherwise it is the linked tag's note, sent back over the bus as a
 * GetTagFullNameCommand. Tag full names walk parent ids through the two injected lookup delegates.
 * The temp list loads lazily from the configured file on first access, changes in memory in the
 * record and clear handlers, and is written back in full after each change, so a failed removal
 * recorded now can be retried by a later clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AxCELL50Lib;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.Contract.Entities.Tags;
using Cell = NY.Cell.CellUtils;
using Link = WELMEREL.Cell.Link.LinkUtils;
using Newtonsoft.Json;
using WELMEREL.Contract.Commands.Tags.Queries;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// The three temp-file handlers share the cached list in _tempFiles, so within one instance a
    /// path recorded by one handler is visible to the clear handler without rereading the file.
    /// </summary>
    internal class CommonCommandHandlers:
         ICommandHandler<GetTagFullNameCommand>,
         ICommandHandler<GetPostionNameCommand>,
        ICommandHandler<RecordTempFileOrFolderCommand>,
        ICommandHandler<RemoveTempFileOrFolderIfFailWithRecordCommand>,
        ICommandHandler<ClearTempFileOrFolderCommand>
    {
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly ILog _log;
        /// <summary>
        /// Path of the JSON file holding the temp list, taken from Configs once at construction.
        /// </summary>
        private readonly string _tempFileJosnFileName;
        /// <summary>
        /// Looks up a TagInfo by id; a null result stops the parent walk in GetTagFullNameByPath
        /// and makes the full-name handler return an empty string.
        /// </summary>
        private readonly XFunc<TagInfo, string> _getTagInfo;
        /// <summary>
        /// Takes a tag id and a province id and returns that province's alias; it is only called
        /// when the province id is positive, and an empty result keeps the tag's own Name.
        /// </summary>
        private readonly XFunc<string, string, int> _getTagAliasNameInProvince;

        public CommonCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, XFunc<TagInfo, string> getTagInfo, XFunc<string, string, int> getTagAliasNameInProvince)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;
            this._log = logFactory.Create<CommonCommandHandlers>();
            this._getTagInfo = getTagInfo;
            this._getTagAliasNameInProvince = getTagAliasNameInProvince;
            this._tempFileJosnFileName = Configs.TempFileListFileName;
        }

        #region TempFileData

        /// <summary>
        /// Null until TempFiles is first read; after that it is the single in-memory copy that
        /// SaveTempFilesData persists.
        /// </summary>
        private List<TempFileModel> _tempFiles;

        private List<TempFileModel> TempFiles
        {
            get
            {
                // Loads only once. A missing file leaves content null and it is parsed from an
                // empty string; any read or parse exception is logged and leaves the list null for
                // the check below.
                if (_tempFiles == null)
                {
                    try
                    {
                        string content = null;
                        if (File.Exists(_tempFileJosnFileName))
                        {
                            content = File.ReadAllText(_tempFileJosnFileName);
                        }
                        _tempFiles = JsonConvert.DeserializeObject<List<TempFileModel>>(content ?? String.Empty);

                    }
                    catch (Exception e)
                    {
                        _logFactory.Create<AppDataCommandHandlers>().Error(e);
                    }
                    // Whether the file was absent, empty or unreadable, callers get a non-null
                    // list, so Add and Remove on it need no null checks.
                    if (_tempFiles == null)
                    {
                        _tempFiles = new List<TempFileModel>();
                    }
                }
                return _tempFiles;
            }
        }

        /// <summary>
        /// Overwrites the whole file with the serialized list as UTF-8. The directory is checked
        /// only when the file does not exist yet, because an existing file implies its folder
        /// exists. IO exceptions are not caught here and reach the calling handler.
        /// </summary>
        private void SaveTempFilesData(List<TempFileModel> data)
        {
            var json = JsonConvert.SerializeObject(data);
            if (!File.Exists(_tempFileJosnFileName))
            {
                var direName = Path.GetDirectoryName(_tempFileJosnFileName);
                if (!Directory.Exists(direName))
                {
                    Directory.CreateDirectory(direName);
                }
            }
            File.WriteAllText(_tempFileJosnFileName, json, Encoding.UTF8);
        }

        #endregion


        /// <summary>
        /// Builds the path from the root down by recursing into the parent before appending this
        /// node. Example: tag C with alias Cx in province 3, under B, under root A, with no other
        /// aliases, gives A→B→Cx for provinceId 3 and A→B→C for provinceId 0. The walk stops at an
        /// empty ParentId or a parent the lookup cannot resolve.
        /// </summary>
        private string GetTagFullNameByPath(TagInfo tagInfo,int provinceId)
        {
            string aliasName;
            aliasName = tagInfo.Name;
            if (provinceId > 0)
            {
                var aliasNameInProvince = _getTagAliasNameInProvince(tagInfo.Id, provinceId);
                if (!String.IsNullOrEmpty(aliasNameInProvince))
                {
                    aliasName = aliasNameInProvince;
                }
            }
          
            if (!String.IsNullOrEmpty(tagInfo.ParentId))
            {
                var parent = _getTagInfo(tagInfo.ParentId);
                if (parent != null)
                {
                    return $"{GetTagFullNameByPath(parent, provinceId)}→{aliasName}";
                }
            }
            return aliasName;
        }

        /// <summary>
        /// A non-empty cell variable name wins. Otherwise a linked cell's note is used as the node
        /// code and resolved to a full name. A position with neither gets String.Empty.
        /// </summary>
        public void Handle(GetPostionNameCommand command)
        {
            AxCell cell = command.Cell;
            CellPosition position = command.Position;
            var name = Cell.GetCellVarName(cell, position);
            if (!String.IsNullOrEmpty(name))
            {
                command.ReturnName = name;
            }
            else
            {
                var link = Link.GetCellLinkModel(cell, position);
                if (link != null)
                {
                    command.ReturnName = _commandSender.SendAndGetResult<string, GetTagFullNameCommand>(new GetTagFullNameCommand(link.Note,command.ProvinceId),m => m.ReturnFullName);
                }
                else
                {
                    command.ReturnName = String.Empty;
                }
            }
        }
        /// <summary>
        /// Puts the category display text in front of the tag path, e.g. category text X and path
        /// A→B give X→A→B. An empty node code or an unknown tag gives an empty string.
        /// </summary>
        public void Handle(GetTagFullNameCommand command)
        {
            if (String.IsNullOrEmpty(command.NodeCode))
            {
                command.ReturnFullName=String.Empty;
                return;
            }
            var nodeInfo = _getTagInfo(command.NodeCode);
            if (nodeInfo == null)
            {
                command.ReturnFullName = String.Empty;
                return;
            }
            command.ReturnFullName = $"{nodeInfo.Category.GetDisplay()}→{GetTagFullNameByPath(nodeInfo, command.ProvinceId)}";
        }

        /// <summary>
        /// Maps the command's info type onto the private TempFileType, stamps local time, appends
        /// to the cached list and saves at once. An unknown type throws before anything is added.
        /// Paths are not checked for duplicates, so the same path can be recorded more than once.
        /// </summary>
        public void Handle(RecordTempFileOrFolderCommand command)
        {
            TempFileType type;
            switch (command.Type)
            {
                case RecordTempFileOrFolderCommand.InfoType.File:
                    type = TempFileType.File;
                    break;
                case RecordTempFileOrFolderCommand.InfoType.Folder:
                    type = TempFileType.Folder;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(command.Type));
            }
            this.TempFiles.Add(new TempFileModel()
            {
                Type = type,
                Path = command.Path,
                DateTime = DateTime.Now
            });
            SaveTempFilesData(this.TempFiles);
        }

        /// <summary>
        /// Tries an immediate delete. Only when that throws is the error logged and the path
        /// re-sent as a RecordTempFileOrFolderCommand for a later clear. A path that does not exist
        /// counts as done and is not recorded. Directory.Delete without the recursive flag throws
        /// on a non-empty folder, so such folders end up recorded.
        /// </summary>
        public void Handle(RemoveTempFileOrFolderIfFailWithRecordCommand command)
        {
            if (command.Type == RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType.File)
            {
                try
                {
                    if (File.Exists(command.Path))
                    {
                        File.Delete(command.Path);
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e);
                    _commandSender.Send(new RecordTempFileOrFolderCommand()
                    {
                        Type = RecordTempFileOrFolderCommand.InfoType.File,
                        Path = command.Path
                    });
                }
                return;
            }
            if (command.Type == RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType.Folder)
            {
                try
                {
                    if (Directory.Exists(command.Path))
                    {
                        Directory.Delete(command.Path);
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e);
                    _commandSender.Send(new RecordTempFileOrFolderCommand()
                    {
                        Type = RecordTempFileOrFolderCommand.InfoType.Folder,
                        Path = command.Path
                    });
                }
                return;
            }
            else
            {
                // Any type other than File or Folder throws.
                throw new ArgumentOutOfRangeException(nameof(command.Type));
            }
        }

        /// <summary>
        /// Picks entries recorded no later than MaxDate, sorted by the OrderBy extension, cut to
        /// the first MaxAmount when that is positive, and deletes each one. An entry leaves the
        /// list only when the delete succeeded or the path was already gone; failures are logged
        /// and kept for the next run. The file is rewritten once, only if something was removed,
        /// and ReturnClearAmount counts removals, 0 when nothing matched.
        /// </summary>
        public void Handle(ClearTempFileOrFolderCommand command)
        {
            int clearAmount = 0;
            var tempFiles = this.TempFiles?.FindAll(m => m.DateTime<=command.MaxDate)?.OrderBy(m=>m.DateTime,true);
            if (tempFiles?.Count > 0)
            {
                if (command.MaxAmount.HasValue && command.MaxAmount.Value > 0)
                {
                    tempFiles = tempFiles.Take(command.MaxAmount.Value);
                }
                bool save = false;
                foreach (var item in tempFiles)
                {
                    if (item.Type == TempFileType.File)
                    {
                        bool haveDelete = false;
                        try
                        {
                            if (File.Exists(item.Path))
                            {
                                File.Delete(item.Path);
                            }
                            haveDelete = true;
                            save = true;
                            clearAmount++;
                        }
                        catch (Exception e)
                        {
                            this._log.Error(e);
                        }
                        if (haveDelete)
                        {
                            this.TempFiles.Remove(item);
                        }
                        continue;
                    }
                    if (item.Type == TempFileType.Folder)
                    {
                        bool haveDelete = false;
                        try
                        {
                            if (Directory.Exists(item.Path))
                            {
                                // Unlike the remove handler, folders here are deleted recursively
                                // with their contents.
                                Directory.Delete(item.Path, true);
                            }
                            haveDelete = true;
                            save = true;
                            clearAmount++;
                        }
                        catch (Exception e)
                        {
                            this._log.Error(e);
                        }
                        if (haveDelete)
                        {
                            this.TempFiles.Remove(item);
                        }
                        continue;
                    }
                    //do nothing
                }
                if (save)
                {
                    this.SaveTempFilesData(this.TempFiles);
                }
            }
            command.ReturnClearAmount = clearAmount;
        }
        #region TempFileModel 临时文件数据模型
        /// <summary>
        /// Stored in the temp-list JSON as its numeric value by Json.NET's default, so reordering
        /// the members would change how existing records are read.
        /// </summary>
        enum TempFileType
        {
            File,
            Folder
        }
        /// <summary>
        /// One record in the temp-list JSON; DateTime is the local time it was recorded, which the
        /// clear handler compares against MaxDate.
        /// </summary>
        class TempFileModel
        {
            public TempFileType Type { get; set; }
            public string Path { get; set; }
            public DateTime DateTime { get; set; }
        }
        #endregion
    }
}
