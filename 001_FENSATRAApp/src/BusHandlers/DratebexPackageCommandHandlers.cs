/*
 * Moves user data between installations as one password-protected zip package. Export queries each
 * selected category over the command bus and writes it into its own GUID-named .data file in a
 * timestamped temporary folder. Some categories go out as JSON, others as a freshly built SQLite
 * database. It then writes a list.json manifest naming those files and zips the folder. Import
 * extracts a package, reads the manifest and replays each category the command asks for through
 * create, update and import commands, renaming or overriding on name clashes.
 * GetPackageDataListCommand reads only the manifest entry, so a caller can see what a package
 * holds before choosing what to import.
 */
using NY.Common.Bus;
using NY.Common.DB;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Commands.TemplateUserLies.Specials;
using WELMEREL.Contract.Commands.UserSettings.Axises;
using WELMEREL.Contract.Commands.UserSettings.Parts;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Commands.UserSettings.Relations;
using WELMEREL.Contract.Commands.UserSettings.SpecialQueries;
using WELMEREL.Contract.Commands.UserTables.Infos;
using WELMEREL.Contract.Commands.UserTables.Lies;
using WELMEREL.Contract.Commands.UserTables.Queries;
using WELMEREL.Contract.Commands.UserTables.Specials;
using WELMEREL.Contract.Entities.UserTables;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using WELMEREL.Contract.Commands.Fbfxs.Specials;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.TemplateUserLies;
using WELMEREL.Contract.Entities.Tags;
using WELMEREL.Contract.Entities.UserSettings;
using ExportCommand = WELMEREL.AppContract.Commands.DratebexPackages.ExportCommand;
using Li = WELMEREL.Contract.Entities.UserTables.Li;
using TagValue = WELMEREL.Contract.Entities.Tags.TagValue;
using QueryTagValuesCommand = WELMEREL.Contract.Commands.Tags.Queries.QueryTagValuesCommand;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// Each Handle call keeps its own temporary folder and locals. The only state shared between
    /// calls is the zip password and the manifest name set at construction, so one instance can
    /// serve repeated exports, imports and list requests.
    /// </summary>
    public class DratebexPackageCommandHandlers :
        ICommandHandler<ExportCommand>,
        ICommandHandler<ImportCommand>,
        ICommandHandler<GetPackageDataListCommand>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        /// <summary>
        /// Set on the output stream by Export and on the input streams in UnZip and the list
        /// handler, so a package is read back with the same password it was written with.
        /// </summary>
        private string _zipPassword;

        /// <summary>
        /// Name of the manifest entry at the root of the package. Export writes it last, once every
        /// data file name is known, and Import reads it from the extracted folder. The list handler
        /// matches zip entry names against it exactly, so it has to stay a root-level entry with
        /// this spelling.
        /// </summary>
        private string _listFileName = "list.json";

        public DratebexPackageCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory
            , string zipPassword)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<DratebexPackageCommandHandlers>();

            _zipPassword = zipPassword;
        }

        #region Private
        /// <summary>
        /// Manifest serialized as list.json. Each FileName property holds the GUID-based name of a
        /// data file beside it in the package, and a null or empty value means that category was
        /// not exported. The two data version fields travel with the tag and Fbfx files so Import
        /// can compare them with the local versions.
        /// </summary>
        private class ConfigModel
        {
            /// <summary>
            /// Pairs the display name a project is added under on import with the GUID-named copy
            /// of its file. When attachments were exported, they sit in a folder beside that file,
            /// named after the file without its extension.
            /// </summary>
            public class ProjectFileModel
            {
                public string Name
                {
                    get; set;
                }

                public string FileName
                {
                    get; set;
                }
            }

            /// <summary>
            /// One packaged template. ProvinceId and ProfessionId are the keys the template filter
            /// in both Export and Import compares with the requested pairs, and FileName points to
            /// the copied template file inside the package.
            /// </summary>
            public class MbModel
            {
                public int? ProvinceId
                {
                    get; set;
                }
                public int? ProfessionId
                {
                    get; set;
                }
                public string Code
                {
                    get; set;
                }
                public string Name
                {
                    get; set;
                }
                public int Version
                {
                    get; set;
                }
                public int SortNo
                {
                    get; set;
                }

                public string FileName
                {
                    get; set;
                }
            }

            /// <summary>
            /// Stays null when no template was exported; Import and the list handler both reach it
            /// through null-conditional checks, so null reads as empty.
            /// </summary>
            public List<MbModel> Mbs
            {
                get;
                set;
            }

            public DateTime CreateDateTime
            {
                get; set;
            }

            public string Creator
            {
                get; set;
            }

            public List<ProjectFileModel> ProjectFiles
            {
                get; set;
            }

            public string UserSettingFileName
            {
                get; set;
            }

            public string UserRelationFileName
            {
                get; set;
            }

            public string UserTableFileName
            {
                get; set;
            }

            public string UserLiFileName
            {
                get; set;
            }

            public string UserAxisFileName
            {
                get; set;
            }

            public string UserPartFileName
            {
                get; set;
            }

            /// <summary>
            /// Local tag data version at export time. Import replaces local tags only when this
            /// value is greater than its own, and the value is null when tags were not exported.
            /// </summary>
            public int? TagDataVersion
            {
                get; set;
            }

            public string TagFileName
            {
                get; set;
            }

            /// <summary>
            /// Local Fbfx data version at export time, compared the same way as TagDataVersion
            /// before any Fbfx rows are imported.
            /// </summary>
            public int? FbfxDataVersion
            {
                get; set;
            }

            public string FbfxFileName
            {
                get; set;
            }
        }

        /// <summary>
        /// JSON shape of the application settings file. Its RandomPassPercent property carries the
        /// value that GetAppSettingCommand and SaveAppSettingCommand call RandomPassPercentStart,
        /// so the JSON key is RandomPassPercent in both directions.
        /// </summary>
        private class AppSetting
        {
            public int? ProvinceId
            {
                get; set;
            }
            public int? ProfessionId
            {
                get; set;
            }
            public bool SigleColorPrint
            {
                get; set;
            }
            public bool CenterPrint
            {
                get; set;
            }
            public bool ClearBackFile
            {
                get; set;
            }
            public int BackFileKeepDays
            {
                get; set;
            }
            public bool ClearProjectTrash
            {
                get; set;
            }
            public int ProjectTrashKeepDays
            {
                get; set;
            }
            public bool ShowQuickNav
            {
                get; set;
            }
            public bool ExitNotPrompt
            {
                get; set;
            }
            public bool AutoFillTableNumber
            {
                get; set;

            }
            public bool AutoFillCurrentDataTime
            {
                get; set;
            }
            public bool AutoFillRandom
            {
                get; set;
            }
            public string JianCheckRecordFormat
            {
                get; set;
            }
            public string TableFont
            {
                get; set;
            }
            public string UserFont
            {
                get; set;
            }
            public int RandomDecimalDigits
            {
                get; set;
            }
            public int RandomLess2DecimalDigits
            {
                get; set;
            }
            public int RandomPassPercent
            {
                get; set;
            }
            public int RandomPassPercentEnd
            {
                get; set;
            }
            public int PassRateDecimalDigits
            {
                get; set;
            }
        }

        /// <summary>
        /// Name and content of one axis, written as an element of a JSON array. On import the name
        /// is compared case-insensitively with existing axes to choose between update and create.
        /// </summary>
        private class AxisModel
        {
            public string Name
            {
                get; set;
            }

            public string Content
            {
                get; set;
            }
        }

        /// <summary>
        /// Name and content of one part, handled exactly like an axis: a JSON array on export, and
        /// a case-insensitive name match deciding update or create on import.
        /// </summary>
        private class PartModel
        {
            public string Name
            {
                get; set;
            }

            public string Content
            {
                get; set;
            }
        }

        /// <summary>
        /// One relation as packaged: a main template URI with its province, profession and display
        /// name, plus the related sub entries. Export drops relations and sub entries whose MbUri
        /// is empty, and Import applies the same filter again before sending anything.
        /// </summary>
        private class RelationModel
        {
            public int ProvinceId
            {
                get; set;
            }
            public int ProfessionId
            {
                get; set;
            }
            public string Name
            {
                get; set;
            }
            public string MbUri
            {
                get; set;
            }
            public List<RelationSubModel> SubInfos
            {
                get; set;
            }
        }

        /// <summary>
        /// One related entry of a relation. DateDiffer is nullable and passes through unchanged in
        /// both directions.
        /// </summary>
        private class RelationSubModel
        {
            public string MbUri
            {
                get; set;
            }
            public string FolderName
            {
                get; set;
            }
            public int? DateDiffer
            {
                get; set;
            }
        }

        /// <summary>
        /// Flattens a tag, its value and its aliases into one JSON object. Category and Type hold
        /// enum names so they can be parsed back on import. ProvinceIdAndAliasNames maps each
        /// province id to that province's alias; Json.NET writes the integer keys as strings and
        /// turns them back into integers when reading.
        /// </summary>
        private class TagModel
        {
            public string Id
            {
                get; set;
            }
            public string ParentId
            {
                get; set;
            }
            public string Name
            {
                get; set;
            }
            public string Category
            {
                get; set;
            }
            public string Type
            {
                get; set;
            }
            public string Data
            {
                get; set;
            }
            public string Content
            {
                get; set;
            }
            public Dictionary<int, string> ProvinceIdAndAliasNames
            {
                get; set;
            }
        }

        /// <summary>
        /// Row shape of the Li table in the template-li package database, filled column by column
        /// on import. DrateBexLiId may be null.
        /// </summary>
        private class LiDb
        {
            public class Li
            {
                public string Id
                {
                    get; set;
                }
                public int? DrateBexLiId
                {
                    get; set;
                }
                public string MbUri
                {
                    get; set;
                }
                public string Name
                {
                    get; set;
                }
                public int SortNo
                {
                    get; set;
                }
                public byte[] CellContent
                {
                    get; set;
                }
            }
        }

        /// <summary>
        /// Row shapes of the Info and Li tables in the user table package database. Info rows form
        /// a tree through ParentId, and Li rows hang off an Info row through InfoId. Both Id values
        /// only link rows inside the package; Import gives every added row a new GUID.
        /// </summary>
        private class TableDb
        {
            public class Info
            {
                public string Id
                {
                    get; set;
                }
                public string ParentId
                {
                    get; set;
                }
                public string Name
                {
                    get; set;
                }
                public int InfoType
                {
                    get; set;
                }
                public string FbfxId
                {
                    get; set;
                }
                public int SortNo
                {
                    get; set;
                }
                public byte[] CellContent
                {
                    get; set;
                }
            }

            public class Li
            {
                public string Id
                {
                    get; set;
                }
                public string InfoId
                {
                    get; set;
                }
                public string Name
                {
                    get; set;
                }
                public int SortNo
                {
                    get; set;
                }
                public byte[] CellContent
                {
                    get; set;
                }
            }
        }

        /// <summary>
        /// Row shape of the Fbfx table that Export writes and Import reads back before mapping each
        /// row to FbfxInfo.
        /// </summary>
        private class FbfxDb
        {
            public class Fbfx
            {
                public string Id
                {
                    get; set;
                }
                public string ParentId
                {
                    get; set;
                }
                public string Name
                {
                    get; set;
                }
                public string Number
                {
                    get; set;
                }
                public string FenBuName
                {
                    get; set;
                }
                public int ProvinceId
                {
                    get; set;
                }
                public int SortNo
                {
                    get; set;
                }
            }
        }

        /// <summary>
        /// Extracts every entry of the package into targetFolder, recreating subfolders such as a
        /// project's attachment folder. Each entry's data is copied in 4096-byte chunks until Read
        /// returns zero. The target folder need not exist beforehand, because the directory of each
        /// entry is created on demand.
        /// </summary>
        private void UnZip(string zipFileName, string targetFolder)
        {
            using (ZipInputStream stream = new ZipInputStream(File.OpenRead(zipFileName)))
            {
                // Set before the first GetNextEntry so encrypted entries can be decrypted as they
                // are read.
                stream.Password = _zipPassword;
                byte[] buffer = new byte[4096];
                ZipEntry entry;
                while ((entry = stream.GetNextEntry()) != null)
                {
                    // An entry whose combined path resolves outside targetFolder, for example one
                    // whose name starts with ..\, is skipped and nothing is written for it.
                    string filename = IOUtils.PathCombine(targetFolder, entry.Name);
                    if (!IsInsideFolder(targetFolder, filename))
                    {
                        continue;
                    }
                    // Entry names may include subfolders. File.Create throws for a missing
                    // directory, so the entry's folder is created first.
                    string directory = Path.GetDirectoryName(filename);
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    // File.Create replaces any file already at that path.
                    using (var file = File.Create(filename))
                    {
                        while (true)
                        {
                            // Read returns only the current entry's bytes and 0 at its end; that
                            // ends the copy for this entry and lets GetNextEntry move on to the
                            // next one.
                            int cnt = stream.Read(buffer, 0, buffer.Length);
                            if (cnt > 0)
                            {
                                file.Write(buffer, 0, cnt);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares fully resolved paths, so .. segments are collapsed before the check. The root
        /// gets exactly one trailing separator, which rejects siblings that share a prefix. For
        /// folder C:\t\a the root is C:\t\a\, so C:\t\a\x.data passes and C:\t\ab\x.data fails.
        /// Case is ignored, and the folder path itself, lacking the trailing separator, does not
        /// count as inside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Throws FileNotFoundException for a missing path before any connection is made.
        /// System.Data.SQLite would otherwise create a new empty database there. Each caller
        /// disposes the returned connection with using. Every path given here is either an
        /// extracted package file or a temporary file just written from the embedded empty
        /// database.
        /// </summary>
        private SQLiteConnection OpenConn(string dbPath)
        {
            if (!File.Exists(dbPath))
            {
                throw new FileNotFoundException(string.Format("file not found '{0}'", dbPath));
            }
            string connstr = string.Format("Data Source={0}", dbPath);
            SQLiteConnection conn = new SQLiteConnection(connstr);
            return conn.OpenAndReturn();
        }
        #endregion

        #region Implement
        /// <summary>
        /// Replays a package in a fixed order: projects, templates, parts, axes, user tables,
        /// template lies, relations, app settings, tags and Fbfx data. Each step runs only when the
        /// manifest names its file and the matching command flag is set. An exception partway
        /// through leaves the earlier steps applied and ReturnResult unassigned.
        /// </summary>
        public void Handle(ImportCommand command)
        {
            // AddProjectFileNames starts as an empty list rather than null, so a caller gets an
            // empty list when no project is added. The changed flags are set only by the steps
            // below.
            ImportCommand.ResultModel result = new ImportCommand.ResultModel
            {
                AddProjectFileNames = new List<string>()
            };
            // The folder name ends in fourteen digits running from year to second, so two imports
            // started in the same second would share a folder.
            string tempFolder = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), string.Format("temp_import_{0}", DateTime.Now.ToString("yyyyMMddHHmmss")));
            // Recorded through RecordTempFileOrFolderCommand before extraction begins, so it is
            // registered even if UnZip throws.
            _commandSender.Send(new RecordTempFileOrFolderCommand
            {
                Type = RecordTempFileOrFolderCommand.InfoType.Directory,
                Path = tempFolder,
            });
            UnZip(command.InputPakcageFileName, tempFolder);
            // The manifest has to be at the root of the extracted folder; if it is missing,
            // ReadAllText throws and nothing is imported.
            ConfigModel config = JsonConvert.DeserializeObject<ConfigModel>(File.ReadAllText(IOUtils.PathCombine(tempFolder, _listFileName)));
            // Only projects listed in the manifest and named in ProjectNames are added. Names are
            // matched exactly through List.Contains.
            if (config.ProjectFiles?.Count > 0 && command.ProjectNames?.Count > 0)
            {
                List<ConfigModel.ProjectFileModel> added = config.ProjectFiles.FindAll(new Predicate<ConfigModel.ProjectFileModel>(m => command.ProjectNames.Contains(m.Name)));
                if (added?.Count > 0)
                {
                    foreach (ConfigModel.ProjectFileModel projectFile in added)
                    {
                        string file = IOUtils.PathCombine(tempFolder, projectFile.FileName);
                        // Export copies attachments to a folder named after the packaged file's
                        // GUID without the .data extension, so that is the folder looked for here.
                        // When none was packaged, null is sent instead.
                        string attachment = IOUtils.PathCombine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
                        // The name reported back through ReturnResult is collected for the result,
                        // one entry per added project.
                        var re = _commandSender.SendAndGetResult<AddProjectFileCommand.Result, AddProjectFileCommand>(new AddProjectFileCommand
                        {
                            SourceFilePath = file,
                            SourceAttachFileFolder = Directory.Exists(attachment) ? attachment : null,
                            ProjectFileNameWithoutExtensions = projectFile.Name,
                            RepeatOverride = command.ProjectRepeatOverride,
                        }, m => m.ReturnResult);
                        result.AddProjectFileNames.Add(re.AddedProjectFileName);
                    }
                    // Set once any requested project matched, whatever each individual add
                    // reported.
                    result.ProjectChanged = true;
                }
            }

            // Templates are considered only when the package holds some and the caller requested
            // at least one province and profession pair.
            if (config.Mbs?.Count > 0 && command.Templates?.Count > 0)
            {
                List<ConfigModel.MbModel> mbs = config.Mbs.FindAll(m =>
                {
                    // A template with neither id is always taken. One with both ids needs a
                    // requested pair equal on both. One with only ProfessionId is taken when any
                    // requested pair has that ProfessionId, and one with only ProvinceId when any
                    // pair has that ProvinceId. Writing pairs as (ProvinceId, ProfessionId), a
                    // request for (3, 7) takes (3, 7), (null, 7) and (3, null), but not (3, 8).
                    if ((m.ProvinceId != null || m.ProfessionId != null) && (m.ProvinceId != null || !command.Templates.Exists(m2 => m2.ProfessionId == m.ProfessionId)) && (m.ProfessionId != null || !command.Templates.Exists(m2 => m2.ProvinceId == m.ProvinceId)))
                    {
                        return command.Templates.Exists(m2 => m2.ProvinceId == m.ProvinceId && m2.ProfessionId == m.ProfessionId);
                    }
                    return true;
                });
                if (mbs?.Count > 0)
                {
                    // ImportMbCommand reports how many templates it actually imported.
                    // TemplateChanged follows that count rather than the number sent, so a count
                    // of zero leaves it unset.
                    int count = _commandSender.SendAndGetResult(new ImportMbCommand
                    {
                        ImportMbs = mbs.Mapping(m => new ImportMbCommand.MbModel
                        {
                            Code = m.Code,
                            Name = m.Name,
                            SortNo = m.SortNo,
                            ProfessionId = m.ProfessionId,
                            ProvinceId = m.ProvinceId,
                            Version = m.Version,
                            MbFilePath = IOUtils.PathCombine(tempFolder, m.FileName),
                        })
                    }, m => m.ReturnImportedAmount);
                    if (count > 0)
                    {
                        result.TemplateChanged = true;
                    }
                }
            }

            // Parts and axes share one merge rule. A case-insensitive name match with
            // UserDataRepeatOverride replaces the existing entry's content and keeps its name.
            // Otherwise a new entry is created under a name not yet taken.
            if (!string.IsNullOrEmpty(config.UserPartFileName) && command.UserPart)
            {
                List<PartModel> parts = JsonConvert.DeserializeObject<List<PartModel>>(File.ReadAllText(IOUtils.PathCombine(tempFolder, config.UserPartFileName)));
                if (parts?.Count > 0)
                {
                    // A null query result counts as no existing parts, so every imported part is
                    // then created under its own name.
                    List<Part> oldParts = _commandSender.SendAndGetResult<List<Part>, QueryPartsCommand>(new QueryPartsCommand(), m => m.ReturnData) ?? new List<Part>();
                    // oldNames grows as parts are created below. Of two imported parts both named
                    // X, the first is created as X and the second as X(1).
                    List<string> oldNames = oldParts.Mapping(m => m.Name);
                    foreach (PartModel importPart in parts)
                    {
                        Part existingPart;
                        // oldParts is the list queried before the loop, so only parts that existed
                        // beforehand can be override targets.
                        if ((existingPart = oldParts?.Find(m => m.Name.Equals(importPart.Name, StringComparison.OrdinalIgnoreCase))) != null && command.UserDataRepeatOverride)
                        {
                            _commandSender.Send(new WELMEREL.Contract.Commands.UserSettings.Parts.UpdateCommand
                            {
                                Id = existingPart.Id,
                                Name = existingPart.Name,
                                Content = importPart.Content,
                            });
                        }
                        else
                        {
                            string newName = importPart.Name;
                            // With no existing names the suffix search is skipped and the imported
                            // name is used as is.
                            if (oldNames.Count > 0)
                            {
                                // Tries the name as is, then Name(1), Name(2) and so on; with Name
                                // and Name(1) taken, the result is Name(2). If Name(100) is also
                                // taken, a GUID replaces the counter, so the loop always ends.
                                int i = 0;
                                while (true)
                                {
                                    if (oldNames.Contains(newName))
                                    {
                                        if (i >= 100)
                                        {
                                            newName = string.Format("{0}({1})", importPart.Name, Guid.NewGuid());
                                            break;
                                        }
                                        newName = string.Format("{0}({1})", importPart.Name, ++i);
                                        continue;
                                    }
                                    break;
                                }
                            }
                            _commandSender.Send(new WELMEREL.Contract.Commands.UserSettings.Parts.CreateCommand
                            {
                                Name = newName,
                                Content = importPart.Content,
                            });
                            oldNames.Add(newName);
                        }
                    }
                }
            }

            // Axes go through the same merge as parts, against the axes from their own query.
            if (!string.IsNullOrEmpty(config.UserAxisFileName) && command.UserAxis)
            {
                List<AxisModel> axises = JsonConvert.DeserializeObject<List<AxisModel>>(File.ReadAllText(IOUtils.PathCombine(tempFolder, config.UserAxisFileName)));
                if (axises?.Count > 0)
                {
                    List<Axis> oldAxises = _commandSender.SendAndGetResult<List<Axis>, QueryAxisesCommand>(new QueryAxisesCommand(), m => m.ReturnData) ?? new List<Axis>();
                    // As with parts, each created name is added here, so later duplicates from the
                    // same package get a numbered suffix instead of clashing.
                    List<string> oldNames = oldAxises.Mapping(m => m.Name);
                    foreach (AxisModel importAxis in axises)
                    {
                        Axis existingAxis;
                        if ((existingAxis = oldAxises?.Find(m => m.Name.Equals(importAxis.Name, StringComparison.OrdinalIgnoreCase))) != null && command.UserDataRepeatOverride)
                        {
                            _commandSender.Send(new WELMEREL.Contract.Commands.UserSettings.Axises.UpdateCommand
                            {
                                Id = existingAxis.Id,
                                Name = existingAxis.Name,
                                Content = importAxis.Content,
                            });
                        }
                        else
                        {
                            string newName = importAxis.Name;
                            if (oldNames.Count > 0)
                            {
                                int i = 0;
                                while (true)
                                {
                                    if (oldNames.Contains(newName))
                                    {
                                        if (i >= 100)
                                        {
                                            newName = string.Format("{0}({1})", importAxis.Name, Guid.NewGuid());
                                            break;
                                        }
                                        newName = string.Format("{0}({1})", importAxis.Name, ++i);
                                        continue;
                                    }
                                    break;
                                }
                            }
                            _commandSender.Send(new WELMEREL.Contract.Commands.UserSettings.Axises.CreateCommand
                            {
                                Name = newName,
                                Content = importAxis.Content
                            });
                            oldNames.Add(newName);
                        }
                    }
                }
            }

            // User tables come as a SQLite file holding an Info tree and its Li rows. Both tables
            // are read fully into memory and the connection is closed before any merge command is
            // sent.
            if (!string.IsNullOrEmpty(config.UserTableFileName) && command.UserTable)
            {
                List<TableDb.Info> importInfos = new List<TableDb.Info>();
                List<TableDb.Li> importLies = new List<TableDb.Li>();
                using (SQLiteConnection conn = OpenConn(IOUtils.PathCombine(tempFolder, config.UserTableFileName)))
                {
                    // SELECT * relies on the column names from Export's CREATE TABLE statement for
                    // Info, which the readers below look up by name.
                    SQLiteCommand c = new SQLiteCommand(string.Format("SELECT * FROM [{0}];", "Info"), conn);
                    using (SQLiteDataReader reader = c.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            importInfos.Add(new TableDb.Info
                            {
                                Id = reader.GetReaderString("Id"),
                                ParentId = reader.GetReaderString("ParentId"),
                                Name = reader.GetReaderString("Name"),
                                FbfxId = reader.GetReaderString("FbfxId"),
                                InfoType = reader.GetReaderInt2("InfoType"),
                                SortNo = reader.GetReaderInt2("SortNo"),
                                CellContent = reader.GetReaderBytes("CellContent"),
                            });
                        }
                    }
                    SQLiteCommand c2 = new SQLiteCommand(string.Format("SELECT * FROM [{0}];", "Li"), conn);
                    using (SQLiteDataReader reader = c2.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            importLies.Add(new TableDb.Li
                            {
                                Id = reader.GetReaderString("Id"),
                                InfoId = reader.GetReaderString("InfoId"),
                                Name = reader.GetReaderString("Name"),
                                SortNo = reader.GetReaderInt2("SortNo"),
                                CellContent = reader.GetReaderBytes("CellContent"),
                            });
                        }
                    }
                }

                // The merge runs only when the package holds Info rows; Li rows are imported only
                // through their owning Info rows.
                if (importInfos?.Count > 0)
                {
                    // Local infos and lies are queried once. The lookups during the merge read
                    // these lists, and nodes or lies added during the merge are not put into them.
                    List<Info> localInfos = _commandSender.SendAndGetResult<List<Info>, WELMEREL.Contract.Commands.UserTables.Queries.QueryInfosCommand>(new WELMEREL.Contract.Commands.UserTables.Queries.QueryInfosCommand(), m => m.ReturnList);
                    List<Li> localLies = _commandSender.SendAndGetResult<List<Li>, WELMEREL.Contract.Commands.UserTables.Queries.QueryLiesCommand>(new WELMEREL.Contract.Commands.UserTables.Queries.QueryLiesCommand(), m => m.ReturnList);

                    // Declared as null before it is assigned, so the lambda can call itself for
                    // each level of the tree.
                    XAction<List<TableDb.Info>, List<Info>, string> handlerAction = null;
                    // Merges one level of the tree. importList holds imported siblings, and
                    // localList holds the local siblings under the matching local parent, or null
                    // when that parent was just created. pid is the local id that new nodes attach
                    // to. For each node it chooses a local target id, imports that node's lies,
                    // then recurses into its children with the target as their parent.
                    handlerAction = (importList, localList, pid) =>
                    {
                        if (importList == null || importList.Count == 0)
                        {
                            return;
                        }
                        foreach (TableDb.Info importInfo in importList)
                        {
                            // Local siblings match by exact name. Only with UserDataRepeatOverride
                            // does a match update the local node instead of adding a renamed copy.
                            Info sameInfo = localList?.Find(m => m.Name == importInfo.Name);
                            string toParentId;
                            if (sameInfo != null && command.UserDataRepeatOverride)
                            {
                                _commandSender.Send(new UpdateInfoCellContentCommand
                                {
                                    Id = sameInfo.Id,
                                    CellContent = importInfo.CellContent,
                                });
                                // InfoType is stored as an integer in the package and converted
                                // back to the enum here.
                                _commandSender.Send(new UpdateInfoPropertyCommand
                                {
                                    Id = sameInfo.Id,
                                    FbfxId = importInfo.FbfxId,
                                    InfoType = EnumUtils.Parse<InfoType>(importInfo.InfoType),
                                    Name = importInfo.Name,
                                });
                                // The imported node's lies and children are attached to the
                                // existing local node.
                                toParentId = sameInfo.Id;
                            }
                            else
                            {
                                // Without a usable match, a new node is added under pid with a
                                // fresh GUID. The name gets a numbered suffix when a local sibling
                                // already has it, ignoring case: with siblings A and A(1), an
                                // imported A becomes A(2).
                                string newName = importInfo.Name;
                                if (localList?.Count > 0)
                                {
                                    int i = 0;
                                    while (true)
                                    {
                                        if (localList.Exists(m => m.Name.Equals(newName, StringComparison.OrdinalIgnoreCase)))
                                        {
                                            if (i >= 100)
                                            {
                                                newName = string.Format("{0}({1})", importInfo.Name, Guid.NewGuid());
                                                break;
                                            }
                                            newName = string.Format("{0}({1})", importInfo.Name, ++i);
                                            continue;
                                        }
                                        break;
                                    }
                                }
                                string newId = Guid.NewGuid().ToString();
                                _commandSender.Send(new AddInfoCommand
                                {
                                    Id = newId,
                                    Name = newName,
                                    CellContent = importInfo.CellContent,
                                    FbfxId = importInfo.FbfxId,
                                    InfoType = EnumUtils.Parse<InfoType>(importInfo.InfoType),
                                    ParentId = pid,
                                    SortNo = importInfo.SortNo,
                                });
                                toParentId = newId;
                            }

                            //Li
                            var importChildLies = importLies?.FindAll(m => m.InfoId == importInfo.Id);
                            // Lies are taken from the package by the imported node's own Id, then
                            // attached locally to toParentId.
                            if (importChildLies?.Count > 0)
                            {
                                foreach (TableDb.Li importLi in importChildLies)
                                {
                                    // A local li matches only when it belongs to the target node
                                    // and has the same exact name. A node created in this run has
                                    // no local lies in the snapshot, so all of its lies are added.
                                    Li sameLi = localLies.Find(m => m.InfoId == toParentId && m.Name == importLi.Name);
                                    if (sameLi != null && command.UserDataRepeatOverride)
                                    {
                                        _commandSender.Send(new WELMEREL.Contract.Commands.UserTables.Lies.UpdateLiCellContentCommand
                                        {
                                            Id = sameLi.Id,
                                            CellContent = importLi.CellContent,
                                        });
                                    }
                                    else
                                    {
                                        // Added lies keep their package name with no suffix and
                                        // get a fresh GUID as id.
                                        string newId = Guid.NewGuid().ToString();
                                        _commandSender.Send(new WELMEREL.Contract.Commands.UserTables.Lies.AddLiCommand
                                        {
                                            Id = newId,
                                            Name = importLi.Name,
                                            InfoId = toParentId,
                                            SortNo = importLi.SortNo,
                                            CellContent = importLi.CellContent,
                                        });
                                    }
                                }
                            }

                            //Info
                            var importChildInfos = importInfos.FindAll(m => m.ParentId == importInfo.Id);
                            // After an override match, the imported children are compared with the
                            // matched node's local children. Otherwise null is passed, which skips
                            // matching and renaming, so every child is added under the new node.
                            if (sameInfo != null && command.UserDataRepeatOverride)
                            {
                                handlerAction(importChildInfos, localInfos.FindAll(m => m.ParentId == sameInfo.Id), toParentId);
                            }
                            else
                            {
                                handlerAction(importChildInfos, null, toParentId);
                            }
                        }
                    };

                    {
                        // The merge starts from the fixed root ids "1" and "2". Deeper rows are
                        // reached only through their ancestors, so only rows that descend from one
                        // of these two roots are imported.
                        string pid = "1"; //数据文件
                        handlerAction(importInfos.FindAll(m => m.ParentId == pid), localInfos.FindAll(m => m.ParentId == pid), pid);
                    }

                    {
                        string pid = "2"; //表格文件
                        handlerAction(importInfos.FindAll(m => m.ParentId == pid), localInfos.FindAll(m => m.ParentId == pid), pid);
                    }

                    // Set whenever Info rows were read from the package, whether nodes were added
                    // or updated.
                    result.UserInfoChanged = true;
                }
            }

            // Template lies are merged per template URI, from their own SQLite file.
            if (!string.IsNullOrEmpty(config.UserLiFileName) && command.UserLi)
            {
                List<LiDb.Li> importLies = new List<LiDb.Li>();
                using (SQLiteConnection conn = OpenConn(IOUtils.PathCombine(tempFolder, config.UserLiFileName)))
                {
                    SQLiteCommand c = new SQLiteCommand(string.Format("SELECT * FROM [{0}];", "Li"), conn);
                    using (SQLiteDataReader reader = c.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // DrateBexLiId is read as nullable, and the remaining columns follow
                            // the CREATE TABLE that Export writes for this file.
                            importLies.Add(new LiDb.Li
                            {
                                Id = reader.GetString("Id"),
                                DrateBexLiId = reader.GetInt2Nullable("DrateBexLiId"),
                                Name = reader.GetString("Name"),
                                MbUri = reader.GetString("MbUri"),
                                SortNo = reader.GetInt2("SortNo"),
                                CellContent = reader.GetReaderBytes("CellContent"),
                            });
                        }
                    }
                }

                if (importLies?.Count > 0)
                {
                    // A null query result counts as no existing lies. The list is not refreshed as
                    // lies are added below.
                    List<LiV2> oldLies = _commandSender.SendAndGetResult<List<LiV2>, WELMEREL.Contract.Commands.TemplateUserLies.Specials.QueryLiesCommand>(new WELMEREL.Contract.Commands.TemplateUserLies.Specials.QueryLiesCommand(), m => m.ReturnList) ?? new List<LiV2>();
                    foreach (LiDb.Li importLi in importLies)
                    {
                        // An imported li whose DrateBexLiId already exists locally is skipped
                        // outright, even with override on. Only lies without that id, or with one
                        // not found locally, reach the name match.
                        if (importLi.DrateBexLiId != null && oldLies.Exists(m => m.DrateBexLiId == importLi.DrateBexLiId.Value))
                        {
                            continue;
                        }
                        // Otherwise a local li with the same MbUri and the same exact name becomes
                        // the override target.
                        LiV2 sameOld = oldLies.Find(m => m.MbUri == importLi.MbUri && m.Name == importLi.Name);
                        if (sameOld != null && command.UserDataRepeatOverride)
                        {
                            _commandSender.Send(new WELMEREL.Contract.Commands.TemplateUserLies.UpdateLiCellContentCommand
                            {
                                Id = sameOld.Id,
                                CellContent = importLi.CellContent,
                            });
                        }
                        else
                        {
                            string newName = importLi.Name;
                            // Renaming considers only lies under the same MbUri, so one name may
                            // appear under different templates. The suffix search matches the
                            // other categories: Name, then Name(1) up to Name(100), then a GUID.
                            List<LiV2> nowLies = oldLies.FindAll(m => m.MbUri == importLi.MbUri);
                            if (nowLies?.Count > 0)
                            {
                                int i = 0;
                                while (true)
                                {
                                    if (nowLies.Exists(m => m.Name.Equals(newName, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        if (i >= 100)
                                        {
                                            newName = string.Format("{0}({1})", importLi.Name, Guid.NewGuid());
                                            break;

                                        }
                                        newName = string.Format("{0}({1})", importLi.Name, ++i);
                                        continue;
                                    }
                                    break;
                                }
                            }
                            // The new li keeps the package's DrateBexLiId, so importing the same
                            // package again skips it at the check above.
                            string id = _commandSender.SendAndGetResult<string, WELMEREL.Contract.Commands.TemplateUserLies.AddLiCommand>(new WELMEREL.Contract.Commands.TemplateUserLies.AddLiCommand
                            {
                                Name = newName,
                                CellContent = importLi.CellContent,
                                MbUri = importLi.MbUri,
                                DrateBexLiId = importLi.DrateBexLiId,
                                SortNo = importLi.SortNo,
                            }, m => m.ReturnId);
                        }
                    }
                }
            }

            // Each relation with a main MbUri and at least one sub entry with an MbUri is sent
            // whole to AddOrSaveRelationCommand. No override flag is passed, so that command alone
            // decides how an existing relation is treated.
            if (!string.IsNullOrEmpty(config.UserRelationFileName) && command.UserRelation)
            {
                List<RelationModel> relations = JsonConvert.DeserializeObject<List<RelationModel>>(File.ReadAllText(IOUtils.PathCombine(tempFolder, config.UserRelationFileName)));
                if (relations?.Count > 0)
                {
                    foreach (RelationModel rm in relations.FindAll(m => !string.IsNullOrEmpty(m.MbUri)))
                    {
                        List<RelationSubModel> subs = rm.SubInfos?.FindAll(m => !string.IsNullOrEmpty(m.MbUri));
                        if (subs == null || subs.Count == 0)
                        {
                            continue;
                        }
                        _commandSender.Send(new AddOrSaveRelationCommand
                        {
                            MainInfoUri = rm.MbUri,
                            MainInfoName = rm.Name,
                            ProfessionId = rm.ProfessionId,
                            ProvinceId = rm.ProvinceId,
                            RelationItems = subs.Mapping(m => new AddOrSaveRelationCommand.RelationItemModel
                            {
                                InfoUri = m.MbUri,
                                DateDiffer = m.DateDiffer,
                                FolderName = m.FolderName,
                            }),
                        });
                    }
                }
            }

            // Settings are saved as one block with no per-field merge. Each listed value comes
            // from the package file, and RandomPassPercent is sent as RandomPassPercentStart.
            if (!string.IsNullOrEmpty(config.UserSettingFileName) && command.UserSetting)
            {
                AppSetting setting = JsonConvert.DeserializeObject<AppSetting>(File.ReadAllText(IOUtils.PathCombine(tempFolder, config.UserSettingFileName)));
                _commandSender.Send(new SaveAppSettingCommand
                {
                    AutoFillCurrentDataTime = setting.AutoFillCurrentDataTime,
                    AutoFillRandom = setting.AutoFillRandom,
                    AutoFillTableNumber = setting.AutoFillTableNumber,
                    BackFileKeepDays = setting.BackFileKeepDays,
                    CenterPrint = setting.CenterPrint,
                    ClearBackFile = setting.ClearBackFile,
                    ClearProjectTrash = setting.ClearProjectTrash,
                    ExitNotPrompt = setting.ExitNotPrompt,
                    JianCheckRecordFormat = setting.JianCheckRecordFormat,
                    PassRateDecimalDigits = setting.PassRateDecimalDigits,
                    ProjectTrashKeepDays = setting.ProjectTrashKeepDays,
                    RandomDecimalDigits = setting.RandomDecimalDigits,
                    RandomLess2DecimalDigits = setting.RandomLess2DecimalDigits,
                    RandomPassPercentStart = setting.RandomPassPercent,
                    RandomPassPercentEnd = setting.RandomPassPercentEnd,
                    ShowQuickNav = setting.ShowQuickNav,
                    SigleColorPrint = setting.SigleColorPrint,
                    TableFont = setting.TableFont,
                    UserFont = setting.UserFont,
                });
            }

            // System tags are replaced only when the package version is strictly greater than the
            // local one. A package at version 5 does nothing over local version 5; over local
            // version 4 it sends every tag with DataVersion 5.
            if (command.SystemTag && config.TagDataVersion != null && !string.IsNullOrEmpty(config.TagFileName))
            {
                int localVersion = _commandSender.SendAndGetResult<int, WELMEREL.Contract.Commands.Tags.Queries.GetDataVersionCommand>(new WELMEREL.Contract.Commands.Tags.Queries.GetDataVersionCommand(), m => m.ReturnValue);
                if (config.TagDataVersion.Value > localVersion)
                {
                    List<TagModel> tags = JsonConvert.DeserializeObject<List<TagModel>>(File.ReadAllText(IOUtils.PathCombine(tempFolder, config.TagFileName)));
                    if (tags?.Count > 0)
                    {
                        List<Alias> aliasList = new List<Alias>();
                        List<TagInfo> tagInfoList = new List<TagInfo>();
                        List<TagValue> tagValueList = new List<TagValue>();
                        // Each tag yields one TagInfo and one TagValue, even when its content is
                        // null, plus one Alias per province entry. All three lists go out together
                        // in a single ImportDataCommand.
                        foreach (TagModel tagModel in tags)
                        {
                            // Category and Type are parsed back from the enum names Export wrote
                            // with ToString.
                            tagInfoList.Add(new TagInfo
                            {
                                Id = tagModel.Id,
                                ParentId = tagModel.ParentId,
                                Data = tagModel.Data,
                                Name = tagModel.Name,
                                Category = EnumUtils.Parse<TagCategory>(tagModel.Category, true),
                                Type = EnumUtils.Parse<TagType>(tagModel.Type, true),
                            });
                            tagValueList.Add(new TagValue
                            {
                                TagId = tagModel.Id,
                                Content = tagModel.Content,
                            });
                            if (tagModel.ProvinceIdAndAliasNames != null)
                            {
                                foreach (KeyValuePair<int, string> pair in tagModel.ProvinceIdAndAliasNames)
                                {
                                    aliasList.Add(new Alias
                                    {
                                        TagId = tagModel.Id,
                                        ProvinceId = pair.Key,
                                        Name = pair.Value,
                                    });
                                }
                            }
                        }
                        _commandSender.Send(new WELMEREL.Contract.Commands.Tags.ImportDataCommand
                        {
                            DataVersion = config.TagDataVersion.Value,
                            Aliases = aliasList,
                            TagInfos = tagInfoList,
                            TagValues = tagValueList,
                        });
                    }
                }
            }

            // Fbfx data follows the tag rule. It is read from the package SQLite file only when
            // its version is newer than the local one, and sent in one ImportDataCommand carrying
            // that version.
            if (command.SystemFbfx && config.FbfxDataVersion != null && !string.IsNullOrEmpty(config.FbfxFileName))
            {
                int localVersion = _commandSender.SendAndGetResult<int, WELMEREL.Contract.Commands.Fbfxs.Queries.GetDataVersionCommand>(new WELMEREL.Contract.Commands.Fbfxs.Queries.GetDataVersionCommand(), m => m.ReturnValue);
                if (config.FbfxDataVersion.Value > localVersion)
                {
                    List<FbfxDb.Fbfx> fbfxes = new List<FbfxDb.Fbfx>();
                    using (SQLiteConnection conn = OpenConn(IOUtils.PathCombine(tempFolder, config.FbfxFileName)))
                    {
                        SQLiteCommand c = new SQLiteCommand(string.Format("SELECT * FROM [{0}];", "Fbfx"), conn);
                        using (SQLiteDataReader reader = c.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                fbfxes.Add(new FbfxDb.Fbfx
                                {
                                    Id = reader.GetReaderString("Id"),
                                    ParentId = reader.GetReaderString("ParentId"),
                                    Name = reader.GetReaderString("Name"),
                                    FenBuName = reader.GetReaderString("FenBuName"),
                                    Number = reader.GetReaderString("Number"),
                                    SortNo = reader.GetReaderInt2("SortNo"),
                                    ProvinceId = reader.GetReaderInt2("ProvinceId"),
                                });
                            }
                        }
                    }
                    // An empty Fbfx table sends nothing, so the local version stays unchanged.
                    if (fbfxes.Count > 0)
                    {
                        _commandSender.Send(new WELMEREL.Contract.Commands.Fbfxs.ImportDataCommand
                        {
                            DataVersion = config.FbfxDataVersion.Value,
                            FbfxInfos = fbfxes.Mapping(m => new FbfxInfo
                            {
                                Id = m.Id,
                                ParentId = m.ParentId,
                                Name = m.Name,
                                FenBuName = m.FenBuName,
                                Number = m.Number,
                                ProvinceId = m.ProvinceId,
                                SortNo = m.SortNo,
                            })
                        });
                    }
                }
            }

            // Assigned only after every step has completed without throwing.
            command.ReturnResult = result;
        }

        /// <summary>
        /// Builds the package in a timestamped temporary folder. Each selected category is queried,
        /// written under a new GUID name ending in .data, and recorded in the manifest. The
        /// manifest is written last, and the whole folder is zipped into OutputPakcageFileName. A
        /// category whose query returns nothing leaves its manifest field null, and Import and the
        /// list handler read that as absent.
        /// </summary>
        public void Handle(ExportCommand command)
        {
            // Created up front because the writers below put files straight into it; Import relies
            // on extraction to create its folder instead.
            string tempFolder = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), string.Format("temp_export_{0}", DateTime.Now.ToString("yyyyMMddHHmmss")));
            Directory.CreateDirectory(tempFolder);
            _commandSender.Send(new RecordTempFileOrFolderCommand
            {
                Type = RecordTempFileOrFolderCommand.InfoType.Directory,
                Path = tempFolder,
            });
            // CreateDateTime and Creator go into the manifest as given. The category fields are
            // filled in as each section below writes its file.
            ConfigModel config = new ConfigModel
            {
                CreateDateTime = DateTime.Now,
                Creator = command.Creator,
            };
            // Each project file is copied under a GUID name. Its display name is the file name
            // without extension, made unique within this package.
            if (command.ProjectFileNames?.Count > 0)
            {
                // Maps display name to packaged file name; keying on the display name is what
                // requires the suffix search below.
                Dictionary<string, string> added = new Dictionary<string, string>();
                foreach (string file in command.ProjectFileNames)
                {
                    string newFileName = $"{Guid.NewGuid()}.data";
                    string projectName = Path.GetFileNameWithoutExtension(file);
                    // Two files both named Site.xyz from different folders become Site and
                    // Site(1). Once the counter passes 100, a GUID suffix is used instead.
                    int i = 1;
                    while (added.ContainsKey(projectName))
                    {
                        if (i > 100)
                        {
                            projectName = $"{projectName}({Guid.NewGuid()})";
                            break;
                        }
                        projectName = $"{projectName}({i++})";
                    }
                    IOUtils.CopyFile(file, IOUtils.PathCombine(tempFolder, newFileName), true);
                    // Unless NotIncludeProjectAttachment is set, a folder beside the project file
                    // named after it without extension is copied as a folder named after the GUID,
                    // which is where Import looks for attachments.
                    if (!command.NotIncludeProjectAttachment)
                    {
                        string filenameWithoutExtension = IOUtils.PathCombine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
                        if (Directory.Exists(filenameWithoutExtension))
                        {
                            IOUtils.CopyDirectory(filenameWithoutExtension, IOUtils.PathCombine(tempFolder, Path.GetFileNameWithoutExtension(newFileName)));
                        }
                    }
                    added.Add(projectName, newFileName);
                }
                config.ProjectFiles = added.Mapping(m => new ConfigModel.ProjectFileModel
                {
                    Name = m.Key,
                    FileName = m.Value,
                });
            }

            // Settings are always written when requested, since a single settings object is read
            // rather than a list that could be empty.
            if (command.UserSetting)
            {
                GetAppSettingCommand.Setting setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
                AppSetting appSetting = new AppSetting
                {
                    AutoFillCurrentDataTime = setting.AutoFillCurrentDataTime,
                    AutoFillRandom = setting.AutoFillRandom,
                    AutoFillTableNumber = setting.AutoFillTableNumber,
                    BackFileKeepDays = setting.BackFileKeepDays,
                    CenterPrint = setting.CenterPrint,
                    ClearBackFile = setting.ClearBackFile,
                    ClearProjectTrash = setting.ClearProjectTrash,
                    ExitNotPrompt = setting.ExitNotPrompt,
                    JianCheckRecordFormat = setting.JianCheckRecordFormat,
                    PassRateDecimalDigits = setting.PassRateDecimalDigits,
                    ProfessionId = setting.ProfessionId,
                    ProjectTrashKeepDays = setting.ProjectTrashKeepDays,
                    ProvinceId = setting.ProvinceId,
                    RandomDecimalDigits = setting.RandomDecimalDigits,
                    RandomLess2DecimalDigits = setting.RandomLess2DecimalDigits,
                    RandomPassPercent = setting.RandomPassPercentStart,
                    RandomPassPercentEnd = setting.RandomPassPercentEnd,
                    ShowQuickNav = setting.ShowQuickNav,
                    SigleColorPrint = setting.SigleColorPrint,
                    TableFont = setting.TableFont,
                    UserFont = setting.UserFont,
                };
                string fileName = $"{Guid.NewGuid()}.data";
                // Written as UTF-8 JSON; the axis, part, relation and tag files use the same
                // encoding and are read back with File.ReadAllText.
                File.WriteAllText(IOUtils.PathCombine(tempFolder, fileName), JsonConvert.SerializeObject(appSetting), System.Text.Encoding.UTF8);
                config.UserSettingFileName = fileName;
            }

            // Only a non-empty axis list produces a file. With none, the manifest field stays null
            // and Import skips axes.
            if (command.UserAxis)
            {
                List<Axis> axises = _commandSender.SendAndGetResult<List<Axis>, QueryAxisesCommand>(new QueryAxisesCommand(), m => m.ReturnData);
                if (axises?.Count > 0)
                {
                    List<AxisModel> axisModels = axises.Mapping(m => new AxisModel
                    {
                        Name = m.Name,
                        Content = m.Content,
                    });
                    string fileName = $"{Guid.NewGuid()}.data";
                    File.WriteAllText(IOUtils.PathCombine(tempFolder, fileName), JsonConvert.SerializeObject(axisModels), System.Text.Encoding.UTF8);
                    config.UserAxisFileName = fileName;
                }
            }

            // Parts follow the axis rule: no parts means no file and a null manifest field.
            if (command.UserPart)
            {
                List<Part> parts = _commandSender.SendAndGetResult<List<Part>, QueryPartsCommand>(new QueryPartsCommand(), m => m.ReturnData);
                if (parts?.Count > 0)
                {
                    List<PartModel> partModels = parts.Mapping(m => new PartModel
                    {
                        Name = m.Name,
                        Content = m.Content,
                    });
                    string fileName = $"{Guid.NewGuid()}.data";
                    File.WriteAllText(IOUtils.PathCombine(tempFolder, fileName), JsonConvert.SerializeObject(partModels), System.Text.Encoding.UTF8);
                    config.UserPartFileName = fileName;
                }
            }

            // Relations without a main MbUri are dropped before the count, so a list holding only
            // such relations produces no file. Sub entries with an empty MbUri are dropped per
            // relation.
            if (command.UserRelation)
            {
                List<QueryAllRelationDataCommand.Item1> relations = _commandSender.SendAndGetResult<List<QueryAllRelationDataCommand.Item1>, QueryAllRelationDataCommand>(new QueryAllRelationDataCommand(), m => m.ReturnData)
                    ?.FindAll(m => !string.IsNullOrEmpty(m.MbUri));
                if (relations?.Count > 0)
                {
                    var relationModels = relations.Mapping(m => new RelationModel
                    {
                        MbUri = m.MbUri,
                        Name = m.Name,
                        ProfessionId = m.ProfessionId,
                        ProvinceId = m.ProvinceId,
                        SubInfos = m.Items?.FindAll(m2 => !string.IsNullOrEmpty(m2.MbUri))?.Mapping(m2 => new RelationSubModel
                        {
                            MbUri = m2.MbUri,
                            DateDiffer = m2.DateDiffer,
                            FolderName = m2.FolderName,
                        })
                    });
                    string fileName = $"{Guid.NewGuid()}.data";
                    File.WriteAllText(IOUtils.PathCombine(tempFolder, fileName), JsonConvert.SerializeObject(relationModels), System.Text.Encoding.UTF8);
                    config.UserRelationFileName = fileName;
                }
            }

            // A single send fills two return lists, pairing each Info or Li with its cell content
            // bytes.
            if (command.UserTable)
            {
                QueryInfosAndLiesAndContentsCommand queryInfosCmd = new QueryInfosAndLiesAndContentsCommand();
                _commandSender.Send(queryInfosCmd);
                List<XTuple<Info, byte[]>> infos = queryInfosCmd.ReturnInfoDatas;
                List<XTuple<Li, byte[]>> lies = queryInfosCmd.ReturnLiDatas;
                if (infos?.Count > 0)
                {
                    // The database is built in a separate file under the template path, starting
                    // from the embedded empty database resource, then copied into the package
                    // folder under a new name. This file is recorded with
                    // RecordTempFileOrFolderCommand like the folder.
                    string sqliteFile = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), string.Format("_temp_export_{0}.data", Guid.NewGuid()));
                    File.WriteAllBytes(sqliteFile, Properties.Resources.db_emptyDb);
                    _commandSender.Send(new RecordTempFileOrFolderCommand
                    {
                        Type = RecordTempFileOrFolderCommand.InfoType.File,
                        Path = sqliteFile,
                    });
                    using (SQLiteConnection conn = OpenConn(sqliteFile))
                    {
                        // Import reads these columns by name, so renaming a column needs the same
                        // change in the import readers.
                        string sql = @"
CREATE TABLE [Info] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [ParentId] NVARCHAR(50) COLLATE NOCASE, 
  [Name] NVARCHAR COLLATE NOCASE, 
  [InfoType] INTEGER NOT NULL, 
  [FbfxId] NVARCHAR(50) COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  [CellContent] BLOB, 
  CONSTRAINT [sqlite_autoindex_info_1] PRIMARY KEY ([Id]));
CREATE INDEX [IX_info_Parent] ON [Info] ([ParentId]);

CREATE TABLE [Li] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [InfoId] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [Name] NVARCHAR(100) NOT NULL COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL, 
  [CellContent] BLOB, 
  CONSTRAINT [sqlite_autoindex_li_1] PRIMARY KEY ([Id]));

