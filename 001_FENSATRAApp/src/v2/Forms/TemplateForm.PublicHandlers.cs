/*
 * Handles the template browser's share of the command and event bus: switching province and
 * profession with an optional upgrade prompt, answering lookups for template infos and Li items,
 * and appending picked user Li items to project tables. Most query handlers read in-memory lists
 * such as _officialInfos, _officialLies, _onlineTemplateInfos and _userLies, which the
 * LoadTemplateCompletedEvent handler fills, so their answers depend on that load. Paths arrive as
 * slash-separated strings whose first segment picks the official or online source and whose later
 * segments become TemplatePathNodeModel parts. Loading progress lives in shared flags that
 * LoadTemplate and the load callbacks test before finishing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NY;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Ioc;
using NY.Common.Patterns;
using NY.Common.Templates.Templating;
using NY.Common.WinForm;
using NY.Common.WinForm.Common;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Menus;
using NY.Common.WinForm.TaskDialogs;
using NY.Common.WinForm.WaitDialogs;
using FENSATRA.App.v2.Forms.Commands;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.Queries;
using FENSATRA.App.v2.Forms.Relations;
using FENSATRA.Cell;
using WELMEREL.AppContract.Commands;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.Messages;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.ProjectExampleManager;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.RelationManager;
using WELMEREL.AppContract.Commands.TecentCloud;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.TemplateManager.Models;
using WELMEREL.AppContract.Commands.UserTemplates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Commands.Templates.Queries;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Tags;
using WELMEREL.Contract.Logging;
using Reception.CoreLibrary.LlbUtils;

namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    ///     模板
    /// </summary>
    public partial class TemplateForm : Form,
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
        /// Records the province and then either runs the debug load or, when all six loading flags
        /// are already true, finishes through _HandleLoadTemplateCompleted. When any flag is still
        /// false nothing more happens here, and finishing is left to the load callbacks. The
        /// upgrade handler calls this with a null command, so the helper can receive null from that
        /// path.
        /// </summary>
        private void LoadTemplate(int provinceId, int professionId, ShowSwitchFormCommand command)
        {
            _currentProvinceId = provinceId;
            // Comparing first means a switch that changes only the province does not run the
            // profession-change handling.
            if (_currentProfessionId != professionId)
            {
                OnCurrentProfessionChange(professionId);
            }

            if (_isDebug)
            {
                LoadForDebug();
            }
            else
            {
                // This check includes _cloudInfosCompleted; the user-Li callback in the load
                // handler tests only five of these flags.
                if (_loadSetsCompleted && _loadLiesCompleted && _loadInfosCompleted && _loadOnlineTemplateInfosCompleted && _loadUserLiesCompleted && _cloudInfosCompleted)
                {
                    _HandleLoadTemplateCompleted(command);
                }
            }
        }

        #region 切换省份、专业

        /// <summary>
        /// Shows the switch dialog preselected with the saved province and profession. On OK every
        /// path ends in finishAction, either at once or after an upgrade or import the user picks.
        /// On cancel CompletedAction runs at once and no load is requested.
        /// </summary>
        public void Handle(ShowSwitchFormCommand command)
        {
            //之后所有动作都要等操作结果，所以显示操作窗口已非异步操作
            var appSetting = _commandSender.Send<GetAppSettingCommand, GetAppSettingCommand.Setting>();
            using (var switchForm = new SwitchForm("切换省份专业", appSetting.ProvinceId, appSetting.ProfessionId))
            {
                switchForm.StartPosition = FormStartPosition.CenterScreen;
                if (switchForm.ShowDialog(this) == DialogResult.OK)
                {
                    var provinceId = switchForm.SelectedProvinceId;
                    var professionId = switchForm.SelectedProfessionId;
                    // Shared tail of every OK path: the selection is saved before the title is
                    // updated and the load is sent. The caller's CompletedAction is only forwarded
                    // into that LoadTemplateCommand, so it runs when the load reports completion,
                    // not when this handler returns.
                    var finishAction = new NY.Common.Delegates.Action(() =>
                    {
                        _commandSender.Send(new SaveProvinceAndProfessionCommand { ProvinceId = provinceId, ProfessionId = professionId }); //如果下载新模板保存的省份专业是新的，所以要重新保存
                        UpdateText();
                        _commandSender.Send(new LoadTemplateCommand { ProvinceId = provinceId, ProfessionId = professionId, CompletedAction = () => command.CompletedAction?.Invoke() });
                    });
                    // With an upgrade available the user chooses among three buttons. For codes 1
                    // and 2 finishAction runs only when the sent command invokes its callback, so
                    // if that command never calls back, no load happens and the caller is never
                    // notified.
                    if (CheckNeedUpgrade(provinceId, professionId, false))
                    {
                        var provinceName = Provinces.ProvinceNames.GetValue(provinceId);
                        var professionName = Professions.ProfessionNames.GetValue(professionId);
                        var upgradeTips = string.Format("{0}{1}模板可以更新了！", provinceName, professionName);
                        // The button codes drive the switch below: 1 sends UpgradeCommand, 2 opens
                        // the import dialog, and 3 skips the update and is also the answer for the
                        // Escape key.
                        var resultCode = FormExtensions.Invoke(this, () => MessageDialog.ShowMessageAndGetResultCode(this, upgradeTips, new List<MessageDialog.ButtonItem> {
                              new MessageDialog.ButtonItem()
                              {
                                  Code="1",
                                  Text="在线下载"
                              },
                              new MessageDialog.ButtonItem()
                              {
                                  Code="2",
                                  Text="导入模板包"
                              },
                              new MessageDialog.ButtonItem()
                              {
                                  Code="3",
                                  Text="暂不更新",
                                  Key=Keys.Escape
                              }
                          }));
                        switch (resultCode)
                        {
                            case "1":
                                // The upgrade handler calls this callback after its own reload and
                                // template load, so finishAction then saves the selection and
                                // requests another load.
                                _commandSender.Send(new UpgradeCommand
                                {
                                    ProvinceId = provinceId,
                                    ProfessionId = professionId,
                                    CompletedAction = () =>
                                    {
                                        finishAction();
                                    }
                                });
                                break;
                            case "2":
                                // The import dialog reports back through FinishAction, which
                                // likewise leads to finishAction.
                                _commandSender.Send(new ShowImportDataCommand
                                {
                                    FinishAction = () =>
                                    {
                                        finishAction();
                                    }
                                });
                                break;
                            case "3":
                                finishAction();
                                break;
                            default:
                                // Any code other than the three defined buttons throws, leaving
                                // finishAction and the caller's CompletedAction unrun.
                                throw new ArgumentOutOfRangeException("code");
                        }
                    }
                    else
                    {
                        finishAction();
                    }
                }
                else
                {
                    // Cancelling the dialog still notifies the caller so it does not wait for a
                    // load that never starts.
                    command.CompletedAction?.Invoke();
                }
            }
        }

        #endregion

        #region 升级

        /// <summary>
        /// Upgrades the package for the given province and profession, then reloads province and
        /// profession data. Only after that reload calls back are the log entry written, the
        /// template view reloaded and the caller notified. The upgrade's result is not read, so the
        /// reload is sent whatever result it returns.
        /// </summary>
        public void Handle(UpgradeCommand command)
        {
            _commandSender.Send<UpgradeTemplateCommand, UpgradeTemplateCommand.Result>(new UpgradeTemplateCommand { ProvinceId = command.ProvinceId, ProfessionId = command.ProfessionId });
            _commandSender.Send<ReloadProvinceAndProfessionCommand, ReloadProvinceAndProfessionCommand.Result>(new ReloadProvinceAndProfessionCommand
            {
                CompletedAction = () =>
                {
                    // The remembered path node is cleared before the template list is announced
                    // again, the same pair of steps the manager and node handlers use.
                    _currentTemplatePathNodeCurrentSelectedNode = null;
                    NY.Common.Messenger.Default.Send("ShowCellFormControlTemplateList");
                    // The log names the locally stored version under the key template + six-digit
                    // province + six-digit profession + Version; province 12 with profession
                    // 840006 gives template000012840006Version. The newest version comes from
                    // QueryNewestVersion.
                    _commandSender.Send(new AddLogItemCommand
                    {
                        Text = string.Format(
                            "【{0}】{1}行业的工程量清单计价标准软件模板包，已经更新至【{2}】，现在的最新版本为【{3}】。",
                            Provinces.ProvinceDisplayNames.GetValue(command.ProvinceId),
                            Professions.ProfessionNames.GetValue(command.ProfessionId),
                            LocalData.GetText(string.Format("template{0}{1}Version", command.ProvinceId.ToString("000000"), command.ProfessionId.ToString("000000"))),
                            QueryNewestVersion())
                    });
                    // CompletedAction runs right after LoadTemplate returns; if loading flags are
                    // still false, that is before the load itself has finished.
                    LoadTemplate(command.ProvinceId, command.ProfessionId, null);
                    command.CompletedAction?.Invoke();
                }
            });
        }

        #endregion

        #region 显示模板管理界面

        /// <summary>
        /// Reopens the template list for the province and profession already stored, reusing
        /// LoadTemplateCommand with no CompletedAction attached.
        /// </summary>
        public void Handle(ShowTemplateManagerCommand command)
        {
            _currentTemplatePathNodeCurrentSelectedNode = null;
            NY.Common.Messenger.Default.Send("ShowCellFormControlTemplateList");
            UpdateText();
            //加载模板数据，切换省份专业时也会调用此函数
            _commandSender.Send(new LoadTemplateCommand()
            {
                ProvinceId = _currentProvinceId,
                ProfessionId = _currentProfessionId
            });
        }

        #endregion

        #region 显示指定模板节点

        /// <summary>
        /// Navigates to a template node from a slash-separated path. If the list for the chosen
        /// source is empty, it requests a load and defers navigation until the next
        /// LoadTemplateCompletedEvent. CompletedAction runs once navigation is done or scheduled,
        /// and also for a null path. Exceptions are logged and passed to ExceptionAction, and
        /// CompletedAction is then skipped.
        /// </summary>
        public void Handle(ShowNodeByUriCommand command)
        {
            try
            {
                _currentTemplatePathNodeCurrentSelectedNode = null;
                var path = command.Path;
                if (path is object)
                {
                    var pathParts = path.Split(new[] { '/' });
                    // The first segment must form an absolute Uri; otherwise the constructor
                    // throws UriFormatException and the catch below routes it to ExceptionAction.
                    var uri = new Uri(pathParts[0]); //第一个为模板工程_节
                    var infoPathParts = pathParts.Skip(1).ToArray();
                    // Only the nyems1 scheme selects the official infos; any other scheme uses the
                    // online template infos and switches to the template tab.
                    var isOfficialInfo = uri.Scheme == "nyems1"; //T1、T2区分
                    if (!isOfficialInfo)
                    {
                        tvTemplateSheetOperation.SelectedTab = tabTemplateSheetTemplate;
                    }
                    //检查模板是否已经加载
                    if (isOfficialInfo && _officialInfos.Any() || !isOfficialInfo && _onlineTemplateInfos.Any())
                    {
                        // Reached when the chosen source already has items; because && binds
                        // tighter than ||, the test means official with official infos present, or
                        // non-official with online infos present.
                        ProcessShowInformationByPathArgument(infoPathParts, isOfficialInfo);
                    }
                    else
                    {
                        _commandSender.Send(new ShowTemplateManagerCommand());
                        // The registered handler navigates with the segments captured above once
                        // the load event arrives, and returns false like every event handler in
                        // this file.
                        RegisterEventHandler<LoadTemplateCompletedEvent>(e =>
                        {
                            ProcessShowInformationByPathArgument(infoPathParts, isOfficialInfo);
                            return false;
                        });
                    }
                    // The selection is cleared again after navigation was handled or scheduled,
                    // and then the template list is announced.
                    _currentTemplatePathNodeCurrentSelectedNode = null;
                    NY.Common.Messenger.Default.Send("ShowCellFormControlTemplateList");
                }
                command.CompletedAction?.Invoke();
            }
            catch (Exception ex)
            {
                NYLog.Error(ex);
                command.ExceptionAction?.Invoke(ex);
            }
        }

        #endregion

        #region 查找清单项

        public void Handle(FindInfoByUriCommand command)
        {
            var set = _commandSender.Send<GetCurrentOpenSetCommand, GetCurrentOpenSetCommand.Result>()?.CurrentOpenSet;
            if (set is object)
            {
                string uri = string.Format("nyems1://set/{0}/info/{1}", set.Id, command.InfoUri.ToString());
                var queryCommand = new GetInfoByUriCommand { Uri = uri };
                _commandSender.Send(queryCommand);
                command.CompletedAction?.Invoke(queryCommand.Result);
            }
            else
            {
                command.CompletedAction?.Invoke(null);
            }
        }

        #endregion

        #region 查找清单节

        /// <summary>
        /// The first segment picks the source: officials reads official infos, any other value
        /// reads online template infos through IsUserInfo. The remaining segments become untyped
        /// parts. The answer is the info whose SortNo equals the last number of the last segment,
        /// so officials/7 returns the info with SortNo 7. First throws InvalidOperationException
        /// when no returned info has that SortNo.
        /// </summary>
        public void Handle(FindInfoByPathCommand command)
        {
            var pathParts = command.Path.Split(new[] { '/' });
            if (pathParts[0] == "officials")
            {
                var queryCommand = new GetPathDataForInfoCommand { UriParts = pathParts.Skip(1).Select(m => new TemplatePathNodeModel { Id = m }).ToList() };
                _commandSender.Send(queryCommand);

                command.CompletedAction?.Invoke(queryCommand.Result.Infos.First(m => m.SortNo == queryCommand.Result.NodeSortNoList.Last()));
            }
            else
            {
                var queryCommand = new GetPathDataForInfoCommand { UriParts = pathParts.Skip(1).Select(m => new TemplatePathNodeModel { Id = m }).ToList(), IsUserInfo = true };
                _commandSender.Send(queryCommand);
                command.CompletedAction?.Invoke(queryCommand.Result.Infos.First(m => m.SortNo == queryCommand.Result.NodeSortNoList.Last()));
            }
        }

        #endregion

        #region 查找工料机+条件

        /// <summary>
        /// Returns the Li items for an info Uri. A user set yields _userLies rows whose SortNo
        /// equals the Li id only when the set id is -1; other user sets give an empty list. An
        /// official set is resolved only when its id equals the open set's Id compared as text, and
        /// otherwise gives an empty list. Every branch assigns a list, so a normal return never
        /// leaves LiItems unassigned.
        /// </summary>
        public void Handle(GetLiesByUriCommand command)
        {
            var uri = new ProjectUri(command.InfoUri);
            if (uri.Set.IsUserSet)
            {
                if (uri.Set.Id.Equals("-1"))
                {
                    command.LiItems = _userLies.Where(m => m.SortNo == command.LiUri.Id).ToList();
                }
                else
                {
                    command.LiItems = new List<WELMEREL.Contract.Entities.TemplateUserLies.Li>();
                }
            }
            else
            {
                if (_commandSender.Send<GetCurrentOpenSetCommand, GetCurrentOpenSetCommand.Result>()
                   is GetCurrentOpenSetCommand.Result getCurrentOpenSetCommandResult
                    && getCurrentOpenSetCommandResult.CurrentOpenSet is WELMEREL.Contract.Entities.Templates.Set currentOpenSet)
                {
                    if (currentOpenSet.Id.ToString().Equals(uri.Set.Id))
                    {
                        // The path query receives the info id and the Li id as two untyped parts,
                        // and the rows it returns are converted with MappingLi.
                        var liQueryCommand = new GetPathDataForLiCommand
                        {
                            UriParts = new List<TemplatePathNodeModel>
                            {
                                new TemplatePathNodeModel{Id=uri.Info.Id},
                                new TemplatePathNodeModel{Id=command.LiUri.Id.ToString()},
                            }
                        };
                        _commandSender.Send(liQueryCommand);
                        command.LiItems = liQueryCommand.Result.Lies.Select(m => m.MappingLi()).ToList();
                    }
                    else
                    {
                        command.LiItems = new List<WELMEREL.Contract.Entities.TemplateUserLies.Li>();
                    }
                }
                else
                {
                    command.LiItems = new List<WELMEREL.Contract.Entities.TemplateUserLies.Li>();
                }
            }
        }

        #endregion

        #region 查找单个工料机

        /// <summary>
        /// Returns the first user Li with the given Id, or null when none matches.
        /// </summary>
        public void Handle(GetUserLiByIdCommand command) => command.UserLi = _userLies.FirstOrDefault(m => m.Id == command.Id);

        #endregion

        #region 根据Uri查找工料机

        /// <summary>
        /// Splits the Uri the same way as the path handlers. For officials, a market-price-only
        /// request ignores the rest of the path and returns user Li rows with SetId -1 and SortNo
        /// 1. Otherwise the official Li path query answers.
        /// </summary>
        public void Handle(GetUserLiesByUriCommand command)
        {
            var result = command.Uri.Split(new[] { '/' });
            if (result[0] == "officials")
            {
                if (command.IsOnlyMarketPrice)
                {
                    command.LiItems = _userLies.Where(m => m.SetId == -1 && m.SortNo == 1).ToList();
                }
                else
                {
                    var queryCommand = new GetPathDataForLiCommand { UriParts = result.Skip(1).Select(m => new TemplatePathNodeModel { Id = m }).ToList() };
                    _commandSender.Send(queryCommand);
                    command.LiItems = queryCommand.Result.Lies.Select(m => m.MappingLi()).ToList();
                }
            }
            else
            {
                // Any other first segment goes through GetPathDataForLi2Command. Its rows are kept
                // only when their category is MarketPrice if IsOnlyMarketPrice is set, and all
                // rows are kept otherwise.
                var queryCommand = new GetPathDataForLi2Command { UriParts = result.Skip(1).Select(m => new TemplatePathNodeModel { Id = m }).ToList() };
                _commandSender.Send(queryCommand);
                command.LiItems = queryCommand.Result.LiDatas.Where(m => command.IsOnlyMarketPrice ? m.Category == WELMEREL.Contract.Entities.TemplateUserLies.LiCategory.MarketPrice : true).Select(m => m.MappingLi()).ToList();
            }
        }

        #endregion

        #region 查找清单节点

        /// <summary>
        /// Lists the official infos whose ParentSortNo equals the requested one; an unknown parent
        /// gives an empty list.
        /// </summary>
        public void Handle(GetInfosCommand command) => command.Infos = _officialInfos.Where(m => m.ParentSortNo == command.ParentSortNo).ToList();

        #endregion

        #region 获取清单节点及其父节点数据

        /// <summary>
        /// Builds info path data from the online template infos (mapped into the official info
        /// shape) when IsUserInfo is set, and from the official infos otherwise.
        /// </summary>
        public void Handle(GetPathDataForInfoCommand command)
        {
            var infos = command.IsUserInfo ? _onlineTemplateInfos.Select(m => m.MappingInfo()).ToList() : _officialInfos;
            // Untyped parts, with Type null or empty, are info ids. They match an info either by
            // SortNo as text or by a non-empty FolderName.
            var infoIds = command.UriParts.Where(m => m.Type is null or "").Select(m => m.Id).ToList();
            // NodeSortNoList parses the last untyped part's Id as comma-separated integers, so
            // parts 2 and 2,5 give [2, 5]. With no untyped part Last throws, and a non-numeric
            // item makes int.Parse throw FormatException. Set is a placeholder with Id -1 whose
            // version is read under the same template-plus-ids key the upgrade log uses, built
            // from the current province and profession.
            command.Result = new GetPathDataForInfoCommand.Model
            {
                Infos = infos.Where(m => infoIds.Contains(m.SortNo.ToString()) || string.IsNullOrEmpty(m.FolderName) == false && infoIds.Contains(m.FolderName)).ToList(),
                NodeSortNoList = command.UriParts.Where(m => string.IsNullOrEmpty(m.Type)).Last().Id.Split(',').Select(int.Parse).ToList(),
                Set = new WELMEREL.Contract.Entities.Templates.Set
                {
                    Id = -1,
                    SortNo = 0,
                    Code = "",
                    Name = "",
                    Version = LocalData.GetText("template" + _currentProvinceId.ToString("000000") + _currentProfessionId.ToString("000000") + "Version"),
                    UpdateTime = "",
                    Remark = ""
                }
            };
        }

        #endregion

        #region 获取工料机及其父节点数据

        /// <summary>
        /// Builds Li path data from the official lists. Untyped parts are info ids, matched by
        /// SortNo or by a non-null FolderName.
        /// </summary>
        public void Handle(GetPathDataForLiCommand command)
        {
            var infoIds = command.UriParts.Where(m => string.IsNullOrEmpty(m.Type)).Select(m => m.Id).ToList();
            // The last typed part carries the Li sort numbers after its first comma-separated
            // item, so Id 9,3,4 gives [3, 4]. When no part is typed, liNodeSortNos is null.
            var liNodeSortNos = command.UriParts.LastOrDefault(m => !string.IsNullOrEmpty(m.Type))?.Id.Split(',').Skip(1).Select(int.Parse).ToList();
            // Lies keeps official Li rows whose InfoSortNo is one of the info ids and whose SortNo
            // is one of the Li numbers. SetLi is an empty placeholder with category None and every
            // price and WithoutTax value zero. SetSheetLiDatas pairs each matching Li with the
            // official data rows that have the same InfoSortNo and LiSortNo and SetSortNo 1. This
            // gives one LiData per data row, holding the Li's identity and unit with the row's
            // prices and flags. A Li with no such row adds nothing, and one with several rows
            // appears several times.
            command.Result = new GetPathDataForLiCommand.Result
            {
                Infos = _officialInfos.Where(m => infoIds.Contains(m.SortNo.ToString()) || m.FolderName != null && infoIds.Contains(m.FolderName)).ToList(),
                NodeSortNoList = command.UriParts.Where(m => string.IsNullOrEmpty(m.Type)).Last().Id.Split(',').Select(int.Parse).ToList(),
                LiNodeSortNoList = liNodeSortNos,
                Lies = _officialLies.Where(m => infoIds.Contains(m.InfoSortNo.ToString()) && liNodeSortNos.Contains(m.SortNo)).ToList(),
                SetLi = new WELMEREL.Contract.Entities.Templates.Li
                {
                    Category = WELMEREL.Contract.Entities.Templates.LiCategory.None,
                    FolderName = "",
                    Id = 0,
                    Code = "",
                    SortNo = 0,
                    Name = "",
                    InfoSortNo = 0,
                    InformationCode = "",
                    InformationName = "",
                    InformationUnit = "",
                    Unit = "",
                    Quantity = "",
                    ProjectQuantity = 0.0,
                    UnitPrice = 0.0,
                    MarketablePrice = 0.0,
                    HaveQuantity = false,
                    DownContent = "",
                    UpContent = "",
                    CodeRange = "",
                    WithoutTax1 = 0.0,
                    WithoutTax2 = 0.0,
                    WithoutTax3 = 0.0,
                    WithoutTax4 = 0.0,
                    WithoutTax5 = 0.0,
                    WithoutTax6 = 0.0,
                    WithoutTax7 = 0.0,
                    WithoutTax8 = 0.0,
                    WithoutTax9 = 0.0,
                    WithoutTax10 = 0.0,
                    WithoutTax11 = 0.0,
                    WithoutTax12 = 0.0,
                    WithoutTax13 = 0.0,
                    WithoutTax14 = 0.0,
                    WithoutTax15 = 0.0,
                    WithoutTax16 = 0.0,
                    WithoutTax17 = 0.0,
                    WithoutTax18 = 0.0,
                    WithoutTax19 = 0.0,
                    WithoutTax20 = 0.0,
                    WithoutTax21 = 0.0,
                    WithoutTax22 = 0.0,
                    WithoutTax23 = 0.0,
                    WithoutTax24 = 0.0,
                    WithoutTax25 = 0.0,
                    WithoutTax26 = 0.0,
                    WithoutTax27 = 0.0,
                    WithoutTax28 = 0.0,
                    WithoutTax29 = 0.0,
                    WithoutTax30 = 0.0,
                    WithoutTax31 = 0.0,
                    WithoutTax32 = 0.0,
                    WithoutTax33 = 0.0,
                    WithoutTax34 = 0.0,
                    WithoutTax35 = 0.0,
                    WithoutTax36 = 0.0,
                    WithoutTax37 = 0.0,
                    WithoutTax38 = 0.0,
                    WithoutTax39 = 0.0,
                    WithoutTax40 = 0.0,
                    WithoutTax41 = 0.0,
                    WithoutTax42 = 0.0,
                    WithoutTax43 = 0.0,
                    WithoutTax44 = 0.0,
                    WithoutTax45 = 0.0,
                    WithoutTax46 = 0.0,
                    WithoutTax47 = 0.0,
                    WithoutTax48 = 0.0,
                    WithoutTax49 = 0.0,
                    WithoutTax50 = 0.0,
                    WithoutTax51 = 0.0,
                    WithoutTax52 = 0.0,
                    WithoutTax53 = 0.0,
                    QuotaCode = "",
                    GclTypeCode = "",
                    GclTypeContent = "",
                    PmTjiTypeCode = "",
                    PmTjiTypeContent = "",
                    GlCaculationFj1 = "",
                    CaculationFj1 = "",
                    CaculationFj2 = "",
                    CaculationFj3 = "",
                    CaculationFj5 = "",
                    CaculationFj6 = "",
                    CaculationFj7 = "",
                    CaculationFj8 = "",
                    CaculationFj9 = "",
                    CaculationFj10 = "",
                    CaculationFj11 = "",
                    CaculationFj12 = ""
                },
                SetSheetLiDatas = _officialLies.Where(m => infoIds.Contains(m.InfoSortNo.ToString()) && liNodeSortNos.Contains(m.SortNo)).SelectMany(m => _officialLiDatas.Where(r => r.InfoSortNo == m.InfoSortNo && r.LiSortNo == m.SortNo && r.SetSortNo == 1).Select(r => new WELMEREL.Contract.Entities.TemplateUserLies.LiData
                {
                    Category = (WELMEREL.Contract.Entities.TemplateUserLies.LiCategory)m.Category,
                    Id = m.Id,
                    Code = m.Code,
                    SortNo = m.SortNo,
                    Name = m.Name,
                    Unit = m.Unit,
                    MarketablePrice = m.MarketablePrice,
                    HaveQuantity = m.HaveQuantity,
                    DataSortNo = r.SortNo,
                    BasePrice = r.BasePrice,
                    TaxedPrice = r.TaxedPrice,
                    TaxRate = r.TaxRate,
                    TaxAmount = r.TaxAmount,
                    Price = r.Price,
                    ConversionContent = r.ConversionContent,
                    DisplayContents = r.DisplayContents,
                    HaveQuota = r.HaveQuota,
                    CanEditQuota = r.CanEditQuota,
                    ContainsTax = r.ContainsTax,
                    CanReplaceTax = r.CanReplaceTax,
                    QuotaCalculation = r.QuotaCalculation,
                    IsBaseType = r.IsBaseType,
                    CanChangePrice = r.CanChangePrice
                })).ToList()
            };
        }

        #endregion

        #region 获取工料机及其父节点数据

        /// <summary>
        /// Same shape as the official Li path handler, but built from online template data. Infos
        /// match only by SortNo, never by FolderName, and data rows are joined on InfoSortNo and
        /// LiSortNo without any set filter. Typed-part parsing and the empty SetLi placeholder are
        /// the same.
        /// </summary>
        public void Handle(GetPathDataForUserLiCommand command)
        {
            var infoIds = command.UriParts.Where(m => string.IsNullOrEmpty(m.Type)).Select(m => m.Id).ToList();
            var liNodeSortNos = command.UriParts.LastOrDefault(m => !string.IsNullOrEmpty(m.Type))?.Id.Split(',').Skip(1).Select(int.Parse).ToList();
            command.Result = new GetPathDataForUserLiCommand.Result
            {
                Infos = _onlineTemplateInfos.Select(m => m.MappingInfo()).Where(m => infoIds.Contains(m.SortNo.ToString())).ToList(),
                NodeSortNoList = command.UriParts.Where(m => string.IsNullOrEmpty(m.Type)).Last().Id.Split(',').Select(int.Parse).ToList(),
                LiNodeSortNoList = liNodeSortNos,
                Lies = _onlineTemplateLies.Where(m => infoIds.Contains(m.InfoSortNo.ToString()) && liNodeSortNos.Contains(m.SortNo)).ToList(),
                SetLi = new WELMEREL.Contract.Entities.Templates.Li
                {
                    Category = WELMEREL.Contract.Entities.Templates.LiCategory.None,
                    FolderName = "",
                    Id = 0,
                    Code = "",
                    SortNo = 0,
                    Name = "",
                    InfoSortNo = 0,
                    InformationCode = "",
                    InformationName = "",
                    InformationUnit = "",
                    Unit = "",
                    Quantity = "",
                    ProjectQuantity = 0.0,
                    UnitPrice = 0.0,
                    MarketablePrice = 0.0,
                    HaveQuantity = false,
                    DownContent = "",
                    UpContent = "",
                    CodeRange = "",
                    WithoutTax1 = 0.0,
                    WithoutTax2 = 0.0,
                    WithoutTax3 = 0.0,
                    WithoutTax4 = 0.0,
                    WithoutTax5 = 0.0,
                    WithoutTax6 = 0.0,
                    WithoutTax7 = 0.0,
                    WithoutTax8 = 0.0,
                    WithoutTax9 = 0.0,
                    WithoutTax10 = 0.0,
                    WithoutTax11 = 0.0,
                    WithoutTax12 = 0.0,
                    WithoutTax13 = 0.0,
                    WithoutTax14 = 0.0,
                    WithoutTax15 = 0.0,
                    WithoutTax16 = 0.0,
                    WithoutTax17 = 0.0,
                    WithoutTax18 = 0.0,
                    WithoutTax19 = 0.0,
                    WithoutTax20 = 0.0,
                    WithoutTax21 = 0.0,
                    WithoutTax22 = 0.0,
                    WithoutTax23 = 0.0,
                    WithoutTax24 = 0.0,
                    WithoutTax25 = 0.0,
                    WithoutTax26 = 0.0,
                    WithoutTax27 = 0.0,
                    WithoutTax28 = 0.0,
                    WithoutTax29 = 0.0,
                    WithoutTax30 = 0.0,
                    WithoutTax31 = 0.0,
                    WithoutTax32 = 0.0,
                    WithoutTax33 = 0.0,
                    WithoutTax34 = 0.0,
                    WithoutTax35 = 0.0,
                    WithoutTax36 = 0.0,
                    WithoutTax37 = 0.0,
                    WithoutTax38 = 0.0,
                    WithoutTax39 = 0.0,
                    WithoutTax40 = 0.0,
                    WithoutTax41 = 0.0,
                    WithoutTax42 = 0.0,
                    WithoutTax43 = 0.0,
                    WithoutTax44 = 0.0,
                    WithoutTax45 = 0.0,
                    WithoutTax46 = 0.0,
                    WithoutTax47 = 0.0,
                    WithoutTax48 = 0.0,
                    WithoutTax49 = 0.0,
                    WithoutTax50 = 0.0,
                    WithoutTax51 = 0.0,
                    WithoutTax52 = 0.0,
                    WithoutTax53 = 0.0,
                    QuotaCode = "",
                    GclTypeCode = "",
                    GclTypeContent = "",
                    PmTjiTypeCode = "",
                    PmTjiTypeContent = "",
                    GlCaculationFj1 = "",
                    CaculationFj1 = "",
                    CaculationFj2 = "",
                    CaculationFj3 = "",
                    CaculationFj5 = "",
                    CaculationFj6 = "",
                    CaculationFj7 = "",
                    CaculationFj8 = "",
                    CaculationFj9 = "",
                    CaculationFj10 = "",
                    CaculationFj11 = "",
                    CaculationFj12 = ""
                },
                SetSheetLiDatas = _onlineTemplateLies.Where(m => infoIds.Contains(m.InfoSortNo.ToString()) && liNodeSortNos.Contains(m.SortNo)).SelectMany(m => _onlineTemplateLiDatas.Where(r => r.InfoSortNo == m.InfoSortNo && r.LiSortNo == m.SortNo).Select(r => new WELMEREL.Contract.Entities.TemplateUserLies.LiData
                {
                    Category = (WELMEREL.Contract.Entities.TemplateUserLies.LiCategory)m.Category,
                    Id = m.Id,
                    Code = m.Code,
                    SortNo = m.SortNo,
                    Name = m.Name,
                    Unit = m.Unit,
                    MarketablePrice = m.MarketablePrice,
                    HaveQuantity = m.HaveQuantity,
                    DataSortNo = r.SortNo,
                    BasePrice = r.BasePrice,
                    TaxedPrice = r.TaxedPrice,
                    TaxRate = r.TaxRate,
                    TaxAmount = r.TaxAmount,
                    Price = r.Price,
                    ConversionContent = r.ConversionContent,
                    DisplayContents = r.DisplayContents,
                    HaveQuota = r.HaveQuota,
                    CanEditQuota = r.CanEditQuota,
                    ContainsTax = r.ContainsTax,
                    CanReplaceTax = r.CanReplaceTax,
                    QuotaCalculation = r.QuotaCalculation,
                    IsBaseType = r.IsBaseType,
                    CanChangePrice = r.CanChangePrice
                })).ToList()
            };
        }
        #endregion
        #region 检查是否需要升级

        /// <summary>
        /// An upgrade is needed when any sub-item version in the update check result has the
        /// package path for this province and profession. Two candidate paths are compared. They
        /// differ only for profession ids 840006 and 840007, whose folder segment is replaced by a
        /// fixed text. For every other profession both candidates are the same string.
        /// </summary>
        public void Handle(CheckNeedUpgradeCommand command)
        {
            command.NeedUpgrade = DratebexApiExtensions.CheckUpdates(_commandSender).SubItemVersions
                    .Any(m => m.Path == "兄弟建设规范软件/统一协议电脑端/下载内容/模板包数据/"
                    + Provinces.ProvinceDisplayNames[command.ProvinceId]
                    + "/" + Professions.ProfessionDisplayNames[command.ProfessionId] + "/模板包数据.7z"
                    //为了区分水暖水电和电气专业
                    || m.Path == @"兄弟建设规范软件/统一协议电脑端/下载内容/模板包数据/"
                    + Provinces.ProvinceDisplayNames[command.ProvinceId]
                    + "/" + (command.ProfessionId == 840006 ? "水暖（变电）" : (command.ProfessionId == 840007 ? "水暖（除变电）" : Professions.ProfessionDisplayNames[command.ProfessionId])) + "/模板包数据.7z");
        }

        #endregion
        #region 搜索工料机

        /// <summary>
        /// Passes the keyword and the display proposal to one of three search helpers chosen by
        /// category; any other category does nothing.
        /// </summary>
        public void Handle(SearchCommand command)
        {
            switch (command.SearchConditionCategory)
            {
                case SearchConditionCategory.公用工料机:
                    SearchPublicLi(command.SearchKeyword, command.SearchResultShowProposal);
                    break;
                case SearchConditionCategory.分部工程定额库:
                    SearchTag(command.SearchKeyword, command.SearchResultShowProposal);
                    break;

                case SearchConditionCategory.分部分项定额库:
                    SearchFbfx(command.SearchKeyword, command.SearchResultShowProposal);
                    break;
                default:
                    break;
            }
        }

        #endregion
        #region 追加工料机

        /// <summary>
        /// Lets the user pick a user Li or Li group and appends it to the special Li table for
        /// infos. The table info list arrives through a callback and the picker is modal. On OK,
        /// the chosen info's user Li rows are fetched through another callback, and only then are
        /// the log entry and AddTableCommand sent. On cancel nothing else runs.
        /// </summary>
        public void Handle(AppendUserLiCommand command)
        {
            _commandSender.Send(new GetUserTableInfosCommand
            {
                CompletedAction = r =>
                {
                    // The maximized parent form is only handed to the picker's constructor and is
                    // never shown here; both forms are disposed when this callback ends.
                    using var parentForm = new Form()
                    {
                        WindowState = FormWindowState.Maximized
                    };
                    // Each table info becomes a UserInfo whose Id is its Path with a fixed prefix
                    // text removed and whose Name has one fixed text replaced. ProvinceId and
                    // ProfessionId are not set and stay zero.
                    using var form = new Relations.CustomLiPickerForm(parentForm, r.Items.Select(m => new UserInfo { Id = m.Path.Replace("文件夹：", ""), Code = m.Code, Name = m.Name.Replace("全部清单", "全部工料机"), Items = m.Items }).ToList());
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        var pathModel = form.PathModel;
                        // The table and log text default to InfoCodeName/LiType:Code; InfoCodeName
                        // 0101, LiType Li and Code A1 give 0101/Li:A1. When FolderContent is
                        // non-empty and the search category is not the public Li one,
                        // FolderContent takes the place of Code.
                        var name = $"{pathModel.InfoCodeName}/{pathModel.LiType}:{pathModel.Code}";
                        if (!string.IsNullOrEmpty(pathModel.FolderContent) && pathModel.SearchCondition != SearchConditionCategory.公用工料机)
                        {
                            name = $"{pathModel.InfoCodeName}/{pathModel.LiType}:{pathModel.FolderContent}";
                        }
                        var path = pathModel.InfoCodeName;
                        try
                        {
                            _commandSender.Send(new GetUserLiesByInfoCommand
                            {
                                Uri = path,
                                CompletedAction = a =>
                                {
                                    // Keeps only rows whose Path equals, case-sensitively through
                                    // string.Compare, the cache path for this info followed by the
                                    // Li Uri built from the row's SortNo. Each kept row is wrapped
                                    // in LiData.
                                    var lies = a.Lies.Where(m => string.Compare(m.Path, $"{ProjectPath.TemplateCachePath}/{path}/tsj/{new ProjectUri(path).GetLiUri(m.SortNo)}") == 0).Select(m => new LiData(m)).ToList();
                                    var time = DateTime.Now.GetTableTimeText();
                                    // dataModel stays null for LiType None and for any unlisted
                                    // type, and AddTableCommand is still sent with that null Data.
                                    WELMEREL.AppContract.Commands.ProjectManager.AddTableCommand.DataModel dataModel = null;
                                    switch (pathModel.LiType)
                                    {
                                        case GetUserTableLiInfosCommand.LiType.None:
                                            break;
                                        case GetUserTableLiInfosCommand.LiType.Li:
                                            // The single Li must exist with the picked Code,
                                            // otherwise First throws. Its Code is then overwritten
                                            // with InfoCodeName, with 999 passed to
                                            // IfIsNullOrWhiteSpaceThen as the fallback, before it
                                            // goes into the model.
                                            lies = new List<LiData> { lies.First(m => m.Code == pathModel.Code) };
                                            lies.First().Code = pathModel.InfoCodeName.IfIsNullOrWhiteSpaceThen("999");
                                            dataModel = new WELMEREL.AppContract.Commands.ProjectManager.AddTableCommand.LiDataModel
                                            {
                                                SearchCondition = pathModel.SearchCondition,
                                                FolderContent = pathModel.FolderContent,
                                                Lie = lies.FirstOrDefault(),
                                                Item = pathModel.LiItem,
                                                LiType = pathModel.LiType
                                            };
                                            break;
                                        case GetUserTableLiInfosCommand.LiType.Group:
                                            // Group members are looked up by the name
                                            // InfoCodeName-LiName. A member without a matching row
                                            // becomes null in Lies, so Lies keeps the same count
                                            // and order as pathModel.Items.
                                            dataModel = new WELMEREL.AppContract.Commands.ProjectManager.AddTableCommand.LiGroupDataModel
                                            {
                                                SearchCondition = pathModel.SearchCondition,
                                                FolderContent = pathModel.FolderContent,
                                                Group = pathModel.GroupItem,
                                                Lies = pathModel.Items.Select(m => lies.FirstOrDefault(r => r.Name == $"{pathModel.InfoCodeName}-{m.LiName}")).ToList(),
                                                LiType = pathModel.LiType
                                            };
                                            break;
                                        default:
                                            break;
                                    }
                                    // The log entry is sent before the table is added, so it is
                                    // written even if AddTableCommand fails afterwards.
                                    _commandSender.Send(new AddLogItemCommand
                                    {
                                        Text = $"【{name}】追加至节【{path}】的工料机计价表中。"
                                    });
                                    _commandSender.Send(new AddTableCommand
                                    {
                                        Uri = ProjectPath.SpecialLiForInfo,
                                        Time = time,
                                        Text = name,
                                        Data = dataModel,
                                        ItemType = Enums.ItemType.Li
                                    });
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            // Exceptions that surface from the fetch Send are logged and not
                            // rethrown, so the refresh below still runs.
                            NYLog.Error(ex);
                        }
                        // Runs after every confirmed pick, whether or not the row was added, and
                        // passes the caller's RefreshAction along.
                        UpdateUserTemplateData(command.RefreshAction);
                    }
                }
            });
        }

        #endregion
        #region 加载模板界面数据

        /// <summary>
        /// Fills the in-memory caches for the stored province and profession and records loading
        /// progress. Official sets, Li rows and infos come first, with each Li row completed from
        /// the set Li record that has its Id. Then come user Li rows and the online sets, Li rows,
        /// Li data and infos. Last come the Fbfx, tag and cloud info preloads, whose callbacks
        /// decide when the completion helpers run. Most results are read right after their Send
        /// returns, so the order of steps matters.
        /// </summary>
        public bool Handle(LoadTemplateCompletedEvent e)
        {
            // Set before any query runs, so a callback reached later in this method already sees
            // it as true.
            _loadSetsCompleted = true;
            QueryProfessionSetsResult queryCommand = _commandSender.Send<WELMEREL.Contract.Commands.Templates.Queries.QuerySetsCommand, QueryProfessionSetsResult>(new WELMEREL.Contract.Commands.Templates.Queries.QuerySetsCommand
            {
                Sets = new List<WELMEREL.Contract.Entities.Templates.Set>()
            });
            // Update time given to Li rows that have no matching set Li record.
            DateTime date = CommonConsts.Date19800101;
            //保存sets
            _sets = queryCommand.Sets.Select(m => new TreeNodeInfo
            {
                Set = m.MappingSet()
            }).ToList();

            //保存lies
            var getLiesCommand = new GetLiesBySetCommand();
            _commandSender.Send(getLiesCommand);
            _officialLies = _commandSender.Send<GetOfficialLiesByProvinceProfessionCommand, List<WELMEREL.Contract.Entities.TemplateUserLies.Li>>(new GetOfficialLiesByProvinceProfessionCommand
            {
                ProvinceId = _currentProvinceId,
                ProfessionId = _currentProfessionId
            });
            _officialLies.ForEach(m =>
            {
                // When no set Li has this row's Id, a blank record with empty texts, zero prices
                // and the placeholder date is used, so the row's copied fields are reset rather
                // than left as they were.
                var li = getLiesCommand.Lies.GetValue(m.Id) ?? new WELMEREL.Contract.Entities.Templates.Li
                {
                    Code = "",
                    CodeRange = "",
                    GclTypeCode = "",
                    GclTypeContent = "",
                    GlCaculationFj1 = "",
                    MarketablePrice = 0,
                    Name = "",
                    PmTjiTypeCode = "",
                    PmTjiTypeContent = "",
                    ProfessionId = 0,
                    ProvinceId = 0,
                    Quantity = "",
                    UnitPrice = 0,
                    UpdateTime = date,
                    WithoutTax1 = 0,
                    WithoutTax10 = 0,
                    WithoutTax11 = 0,
                    WithoutTax12 = 0,
                    WithoutTax13 = 0,
                    WithoutTax14 = 0,
                    WithoutTax15 = 0,
                    WithoutTax16 = 0,
                    WithoutTax17 = 0,
                    WithoutTax18 = 0,
                    WithoutTax19 = 0,
                    WithoutTax2 = 0,
                    WithoutTax20 = 0,
                    WithoutTax21 = 0,
                    WithoutTax22 = 0,
                    WithoutTax23 = 0,
                    WithoutTax24 = 0,
                    WithoutTax25 = 0,
                    WithoutTax26 = 0,
                    WithoutTax27 = 0,
                    WithoutTax28 = 0,
                    WithoutTax29 = 0,
                    WithoutTax3 = 0,
                    WithoutTax30 = 0,
                    WithoutTax31 = 0,
                    WithoutTax32 = 0,
                    WithoutTax33 = 0,
                    WithoutTax34 = 0,
                    WithoutTax35 = 0,
                    WithoutTax36 = 0,
                    WithoutTax37 = 0,
                    WithoutTax38 = 0,
                    WithoutTax39 = 0,
                    WithoutTax4 = 0,
                    WithoutTax40 = 0,
                    WithoutTax41 = 0,
                    WithoutTax42 = 0,
                    WithoutTax43 = 0,
                    WithoutTax44 = 0,
                    WithoutTax45 = 0,
                    WithoutTax46 = 0,
                    WithoutTax47 = 0,
                    WithoutTax48 = 0,
                    WithoutTax49 = 0,
                    WithoutTax5 = 0,
                    WithoutTax50 = 0,
                    WithoutTax51 = 0,
                    WithoutTax52 = 0,
                    WithoutTax53 = 0,
                    WithoutTax6 = 0,
                    WithoutTax7 = 0,
                    WithoutTax8 = 0,
                    WithoutTax9 = 0
                };
                // Copies descriptive and price fields onto the official row in place, so the
                // objects in _officialLies are changed, not replaced; WithoutTax1 to WithoutTax53
                // are copied one by one.
                m.Code = li.Code;
                m.CodeRange = li.CodeRange;
                m.GclTypeCode = li.GclTypeCode;
                m.GclTypeContent = li.GclTypeContent;
                m.GlCaculationFj1 = li.GlCaculationFj1;
                m.MarketablePrice = li.MarketablePrice;
                m.Name = li.Name;
                m.PmTjiTypeCode = li.PmTjiTypeCode;
                m.PmTjiTypeContent = li.PmTjiTypeContent;
                m.Quantity = li.Quantity;
                m.UnitPrice = li.UnitPrice;
                m.UpdateTime = li.UpdateTime;
                m.WithoutTax1 = li.WithoutTax1;
                m.WithoutTax10 = li.WithoutTax10;
                m.WithoutTax11 = li.WithoutTax11;
                m.WithoutTax12 = li.WithoutTax12;
                m.WithoutTax13 = li.WithoutTax13;
                m.WithoutTax14 = li.WithoutTax14;
                m.WithoutTax15 = li.WithoutTax15;
                m.WithoutTax16 = li.WithoutTax16;
                m.WithoutTax17 = li.WithoutTax17;
                m.WithoutTax18 = li.WithoutTax18;
                m.WithoutTax19 = li.WithoutTax19;
                m.WithoutTax2 = li.WithoutTax2;
                m.WithoutTax20 = li.WithoutTax20;
                m.WithoutTax21 = li.WithoutTax21;
                m.WithoutTax22 = li.WithoutTax22;
                m.WithoutTax23 = li.WithoutTax23;
                m.WithoutTax24 = li.WithoutTax24;
                m.WithoutTax25 = li.WithoutTax25;
                m.WithoutTax26 = li.WithoutTax26;
                m.WithoutTax27 = li.WithoutTax27;
                m.WithoutTax28 = li.WithoutTax28;
                m.WithoutTax29 = li.WithoutTax29;
                m.WithoutTax3 = li.WithoutTax3;
                m.WithoutTax30 = li.WithoutTax30;
                m.WithoutTax31 = li.WithoutTax31;
                m.WithoutTax32 = li.WithoutTax32;
                m.WithoutTax33 = li.WithoutTax33;
                m.WithoutTax34 = li.WithoutTax34;
                m.WithoutTax35 = li.WithoutTax35;
                m.WithoutTax36 = li.WithoutTax36;
                m.WithoutTax37 = li.WithoutTax37;
                m.WithoutTax38 = li.WithoutTax38;
                m.WithoutTax39 = li.WithoutTax39;
                m.WithoutTax4 = li.WithoutTax4;
                m.WithoutTax40 = li.WithoutTax40;
                m.WithoutTax41 = li.WithoutTax41;
                m.WithoutTax42 = li.WithoutTax42;
                m.WithoutTax43 = li.WithoutTax43;
                m.WithoutTax44 = li.WithoutTax44;
                m.WithoutTax45 = li.WithoutTax45;
                m.WithoutTax46 = li.WithoutTax46;
                m.WithoutTax47 = li.WithoutTax47;
                m.WithoutTax48 = li.WithoutTax48;
                m.WithoutTax49 = li.WithoutTax49;
                m.WithoutTax5 = li.WithoutTax5;
                m.WithoutTax50 = li.WithoutTax50;
                m.WithoutTax51 = li.WithoutTax51;
                m.WithoutTax52 = li.WithoutTax52;
                m.WithoutTax53 = li.WithoutTax53;
                m.WithoutTax6 = li.WithoutTax6;
                m.WithoutTax7 = li.WithoutTax7;
                m.WithoutTax8 = li.WithoutTax8;
                m.WithoutTax9 = li.WithoutTax9;
            });

            //保存infos
            _commandSender.Send(new WELMEREL.Contract.Commands.Templates.Queries.QueryInfosBySetCommand());
            // Official infos use the same stored province and profession ids as the official Li
            // query above.
            _officialInfos = _commandSender.Send<GetOfficialInfosByProvinceProfessionCommand, List<WELMEREL.Contract.Entities.Templates.Info>>(new GetOfficialInfosByProvinceProfessionCommand
            {
                ProvinceId = _currentProvinceId,
                ProfessionId = _currentProfessionId
            });

            //保存用户工料机
            var preGetUserLiesCommand = new PreGetUserLiesCommand()
            {
                CompletedAction = r =>
                {
                    // The callback sets its own flag and finishes only if the other four flags it
                    // tests are true; _cloudInfosCompleted is not among them. _loadInfosCompleted,
                    // _loadLiesCompleted and _loadOnlineTemplateInfosCompleted are assigned only
                    // further down, so a callback that fires inside the Send below sees their
                    // earlier values.
                    _loadUserLiesCompleted = true;
                    if (_loadSetsCompleted && _loadLiesCompleted && _loadInfosCompleted && _loadOnlineTemplateInfosCompleted && _loadUserLiesCompleted)
                    {
                        _HandleLoadTemplateCompleted(new LoadTemplateCommand());
                    }
                }
            };
            _commandSender.Send(preGetUserLiesCommand);
            // Result is read as soon as Send returns, and its rows are converted with MappingLi.
            _userLies = preGetUserLiesCommand.Result.Lies.Select(m => m.MappingLi()).ToList();

            // The info and Li flags are marked only after the user Li request, even though the
            // official infos and Li rows were stored above.
            _loadInfosCompleted = true;
            _loadLiesCompleted = true;

            //保存在线工料机
            QueryOnlineTemplateSetsResult queryCommand2 = _commandSender.Send<WELMEREL.Contract.Commands.OnlineTemplates.Queries.QueryOnlineTemplateSetsCommand, QueryOnlineTemplateSetsResult>(new WELMEREL.Contract.Commands.OnlineTemplates.Queries.QueryOnlineTemplateSetsCommand
            {
                Sets = new List<WELMEREL.Contract.Entities.OnlineTemplates.Set>()
            });
            //保存online sets
            _onlineTemplateSets = queryCommand2.Sets.Select(m => new TreeNodeInfo
            {
                Set = new WELMEREL.Contract.Entities.Templates.Set { Code = m.Code, Id = m.Id, Name = m.Name, Version = "0.0.0.1", Remark = "", SortNo = m.SortNo, UpdateTime = new DateTime(1980, 1, 1) }
            }).ToList();

            //保存online lies
            var getOnlineLiesCommand = new GetOnlineLiesByCategoryCommand
            {
                Categories = new List<WELMEREL.Contract.Entities.OnlineTemplates.Category>
                {
                    WELMEREL.Contract.Entities.OnlineTemplates.Category.WorkerAndMachine,
                    WELMEREL.Contract.Entities.OnlineTemplates.Category.MarketPrice,
                    WELMEREL.Contract.Entities.OnlineTemplates.Category.InformationPrice
                }
            };
            // Online Li rows are requested for three categories only: worker and machine, market
            // price and information price.
            _commandSender.Send(getOnlineLiesCommand);
            _onlineTemplateLies = getOnlineLiesCommand.Lies;
            //保存onlinelidatas
            _onlineTemplateLiDatas = _commandSender.Send<WELMEREL.Contract.Commands.OnlineTemplates.Queries.GetOnlineLiDatasCommand, List<WELMEREL.Contract.Entities.OnlineTemplates.LiData>>(new WELMEREL.Contract.Commands.OnlineTemplates.Queries.GetOnlineLiDatasCommand
            {
                Lies = new List<WELMEREL.Contract.Entities.OnlineTemplates.Li>()
            });

            //保存online infos
            var queryCommand3 = new WELMEREL.Contract.Commands.OnlineTemplates.Queries.QueryOnlineInfosBySetCommand();
            _commandSender.Send(queryCommand3);
            // Infos from every online set are flattened into one list, in the dictionary's
            // enumeration order.
            _onlineTemplateInfos = queryCommand3.InfosBySet.Values.SelectMany(x => x).ToList();

            // Marked only after the online sets, Li rows, Li data and infos above have all been
            // assigned.
            _loadOnlineTemplateInfosCompleted = true;

            //保存基础定额库
            var preGetFbfxsCommand = new PreGetFbfxsCommand()
            {
                CompletedAction = r =>
                {
                    _loadFbfxsCompleted = true;
                    // The Fbfx and tag callbacks share one rule: the Fbfx helper runs only when
                    // both flags are true at callback time.
                    if (_loadTagsCompleted && _loadFbfxsCompleted)
                    {
                        _HandleLoadFbfxsCompleted(new LoadTemplateCommand());
                    }
                }
            };
            _commandSender.Send(preGetFbfxsCommand);
            // Set right after Send, whether or not the callback has fired yet, so a tag callback
            // that runs during or after its own Send finds this flag true.
            _loadFbfxsCompleted = true;

            //保存标签
            var preGetTagsCommand = new PreGetTagsCommand()
            {
                CompletedAction = r =>
                {
                    _loadTagsCompleted = true;
                    if (_loadTagsCompleted && _loadFbfxsCompleted)
                    {
                        _HandleLoadFbfxsCompleted(new LoadTemplateCommand());
                    }
                }
            };
            _commandSender.Send(preGetTagsCommand);
            // Same pattern for tags; an Fbfx callback arriving after this line finds both flags
            // true and runs the helper.
            _loadTagsCompleted = true;

            var preGetCloudInfosCommand = new PreGetCloudInfosCommand()
            {
                CompletedAction = r =>
                {
                    _cloudInfosCompleted = true;
                    // The cloud callback calls the completion helper directly, without testing any
                    // other flag.
                    _HandleLoadTemplateCompleted(new LoadTemplateCommand());
                }
            };
            _commandSender.Send(preGetCloudInfosCommand);
            return false;
        }

        #endregion
        #region 清空界面数据

        /// <summary>
        /// Clears the template tree, list view, info panel and online Li list view groups; the
        /// cached lists are not touched.
        /// </summary>
        public bool Handle(ClearTemplateTreeViewEvent e)
        {
            _tvTemplateTree.Nodes.Clear();
            ClearListViewItems();
            ClearInfo();
            ClearOnlineLiListViewGroup();

            return false;
        }

        #endregion
        #region 设计状态发生变化

        public bool Handle(DesignStatusChangeEvent e)
        {
            // Shows the active design sheet's set as Name(Version), so a set Base with version 1.2
            // gives Base(1.2). Nothing changes when there is no active sheet or its Tag is not a
            // Set, because the null-conditional Tag then fails the type pattern.
            if (_commandSender.Send<GetCurrentDesignActiveSheetCommand, GetCurrentDesignActiveSheetCommand.Result>().ActiveSheet is var activeSheet
                && activeSheet?.Tag is WELMEREL.Contract.Entities.Templates.Set set)
            {
                UpdateTextForCurrentSheet(set.Name + "(" + set.Version + ")");
            }

            return false;
        }

        #endregion
        /// <summary>
        /// The toolbar's enabled state follows enableAction. A stored relation form is disposed
        /// before the new one replaces it. If the event's form is not a ClearCacheAndDispose, the
        /// stored reference becomes null.
        /// </summary>
        public bool Handle(ShowRelationFormEvent e)
        {
            if (e.enableAction)
            {
                ToolStrip1.Enabled = true;
            }
            else
            {
                ToolStrip1.Enabled = false;
            }
            _ccdRelationForm?.Dispose();
            _ccdRelationForm = e.relationForm as ClearCacheAndDispose;
            _currentSubRelationForm = e.subRelationForm;
            _isWaitingRelation = true;

            return false;
        }

        /// <summary>
        /// Re-enables the toolbar, drops both relation form references without disposing them, and
        /// clears the waiting flag.
        /// </summary>
        public bool Handle(CloseRelationFormEvent e)
        {
            ToolStrip1.Enabled = true;
            _ccdRelationForm = null;
            _currentSubRelationForm = null;
            _isWaitingRelation = false;

            return false;
        }

        /// <summary>
        /// Stores the key of the newly selected right tab in _onlineLiDataKey; no other state
        /// changes.
        /// </summary>
        public bool Handle(RightTabChangeEvent e)
        {
            _onlineLiDataKey = e.Key;


            return false;
        }

        #region 窗体辅助方法
        /// <summary>
        /// Picker entry built by the append handler from table info items; that handler sets only
        /// Id, Code, Name and Items.
        /// </summary>
        class UserInfo
        {
            public string Id { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public int ProvinceId { get; set; }
            public int ProfessionId { get; set; }
            public List<WELMEREL.AppContract.Commands.UserTemplates.GetUserTableInfosCommand.Item> Items { get; set; }
        }
        #endregion
    }
}
