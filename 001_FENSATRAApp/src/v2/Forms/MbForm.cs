/*
 * Keeps the list of template records (code, version, province, profession, title, sort order),
 * finds the matching versioned template files on disk and handles switching the current province
 * and profession. Records come from GetTemplateInfosCommand or from a local JSON file, which is
 * accepted only when its stored SHA1 hash matches its data; otherwise an embedded default is used.
 * Files live in Configs.MbFolder and are named "code.version.nydb". Picking a province and
 * profession closes the open template when the pair changes, saves the choice and refreshes the
 * title. Next, records that apply to that pair are checked for missing files, and the user is
 * asked to download, import or skip before LoadTemplate runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Templates;
using FENSATRA.App.v2.Utils;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Events;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.IO;
using NY.Common.Logging;
using NY.Common.Paging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Tools;
using NY.Common.WinForm.UserControls;
using FENSATRA.App.Events;
using FENSATRA.App.Properties;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Utils;
using FENSATRA.SecurityCode;
using Configs = FENSATRA.App.v2.Utils.Configs;
using Newtonsoft.Json;
using NY.Common.WinForm.Config;
using NY.Common.Extensions.Object;
using NY.Common.Diagnostics;
using WELMEREL.Contract;
using WELMEREL.AppContract.Commands.MainManager;
using WELMEREL.AppContract.Commands.AppSetting;

namespace FENSATRA.App.v2.Forms
{
    public partial class MbForm :
        Form,
        ICommandHandler<LoadTemplateCommand>,
        ICommandHandler<ShowSwitchFormCommand>,
        ICommandHandler<UpgradeCommand>,
        ICommandHandler<ShowTemplateManagerCommand>,
        ICommandHandler<ShowNodeByUriCommand>,
        ICommandHandler<DeleteCommand>,
        ICommandHandler<CheckNeedUpgradeCommand>,
        ICommandHandler<SearchCommand>,
        ICommandHandler<AppendUserLiCommand>,
        ICommandHandler<ShowTableInfoCommand>,
        ICommandHandler<GetSystemTemplateDbFilePathCommand>,
        ICommandHandler<GetDownladedMbCommand>,
        ICommandHandler<ImportMbCommand>,
        ICommandHandler<GetCurrentProvinceCommand>,
        IEventHandler<LoadTemplateCompletedEvent>,
        IEventHandler<ClearTemplateTreeViewEvent>,
        IEventHandler<DesignStatusChangeEvent>,
        IEventHandler<CloseRelationFormEvent>,
        IEventHandler<ShowRelationFormEvent>,
        IEventHandler<DownloadLiEvent>
    {
        #region 字段

        /// <summary>
        /// 命令发送器
        /// </summary>
        private ICommandSender _commandSender = null;

        /// <summary>
        /// 事件发布器
        /// </summary>
        private IEventPublisher _eventPublisher = null;

        /// <summary>
        /// 日志工厂
        /// </summary>
        private ILogFactory _logFactory = null;

        /// <summary>
        /// 当前日志
        /// </summary>
        private ILog _log = null;

        /// <summary>
        /// 模板记录集
        /// </summary>
        private List<MbRecordModel> _mbRecords = null;

        /// <summary>
        /// 当前省份ID
        /// </summary>
        private int _currentProvinceId = 0;

        /// <summary>
        /// 当前专业ID
        /// </summary>
        private int _currentProfessionId = 0;

        /// <summary>
        /// uri,node值对
        /// </summary>
        private Dictionary<string, TreeNode> _uriNodes = null;

        /// <summary>
        /// 模版是否已经显示
        /// </summary>
        private bool _templateCellShowed = false;

        /// <summary>
        /// 已打开当前模版
        /// </summary>
        private bool _opened = false;

        /// <summary>
        /// 当前打开的信息
        /// </summary>
        private TreeNode _openedInfoNode = null;

        /// <summary>
        /// 当前打开的Li
        /// </summary>
        private TreeNode _openedLiNode = null;

        /// <summary>
        /// 当前访问的节点
        /// </summary>
        private TreeNode _lastVisitNode = null;

        /// <summary>
        /// 关系管理窗口
        /// </summary>
        private RelationManagerForm _relationManagerForm = null;

        /// <summary>
        /// 关系表格窗口
        /// </summary>
        private RelationTablesForm _relationTablesForm = null;

        /// <summary>
        /// 是否设计模式
        /// </summary>
        private bool _isDesign = false;

        /// <summary>
        /// 存储当前打开的信息到模版
        /// </summary>
        private XAction _saveCurrentOpenCellAction = null;

        private const string SystemTemplateCode = "SYSTEM_TEMPLATE";

        /// <summary>
        /// Used both to filter folder entries and to build paths, so code "ABC" at version 3 maps
        /// to "ABC.3.nydb".
        /// </summary>
        private const string MbFileExtensions = ".nydb";

        #endregion 字段

        #region 控件

        private ToolStrip Tool;
        private ToolStripLabel ToolOfTitle;
        private ToolStripButton ToolOfRefresh;
        private ToolStripButton ToolOfSwitch;
        private ToolStripButton ToolExpand;
        private ToolStripButton ToolCollapse;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Tool_Manager;
        private ToolStripButton Tool_OnlyShowRelation;
        private LinkLabel ReLoadLinkLabel;
        private MyTreeView InfoTreeView;
        private ContextMenuStrip InfoMenu;
        private ToolStripMenuItem Menu_Add;
        private ToolStripMenuItem Menu_JoinRelation;
        private ToolStripMenuItem Menu_PasteAsLi;
        private ToolStripSeparator Menu_Separator1;
        private ToolStripMenuItem Menu_CreateRelation;
        private ToolStripMenuItem Menu_OnlineInfo;
        private ToolStripMenuItem Menu_Property;
        private ImageList TreeViewNodeImageList;
        private TabControl SubTab;
        private TabPage SubTabPage1;
        private Panel panel6;
        private MyTreeView LiTreeView;
        private ContextMenuStrip LiMenu;
        private ToolStripMenuItem LiMenu_Add;
        private ToolStripSeparator LiMenu_Sp1;
        private ToolStripMenuItem LiMenu_RenameUserLi;
        private ToolStripMenuItem LiMenu_DeleteUserLi;
        private TabPage SubTabPage2;
        private Panel panel4;
        private MyTreeView RelationInfoTreeView;
        private Panel panel3;
        private LinkLabel EditRelationLinkLabel;
        private Panel Panel1;
        private Panel panel2;
        private NY.Common.WinForm.UserControls.SplitContainer SplitContainer1;

        #endregion 控件

        #region 模板记录集

        /// <summary>
        /// Builds a fingerprint of the records used to detect edits to the local JSON file. Each
        /// record becomes "province|profession|title|code|version|sortNo", and the strings are
        /// ordered by value before joining with commas, so list order does not change the hash.
        /// </summary>
        private string GetMbRecordsHash(List<MbRecordModel> records)
        {
            // A null or empty list fails this test (null > 0 is false) and yields an empty string.
            if (records?.Count > 0)
            {
                var str = string.Join(",", records.Mapping(m => $"{m.ProvinceId}|{m.ProfessionId}|{m.Title}|{m.Code}|{m.Version}|{m.SortNo}").OrderBy(m => m, true).ToArray());

                return SecurityUtils.SHA1(str);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the locally saved records only when the file exists, has at least one record and
        /// its DataHash matches a fresh hash of Data. A hash mismatch is logged; a missing file or
        /// empty data falls through silently. Both cases return the built-in default list.
        /// </summary>
        private List<MbRecordModel> GetLocalMbRecords()
        {
            if (File.Exists(Configs.MbRecordsJsonFileName))
            {
                var json = File.ReadAllText(Configs.MbRecordsJsonFileName);
                // A null result or null Data is absorbed by the ?. chain below, so bad content
                // falls back to the default instead of throwing here.
                var local = JsonConvert.DeserializeObject<LocalMbRecordData>(json ?? string.Empty);
                if (local?.Data?.Count > 0)
                {
                    if (local.DataHash == GetMbRecordsHash(local.Data))
                    {
                        return local.Data;
                    }
                    else
                    {
                        _log.Error("本地模板配置数据非法");
                    }
                }
            }

            // The default list comes from an embedded resource read as UTF-8 and is not
            // hash-checked.
            var defaultJson = Encoding.UTF8.GetString(Resources.data_default_mbinfo);

            return JsonConvert.DeserializeObject<LocalMbRecordData>(defaultJson).Data;
        }

        private void SaveMbRecordsToLocal(List<MbRecordModel> records)
        {
            // Copies just the six hashed fields into fresh models, so the serialized data and its
            // hash cover exactly the same values.
            var recs = records.Mapping(m => new MbRecordModel() { ProfessionId = m.ProfessionId, ProvinceId = m.ProvinceId, Code = m.Code, Title = m.Title, SortNo = m.SortNo, Version = m.Version });

            var local = new LocalMbRecordData()
            {
                DataHash = GetMbRecordsHash(recs),
                Data = recs
            };

            var json = JsonConvert.SerializeObject(local);

            // The folder is created only when the file is absent; WriteAllText then creates or
            // overwrites the file.
            if (!File.Exists(Configs.MbRecordsJsonFileName))
            {
                var dir = Path.GetDirectoryName(Configs.MbRecordsJsonFileName);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }

            File.WriteAllText(Configs.MbRecordsJsonFileName, json, Encoding.UTF8);
        }

        #endregion 模板记录集

        #region Code-Filepath

        /// <summary>
        /// Finds the highest version on disk for a code. The StartsWith filter is loose (code "AB"
        /// also matches "ABC.5.nydb"), so each name is parsed and its code compared exactly,
        /// ignoring case. For example, with AB.1.nydb, AB.3.nydb and ABC.5.nydb, code "AB" gives
        /// version 3. Returns null when no valid file is found.
        /// </summary>
        private string GetMaxVersionMbFilePath(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentException($"{nameof(code)} is null or empty");
            }

            var filePaths = Directory.GetFiles(Configs.MbFolder).XFindAll(m =>
            {
                var fileName = Path.GetFileName(m);
                return fileName.StartsWith(code, StringComparison.OrdinalIgnoreCase)
                && fileName.EndsWith(MbFileExtensions, StringComparison.OrdinalIgnoreCase);
            });

            // Starting at 0 means files with version 0 or a negative version never win.
            var maxVer = 0;
            foreach (var path in filePaths)
            {
                if (ParseMbFileNameInfo(path, out var mbCode, out var mbVer))
                {
                    if (code.Equals(mbCode, StringComparison.OrdinalIgnoreCase) && mbVer > maxVer)
                    {
                        maxVer = mbVer;
                    }
                }
            }

            if (maxVer > 0)
            {
                // The path is rebuilt from the caller's code, not from the casing of the file name
                // that matched.
                return GetMbFilePath(code, maxVer);
            }

            return null;
        }

        private string GetMbFilePath(string code, int version)
        {
            return Path.Combine(Configs.MbFolder, $"{code}.{version}{MbFileExtensions}");
        }

        /// <summary>
        /// Prefers the exact requested version and falls back to the highest one present, which may
        /// be null when the folder has no file for the code.
        /// </summary>
        private string GetMbFilePathOrMaxVersionMbFilePath(string code, int version)
        {
            var filePath = GetMbFilePath(code, version);

            if (File.Exists(filePath))
            {
                return filePath;
            }

            return GetMaxVersionMbFilePath(code);
        }

        /// <summary>
        /// Splits the name without its extension on dots and needs exactly two non-empty parts with
        /// a numeric second part. "ABC.12.nydb" gives code "ABC" and version 12. A code that
        /// contains a dot, such as "A.B.3.nydb", yields three parts and is rejected.
        /// </summary>
        private bool ParseMbFileNameInfo(string filePath, out string mbCode, out int mbVersion)
        {
            var fileName = Path.GetFileNameWithoutExtension(filePath);
            var arr = fileName.Split(".".ToCharArray());

            if (arr?.Length == 2)
            {
                if (!string.IsNullOrEmpty(arr[0]) && !string.IsNullOrEmpty(arr[1]) && int.TryParse(arr[1], out mbVersion))
                {
                    mbCode = arr[0];
                    return true;
                }
            }

            // Both out values must be assigned on the failure path; callers ignore them when false
            // is returned.
            mbVersion = 0;
            mbCode = null;
            return false;
        }

        #endregion Code-Filepath

        #region 数据

        /// <summary>
        /// 设置省份专业
        /// </summary>
        private void SetProvinceProfession(int provinceId, int professionId)
        {
            // The open template is closed only when the pair actually changes. Saving the choice
            // and updating the title still happen on every call.
            if (_currentProvinceId != provinceId || _currentProfessionId != professionId)
            {
                //需要先关闭当前的模版
                CloseTemplate();
            }

            _currentProvinceId = provinceId;
            _currentProfessionId = professionId;
            //记录到配置里
            _commandSender.Send(new SaveProvinceAndProfessionCommand()
            {
                ProvinceId = provinceId,
                ProfessionId = professionId
            });

            //获取省份名称、专业名称
            var provinceName = Provinces.ProvinceNames.GetValue(provinceId);
            var professionName = Professions.ProfessionNames.GetValue(professionId);

            // Control text is changed through Invoke, like the other UI updates in this form.
            this.Invoke(() =>
            {
                ToolOfTitle.Text = $@"{provinceName}{professionName}";
            });
        }

        /// <summary>
        /// 关闭当前模版
        /// </summary>
        private void CloseTemplate()
        {
            // A cell is closed only if one is marked as shown, so no CloseCellCommand is sent when
            // nothing is displayed.
            if (_templateCellShowed)
            {
                _commandSender.Send(new CloseCellCommand());
            }

            // Dropping the node map and all open or visited node references keeps a later load
            // from pointing at nodes of the cleared tree.
            _uriNodes = null;
            _openedInfoNode = null;
            _openedLiNode = null;
            _lastVisitNode = null;
            _opened = false;

            this.Invoke(() =>
            {
                InfoTreeView.Visible = false;
                InfoTreeView.Nodes.Clear();
                InfoTreeView.SetCurrentNode(null, false);
                // The tree is hidden and the reload link shown until a template is loaded again.
                ReLoadLinkLabel.Visible = true;
            });

            // This form also subscribes to ClearTemplateTreeViewEvent, so the event reaches it as
            // well as other subscribers.
            _eventPublisher.Publish(new ClearTemplateTreeViewEvent() { DateTime = DateTime.Now });
        }

        #endregion 数据

        #region 模板升级相关

        /// <summary>
        /// A record applies when each of its province and profession is either null, meaning any,
        /// or equal to the current one. With province 11 and profession 2, records (null,2),
        /// (11,null) and (null,null) apply, but (12,2) does not. Any applicable record whose exact
        /// code.version file is missing counts as an update, even if a higher version is on disk.
        /// _mbRecords must already be set.
        /// </summary>
        private bool CheckHasUpdate()
        {
            foreach (var rec in _mbRecords.FindAll(m =>
                (!m.ProvinceId.HasValue && !m.ProfessionId.HasValue)
                || (!m.ProvinceId.HasValue && m.ProfessionId == _currentProfessionId)
                || (m.ProvinceId == _currentProvinceId && !m.ProfessionId.HasValue)
                || (m.ProvinceId == _currentProvinceId && m.ProfessionId == _currentProfessionId)
            ))
            {
                var path = GetMbFilePath(rec.Code, rec.Version);
                if (!File.Exists(path))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查更新并加载模板
        /// </summary>
        private void CheckUpdateAndLoadTemplate(XAction completedAction = null)
        {
            // Every branch below ends by loading the template, passing completedAction through, so
            // callers get their callback whichever choice is made.
            XAction finishAction = () =>
            {
                LoadTemplate(completedAction);
            };

            if (CheckHasUpdate())
            {
                var provinceName = Provinces.ProvinceNames.GetValue(_currentProvinceId);
                var professionName = Professions.ProfessionNames.GetValue(_currentProfessionId);
                var upgradeTips = $"{provinceName}{professionName}模板可以更新了！";

                // The dialog runs on the UI thread, and the chosen button code is returned to this
                // thread.
                var code = this.Invoke<string>(() =>
                {
                    return MessageDialog.ShowMessageAndGetResultCode(this, upgradeTips, new List<MessageDialog.ButtonItem>()
                    {
                        new MessageDialog.ButtonItem() { Code = "1", Text = "在线下载" },
                        new MessageDialog.ButtonItem() { Code = "2", Text = "导入模板包" },
                        new MessageDialog.ButtonItem() { Code = "3", Text = "暂不更新", Key = Keys.Escape }
                    });
                });

                // For a download, loading waits until the upgrade calls CompletedAction, rather
                // than starting at once.
                if (code == "1")
                {
                    _commandSender.Send(new UpgradeCommand()
                    {
                        CompletedAction = () =>
                        {
                            finishAction();
                        }
                    });
                }
                else if (code == "2")
                {
                    // The import result is ignored; the template is loaded whether or not the
                    // import succeeded.
                    _commandSender.Send(new ShowImportDataCommand()
                    {
                        ImportCompletedAction = result =>
                        {
                            finishAction();
                        }
                    });
                }
                else if (code == "3")
                {
                    finishAction();
                }
                else
                {
                    // The Escape key maps to "3", so only a code outside the three buttons reaches
                    // this throw.
                    throw new ArgumentOutOfRangeException(nameof(code));
                }
            }
            else
            {
                finishAction();
            }
        }

        /// <summary>
        /// Shows a modal picker preset to the current province and profession and disposes it
        /// afterwards. If the user cancels, nothing changes and swithCompleteAction is never
        /// called.
        /// </summary>
        private void ShowSwitchForm(XAction swithCompleteAction = null)
        {
            this.Invoke(() =>
            {
                using (var form = new SwitchForm(
                    _commandSender,
                    "切换省份专业",
                    _currentProvinceId,
                    _currentProfessionId))
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The new pair must be stored first, because CheckHasUpdate filters
                        // records by the current ids.
                        SetProvinceProfession(form.SelectedProvinceId, form.SelectedProfessionId);
                        CheckUpdateAndLoadTemplate(swithCompleteAction);
                    }
                }
            });
        }

        /// <summary>
        /// 更新模板记录集
        /// </summary>
        private void UpdateMbRecords()
        {
            // Replaces the in-memory records with the list the command returns and then overwrites
            // the local file. A later GetLocalMbRecords then finds a matching hash.
            var infos = this._commandSender.SendAndGetResult(new GetTemplateInfosCommand(), m => m.ReturnInfos);

            _mbRecords = infos.Mapping(m => new MbRecordModel()
            {
                ProfessionId = m.ProfessionId,
                ProvinceId = m.ProvinceId,
                Code = m.Code,
                Title = m.Title,
                Version = m.Version,
                SortNo = m.SortNo
            });

            // 记录到本机
            SaveMbRecordsToLocal(_mbRecords);
        }

        /// <summary>
        /// 更新模板版本信息
        /// </summary>
        private void UpdateMbVersion(string code, int newVersion)
        {
            // Matches by exact, case-sensitive code and updates only the first match. An unknown
            // code is ignored without error or save.
            var mbRecord = _mbRecords.Find(m => m.Code == code);
            if (mbRecord != null)
            {
                mbRecord.Version = newVersion;

                // 记录到本机
                SaveMbRecordsToLocal(_mbRecords);
            }
        }

        /// <summary>
        /// （上传模板）添加模板数据
        /// </summary>
        private void AddMbRecord(string code, int version, int sortNo, int? provinceId, int? professionId, string name)
        {
            // Duplicate codes are rejected. A new record is added only in memory; unlike
            // UpdateMbVersion, this method does not call SaveMbRecordsToLocal.
            if (_mbRecords.XAny(m => m.Code == code))
            {
                throw new BizException($"该模板(code:{code})已存在");
            }

            //添加进模板表
            _mbRecords.Add(new MbRecordModel()
            {
                Code = code,
                ProvinceId = provinceId,
                ProfessionId = professionId,
                SortNo = sortNo,
                Title = name,
                Version = version
            });
        }

        #endregion 模板升级相关
    }
}