CREATE INDEX [ix_li_InfoId] ON [Li] ([InfoId] COLLATE NOCASE ASC);
";
                        SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                        cmd.ExecuteNonQuery();

                        // All rows of both tables go in through one transaction and a single
                        // commit.
                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            foreach (XTuple<Info, byte[]> info in infos)
                            {
                                string sql2 = "INSERT INTO [Info] ([Id],[ParentId],[Name],[InfoType],[FbfxId],[SortNo],[CellContent]) " +
                                    "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                                SQLiteCommand cmd2 = new SQLiteCommand(sql2, conn, tran);
                                cmd2.Parameters.Add(new SQLiteParameter("@p1", info.Item1.Id));
                                cmd2.Parameters.Add(new SQLiteParameter("@p2", info.Item1.ParentId));
                                cmd2.Parameters.Add(new SQLiteParameter("@p3", info.Item1.Name));
                                // InfoType is stored as its integer value, which Import converts
                                // back to the enum.
                                cmd2.Parameters.Add(new SQLiteParameter("@p4", Convert.ToInt32(info.Item1.InfoType)));
                                cmd2.Parameters.Add(new SQLiteParameter("@p5", info.Item1.FbfxId));
                                cmd2.Parameters.Add(new SQLiteParameter("@p6", info.Item1.SortNo));
                                // Item2 holds the cell content bytes and goes into the BLOB
                                // column.
                                cmd2.Parameters.Add(new SQLiteParameter("@p7", info.Item2));
                                cmd2.ExecuteNonQuery();
                            }
                            // Li rows are written only inside the Info branch, so a user with lies
                            // but no infos exports no table file.
                            if (lies?.Count > 0)
                            {
                                foreach (XTuple<Li, byte[]> li in lies)
                                {
                                    string sql2 = "INSERT INTO [Li] ([Id],[InfoId],[Name],[SortNo],[CellContent]) " +
                                        "VALUES(@p1,@p2,@p3,@p4,@p5);";
                                    SQLiteCommand cmd2 = new SQLiteCommand(sql2, conn, tran);
                                    cmd2.Parameters.Add(new SQLiteParameter("@p1", li.Item1.Id));
                                    cmd2.Parameters.Add(new SQLiteParameter("@p2", li.Item1.InfoId));
                                    cmd2.Parameters.Add(new SQLiteParameter("@p3", li.Item1.Name));
                                    cmd2.Parameters.Add(new SQLiteParameter("@p4", li.Item1.SortNo));
                                    cmd2.Parameters.Add(new SQLiteParameter("@p5", li.Item2));
                                    cmd2.ExecuteNonQuery();
                                }
                            }

                            tran.Commit();
                        }
                    }

                    string fileName = $"{Guid.NewGuid()}.data";
                    IOUtils.CopyFile(sqliteFile, IOUtils.PathCombine(tempFolder, fileName), true);
                    config.UserTableFileName = fileName;
                }
            }

            // Template lies get the same construction in their own database file. DrateBexLiId is
            // kept, so Import can skip lies already present locally.
            if (command.UserLi)
            {
                List<XTuple<LiV2, byte[]>> lies = _commandSender.SendAndGetResult<List<XTuple<LiV2, byte[]>>, QueryLiesAndContentsCommand>(new QueryLiesAndContentsCommand(), m => m.ReturnList);
                if (lies?.Count > 0)
                {
                    string sqliteFile = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), string.Format("_temp_export_{0}.data", Guid.NewGuid()));
                    File.WriteAllBytes(sqliteFile, Properties.Resources.db_emptyDb);
                    _commandSender.Send(new RecordTempFileOrFolderCommand
                    {
                        Type = RecordTempFileOrFolderCommand.InfoType.File,
                        Path = sqliteFile,
                    });
                    using (SQLiteConnection conn = OpenConn(sqliteFile))
                    {
                        string sql = @"
CREATE TABLE [Li] (
  [Id] NVARCHAR(50) NOT NULL COLLATE NOCASE, 
  [DrateBexLiId] INTEGER NULL, 
  [MbUri] NVARCHAR NOT NULL COLLATE NOCASE, 
  [Name] NVARCHAR(100) NOT NULL COLLATE NOCASE, 
  [SortNo] INTEGER NOT NULL,
  [CellContent] BLOB, 
  CONSTRAINT [] PRIMARY KEY ([Id]));
";
                        SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                        cmd.ExecuteNonQuery();

                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            foreach (XTuple<LiV2, byte[]> li in lies)
                            {
                                string sql2 = "INSERT INTO [Li] ([Id],[DrateBexLiId],[MbUri],[Name],[SortNo],[CellContent]) " +
                                    "VALUES(@p1,@p2,@p3,@p4,@p5,@p6);";
                                SQLiteCommand cmd2 = new SQLiteCommand(sql2, conn, tran);
                                cmd2.Parameters.Add(new SQLiteParameter("@p1", li.Item1.Id));
                                cmd2.Parameters.Add(new SQLiteParameter("@p2", li.Item1.DrateBexLiId));
                                cmd2.Parameters.Add(new SQLiteParameter("@p3", li.Item1.MbUri));
                                cmd2.Parameters.Add(new SQLiteParameter("@p4", li.Item1.Name));
                                cmd2.Parameters.Add(new SQLiteParameter("@p5", li.Item1.SortNo));
                                cmd2.Parameters.Add(new SQLiteParameter("@p6", li.Item2));
                                cmd2.ExecuteNonQuery();
                            }
                            tran.Commit();
                        }
                    }
                    string fileName = $"{Guid.NewGuid()}.data";
                    IOUtils.CopyFile(sqliteFile, IOUtils.PathCombine(tempFolder, fileName), true);
                    config.UserLiFileName = fileName;
                }
            }

            // Downloaded templates are filtered with the same rule Import uses. Each selected
            // template file is then copied under a new GUID name.
            if (command.Templates?.Count > 0)
            {
                // A null query result is treated as having no downloaded templates.
                List<GetDownladedMbCommand.MbModel> templates = (_commandSender.SendAndGetResult<List<GetDownladedMbCommand.MbModel>, GetDownladedMbCommand>(new GetDownladedMbCommand(), m => m.ReturnMbs) ?? new List<GetDownladedMbCommand.MbModel>())
                    .FindAll(m =>
                    {
                        // Same four cases as the filter in Import: no ids always taken, both ids
                        // need an exact pair, a single id needs any requested pair sharing it.
                        if ((m.ProvinceId != null || m.ProfessionId != null) && (m.ProvinceId != null || !command.Templates.Exists(m2 => m2.ProfessionId == m.ProfessionId)) && (m.ProfessionId != null || !command.Templates.Exists(m2 => m2.ProvinceId == m.ProvinceId)))
                        {
                            return command.Templates.Exists(m2 => m2.ProvinceId == m.ProvinceId && m2.ProfessionId == m.ProfessionId);
                        }
                        return true;
                    });

                if (templates?.Count > 0)
                {
                    List<ConfigModel.MbModel> mbModels = new List<ConfigModel.MbModel>();
                    foreach (GetDownladedMbCommand.MbModel m in templates)
                    {
                        ConfigModel.MbModel mb = new ConfigModel.MbModel
                        {
                            Code = m.Code,
                            Name = m.Name,
                            ProfessionId = m.ProfessionId,
                            ProvinceId = m.ProvinceId,
                            SortNo = m.SortNo,
                            Version = m.Version,
                            FileName = $"{Guid.NewGuid()}.data",
                        };
                        IOUtils.CopyFile(m.MbFilePath, IOUtils.PathCombine(tempFolder, mb.FileName), true);
                        mbModels.Add(mb);
                    }

                    config.Mbs = mbModels;
                }
            }

            // Values and aliases are joined to their tag by TagId. A tag without a value gets null
            // Content, and one without aliases gets a null map. The local data version is stored
            // with the file so Import can compare versions.
            if (command.SystemTag)
            {
                List<TagInfo> tagInfos = _commandSender.SendAndGetResult<List<TagInfo>, QueryTagsCommand>(new QueryTagsCommand(), m => m.ReturnList);
                if (tagInfos?.Count > 0)
                {
                    List<TagValue> tagValues = _commandSender.SendAndGetResult<List<TagValue>, QueryTagValuesCommand>(new QueryTagValuesCommand(), m => m.ReturnList);
                    List<Alias> tagAlias = _commandSender.SendAndGetResult<List<Alias>, QueryAliasCommand>(new QueryAliasCommand(), m => m.ReturnList);
                    int dataVersion = _commandSender.SendAndGetResult<int, WELMEREL.Contract.Commands.Tags.Queries.GetDataVersionCommand>(new WELMEREL.Contract.Commands.Tags.Queries.GetDataVersionCommand(), m => m.ReturnValue);
                    List<TagModel> tagModels = tagInfos.Mapping(m => new TagModel
                    {
                        Id = m.Id,
                        ParentId = m.ParentId,
                        Category = m.Category.ToString(),
                        Type = m.Type.ToString(),
                        Data = m.Data,
                        Name = m.Name,
                        Content = tagValues?.Find(m2 => m2.TagId == m.Id)?.Content,
                        ProvinceIdAndAliasNames = tagAlias?.FindAll(m2 => m2.TagId == m.Id)?.MappingDictionary(m2 => m2.ProvinceId, m2 => m2.Name),
                    });
                    string fileName = $"{Guid.NewGuid()}.data";
                    File.WriteAllText(IOUtils.PathCombine(tempFolder, fileName), JsonConvert.SerializeObject(tagModels), System.Text.Encoding.UTF8);
                    config.TagDataVersion = dataVersion;
                    config.TagFileName = fileName;
                }
            }

            // Fbfx rows go into their own SQLite file, and the version read here becomes
            // FbfxDataVersion in the manifest.
            if (command.SystemFbfx)
            {
                List<FbfxInfo> fbfxList = _commandSender.SendAndGetResult<List<FbfxInfo>, QueryFbfxesCommand>(new QueryFbfxesCommand(), m => m.ReturnList);
                if (fbfxList?.Count > 0)
                {
                    int dataVersion = _commandSender.SendAndGetResult<int, WELMEREL.Contract.Commands.Fbfxs.Queries.GetDataVersionCommand>(new WELMEREL.Contract.Commands.Fbfxs.Queries.GetDataVersionCommand(), m => m.ReturnValue);
                    string sqliteFile = IOUtils.PathCombine(ComputerUtils.GetTemplatePath(), string.Format("_temp_export_{0}.data", Guid.NewGuid()));
                    File.WriteAllBytes(sqliteFile, Properties.Resources.db_emptyDb);
                    _commandSender.Send(new RecordTempFileOrFolderCommand
                    {
                        Type = RecordTempFileOrFolderCommand.InfoType.File,
                        Path = sqliteFile,
                    });
                    using (SQLiteConnection conn = OpenConn(sqliteFile))
                    {
                        string sql = @"
CREATE TABLE [Fbfx] (
  [Id] NVARCHAR(50) NOT NULL, 
  [ParentId] NVARCHAR(50), 
  [Name] NVARCHAR, 
  [Number] NVARCHAR, 
  [FenBuName] NVARCHAR, 
  [ProvinceId] INTEGER NOT NULL, 
  [SortNo] INTEGER NOT NULL, 
  CONSTRAINT [sqlite_autoindex_fbfxInfo_1] PRIMARY KEY ([Id]));
";
                        SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                        cmd.ExecuteNonQuery();

                        using (SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            foreach (FbfxInfo info in fbfxList)
                            {
                                string sql2 = "INSERT INTO [Fbfx] ([Id],[ParentId],[Name],[Number],[FenBuName],[ProvinceId],[SortNo]) " +
                                    "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7);";
                                SQLiteCommand cmd2 = new SQLiteCommand(sql2, conn, tran);
                                cmd2.Parameters.Add(new SQLiteParameter("@p1", info.Id));
                                cmd2.Parameters.Add(new SQLiteParameter("@p2", info.ParentId));
                                cmd2.Parameters.Add(new SQLiteParameter("@p3", info.Name));
                                cmd2.Parameters.Add(new SQLiteParameter("@p4", info.Number));
                                cmd2.Parameters.Add(new SQLiteParameter("@p5", info.FenBuName));
                                cmd2.Parameters.Add(new SQLiteParameter("@p6", info.ProvinceId));
                                cmd2.Parameters.Add(new SQLiteParameter("@p7", info.SortNo));
                                cmd2.ExecuteNonQuery();
                            }
                            tran.Commit();
                        }
                    }
                    string fileName = $"{Guid.NewGuid()}.data";
                    IOUtils.CopyFile(sqliteFile, IOUtils.PathCombine(tempFolder, fileName), true);
                    config.FbfxDataVersion = dataVersion;
                    config.FbfxFileName = fileName;
                }
            }

            // Written after every category so all file name fields are set, and placed at the
            // package root where the list handler looks for it.
            File.WriteAllText(IOUtils.PathCombine(tempFolder, _listFileName), JsonConvert.SerializeObject(config), System.Text.Encoding.UTF8);

            // Every file under the temporary folder, attachment subfolders included, becomes one
            // entry named by its path relative to the folder.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(command.OutputPakcageFileName)))
            {
                // Normalizing separators and forcing one trailing separator lets Substring strip
                // exactly the folder prefix. With folder T\x, the file T\x\list.json becomes the
                // entry list.json, which is the root name the list handler matches.
                string targetFolder = tempFolder.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                if (!targetFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    targetFolder += Path.DirectorySeparatorChar;
                }

                // Compression level 4 on SharpZipLib's scale from 0 to 9.
                zip.SetLevel(4);
                zip.Password = _zipPassword;

                byte[] buffer = new byte[4096];
                string[] filenames = Directory.GetFiles(targetFolder, "*", SearchOption.AllDirectories);
                foreach (string filename in filenames)
                {
                    // Data files and list.json come out as bare names, while attachment files keep
                    // their GUID folder prefix, which UnZip recreates.
                    string innerFilename = filename.Substring(targetFolder.Length);
                    ZipEntry entry = new ZipEntry(innerFilename);
                    entry.DateTime = DateTime.Now;
                    zip.PutNextEntry(entry);
                    using (FileStream fs = File.OpenRead(filename))
                    {
                        while (true)
                        {
                            int read = fs.Read(buffer, 0, buffer.Length);
                            if (read > 0)
                            {
                                zip.Write(buffer, 0, read);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                // Finish writes the zip's central directory before Close closes the stream over
                // the output file.
                zip.Finish();
                zip.Close();
            }
        }

        /// <summary>
        /// Reads only the manifest entry from the zip, extracting nothing, and reports which
        /// categories the package holds. Each flag mirrors the manifest check Import makes, so a
        /// category reported false here is skipped by Import.
        /// </summary>
        public void Handle(GetPackageDataListCommand command)
        {
            string listContent = null;
            using (ZipInputStream stream = new ZipInputStream(File.OpenRead(command.ZipFileName)))
            {
                stream.Password = _zipPassword;
                ZipEntry entry;
                while ((entry = stream.GetNextEntry()) != null)
                {
                    // Only an entry named exactly list.json at the root matches, and scanning
                    // stops at the first one found.
                    if (entry.Name == _listFileName)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] buffer = new byte[4096];
                            while (true)
                            {
                                int cnt = stream.Read(buffer, 0, buffer.Length);
                                if (cnt > 0)
                                {
                                    ms.Write(buffer, 0, cnt);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // The position is reset to the start before reading, because the copy
                            // loop left it at the end.
                            using (StreamReader reader = new StreamReader(ms, System.Text.Encoding.UTF8))
                            {
                                ms.Seek(0, SeekOrigin.Begin);
                                listContent = reader.ReadToEnd();
                            }
                        }
                        break;
                    }
                }
            }
            // An empty or missing manifest leaves ReturnData unassigned, and so does a manifest
            // that deserializes to null.
            if (!string.IsNullOrEmpty(listContent))
            {
                ConfigModel config = JsonConvert.DeserializeObject<ConfigModel>(listContent);
                if (config != null)
                {
                    // Templates are reported only as province and profession pairs, the same keys
                    // the caller sends back in ImportCommand.Templates. System tag and Fbfx flags
                    // need both a file name and a data version, matching what Import checks before
                    // comparing versions.
                    command.ReturnData = new GetPackageDataListCommand.ListModel
                    {
                        ProjectNames = config.ProjectFiles?.Mapping(m => m.Name),
                        Templates = config.Mbs?.Mapping(m => new GetPackageDataListCommand.TemplateModel
                        {
                            ProfessionId = m.ProfessionId,
                            ProvinceId = m.ProvinceId,
                        }),
                        UserRelation = !string.IsNullOrEmpty(config.UserRelationFileName),
                        UserSetting = !string.IsNullOrEmpty(config.UserSettingFileName),
                        UserTable = !string.IsNullOrEmpty(config.UserTableFileName),
                        UserLi = !string.IsNullOrEmpty(config.UserLiFileName),
                        UserAxis = !string.IsNullOrEmpty(config.UserAxisFileName),
                        UserPart = !string.IsNullOrEmpty(config.UserPartFileName),
                        SystemFbfx = !string.IsNullOrEmpty(config.FbfxFileName) && config.FbfxDataVersion != null,
                        SystemTag = !string.IsNullOrEmpty(config.TagFileName) && config.TagDataVersion != null,
                    };
                }
            }
        }
        #endregion
    }
}
