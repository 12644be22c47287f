/*
 * Builds and drives MbForm's template tree. It sorts template records into nationwide and province
 * groups, general or by profession. For each template database it reads the info items through the
 * command sender and fills InfoTreeView inside a background progress task, with every control
 * change marshalled through Invoke. Loading also fills _uriNodes, which maps each info URI to its
 * first tree node, so related items can later be resolved back to loaded nodes by URI. Selecting a
 * node leads to a home page, a permission tips page or a read-only cell view with quick-add
 * buttons, and publishes ShowInfoEvent. Attempts to edit a template are steered into adding the
 * node to the project instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using FENSATRA.App.Events;
using FENSATRA.App.v2.Forms.Templates;
using FENSATRA.App.v2.Forms.TemplateEditors;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Mbs;

namespace FENSATRA.App.v2.Forms
{
    public partial class MbForm : Form,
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
        #region 加载模板

        private void LoadTemplate(XAction completedAction = null)
        {
            // The current template is closed before rebuilding. Province and profession are copied
            // into locals, so every group filter and caption below, and the closures that capture
            // them, use the same pair.
            CloseTemplate();
            var provinceId = _currentProvinceId;
            var professionId = _currentProfessionId;
            // Maps each group caption to that group's template file paths and their records. A
            // caption is only added when at least one of its files exists.
            var mbGroupDatas = new Dictionary<string, Dictionary<string, MbRecordModel>>();
            // Resolves each record's Code and Version to a file path and keeps only paths that
            // exist on disk, so a group whose files are all missing gets no group node. Paths must
            // be distinct within a group, because Dictionary.Add rejects a repeated key.
            XAction<List<MbRecordModel>, string> addMbGroupDatas = (list, name) =>
                                                                       {
                                                                           var nvs =
                                                                               new Dictionary<string, MbRecordModel>();
                                                                           foreach (var item in list)
                                                                           {
                                                                               var path =
                                                                                   GetMbFilePathOrMaxVersionMbFilePath(
                                                                                       item.Code,
                                                                                       item.Version);
                                                                               if (File.Exists(path))
                                                                               {
                                                                                   nvs.Add(path, item);
                                                                               }
                                                                           }
                                                                           if (nvs.Count > 0)
                                                                           {
                                                                               mbGroupDatas.Add(name, nvs);
                                                                           }
                                                                       };
            // The nationwide general list leaves out the system template code, which
            // GetSystemTemplateDbFilePath resolves on its own. Each of the four lists is ordered
            // by SortNo, then Title.
            var nationalLiItems = _mbRecords.FindAll(m => m.Code!=SystemTemplateCode && m.ProvinceId == null && m.ProfessionId == null)
                .OrderBy(m => m.SortNo, true, m => m.Title, true);
            var nationalProfessionLiItems = _mbRecords.FindAll(m => m.ProvinceId == null && m.ProfessionId == professionId)
                .OrderBy(m => m.SortNo, true, m => m.Title, true);
            var provinceNationalLiItems = _mbRecords.FindAll(m => m.ProvinceId == provinceId && m.ProfessionId == null)
                .OrderBy(m => m.SortNo, true, m => m.Title, true);
            var provinceProfessionLiItems = _mbRecords.FindAll(m => m.ProvinceId == provinceId && m.ProfessionId == professionId)
                .OrderBy(m => m.SortNo, true, m => m.Title, true);
            // Captions are built from the province and profession names looked up in the id maps.
            // The four calls run in a fixed order: nationwide general, nationwide for the
            // profession, provincial general, then provincial for the profession.
            addMbGroupDatas(nationalLiItems, "全国通用");
            addMbGroupDatas(nationalProfessionLiItems,
                            string.Format("全国{0}", Professions.ProfessionNames.GetValue(professionId)));
            addMbGroupDatas(provinceNationalLiItems,
                            string.Format("{0}通用", Provinces.ProvinceNames.GetValue(provinceId)));
            addMbGroupDatas(provinceProfessionLiItems,
                            string.Format("{0}{1}", Provinces.ProvinceNames.GetValue(provinceId),
                                          Professions.ProfessionNames.GetValue(professionId)));

            // _uriNodes is replaced with a fresh map before filling. mbCount counts every selected
            // record, including records dropped above because their file was missing, and it is
            // used as the progress total.
            _uriNodes = new Dictionary<string, TreeNode>();
            var mbCount = nationalLiItems.Count + nationalProfessionLiItems.Count + provinceNationalLiItems.Count +
                          provinceProfessionLiItems.Count;
            var provinceName = Provinces.ProvinceNames.GetValue(provinceId);
            var professionName = Professions.ProfessionNames.GetValue(professionId);
            // Starts the load in DoubleProgressTaskForm. The work delegate reports two percentages
            // and a message: files finished out of all files, and items finished inside the
            // current file. Every tree change inside the delegates goes through Invoke.
            DoubleProgressTaskForm.Start((string.Format("打开{0}{1}模板", provinceName, professionName)),
                                         true, (XAction<int, int, string> progressReport,
                                                XFunc<bool> checkCancel,
                                                Form form) =>
                                                   {
                                                       var finishCount = 0;
                                                       var taskCount = mbCount;
                                                       foreach (var groupData in mbGroupDatas)
                                                       {
                                                           // A group node is created and added to the tree
                                                           // before any of its files load, so the items of each
                                                           // file attach under it.
                                                           var groupNode = CreateGroupNode(groupData.Key);
                                                           Invoke(new XAction(() => InfoTreeView.Nodes.Add(groupNode)));
                                                           foreach (var mbFileNameAndData in groupData.Value)
                                                           {
                                                               // finishCount is incremented before the file loads.
                                                               // With four files, the message reads 1/4 while the
                                                               // first file is still loading. The second value is
                                                               // -1 until the per-file callback reports.
                                                               finishCount++;
                                                               progressReport(finishCount.GetPercentage(taskCount), -1,
                                                                              string.Format(
                                                                                  "{0}/{1} 加载{2}",
                                                                                  finishCount,
                                                                                  taskCount,
                                                                                  mbFileNameAndData.Value.Code));
                                                               // The per-item callback refreshes both values and
                                                               // returns false once checkCancel reports
                                                               // cancellation. That stops the current file's tree.
                                                               // The loop then moves on to the next file, whose
                                                               // load stops again at its first report if
                                                               // checkCancel still returns true.
                                                               LoadTreeView(groupNode,
                                                                            mbFileNameAndData.Key,
                                                                            mbFileNameAndData.Value.Code,
                                                                            mbFileNameAndData.Value.Version,
                                                                            (total, current) =>
                                                                                {
                                                                                    progressReport(finishCount.GetPercentage(taskCount),
                                                                                                   current.GetPercentage(total),
                                                                                                   string.Format(
                                                                                                       "{0}/{1} 加载{2}({3}/{4})",
                                                                                                       finishCount,
                                                                                                       taskCount,
                                                                                                       mbFileNameAndData.
                                                                                                           Value.Code,
                                                                                                       current,
                                                                                                       total));
                                                                                    if (checkCancel())
                                                                                    {
                                                                                        return false;
                                                                                    }
                                                                                    return true;
                                                                                });
                                                           }
                                                       }
                                                   },
                                         (Form form) =>
                                             {
                                                 // On success the tree is shown, the reload link is
                                                 // hidden and every top-level group node is expanded
                                                 // on the UI thread.
                                                 Invoke(new XAction(() =>
                                                                        {
                                                                            InfoTreeView.Visible = true;
                                                                            ReLoadLinkLabel.Visible = false;
                                                                            foreach (TreeNode node in
                                                                                InfoTreeView.Nodes)
                                                                            {
                                                                                node.Expand();
                                                                            }
                                                                        }));
                                                 // _opened and LoadTemplateCompletedEvent follow the
                                                 // UI update. completedAction runs last, so callers
                                                 // see the filled tree.
                                                 _opened = true;
                                                 _eventPublisher.Publish(new LoadTemplateCompletedEvent());
                                                 if (completedAction != null)
                                                 {
                                                     completedAction();
                                                 }
                                             }, (exception, form) =>
                                                    {
                                                        // On failure the exception is logged and shown over
                                                        // the progress form, and ReLoadLinkLabel replaces
                                                        // the tree.
                                                        _log.Error(exception);
                                                        MessageBox.Show(form, exception.Message, "错误提示");
                                                        Invoke(new XAction(() =>
                                                                               {
                                                                                   InfoTreeView.Visible = false;
                                                                                   ReLoadLinkLabel.Visible = true;
                                                                               }));
                                                    }, (form) =>
                                                           {
                                                               // The last callback makes the same swap to
                                                               // ReLoadLinkLabel without showing a message.
                                                               Invoke(new XAction(() =>
                                                                                      {
                                                                                          InfoTreeView.Visible = false;
                                                                                          ReLoadLinkLabel.Visible = true;
                                                                                      }));
                                                           },
                                         _log, 500);
        }

        private string GetSystemTemplateDbFilePath()
        {
            // When a record carries the system template code, its recorded version picks the file.
            // Without such a record, the highest available version file of that code is used.
            var m = _mbRecords.Find(item => item.Code == SystemTemplateCode);
            if(m!=null)
            {
                return GetMbFilePathOrMaxVersionMbFilePath(m.Code, m.Version);
            }
            return GetMaxVersionMbFilePath(SystemTemplateCode);
        }

        private TreeNode CreateNode(TreeNodeData data)
        {
            var node = new TreeNode();
            node.Text = data.Info.Name;
            // Name joins template code and info id, so items with the same id from different
            // template files get different names. Icons are looked up by the InfoType's name in
            // both the normal and the selected state.
            node.Name = string.Format("{0}_{1}", data.MbCode, data.Info.Id);
            node.Tag = data;
            var key = data.Info.InfoType.ToString();
            node.ImageKey = key;
            node.SelectedImageKey = key;
            return node;
        }

        private TreeNode CreateGroupNode(string name)
        {
            var node = new TreeNode();
            node.Text = name;
            // Group nodes have an empty Name and no Tag. ShowNodeContent treats a missing Tag as
            // the home page, and ShowCurrentNodePropertyEdit ignores such nodes.
            node.Name = "";
            node.ImageKey = "home";
            node.SelectedImageKey = "home";
            return node;
        }

        private void LoadTreeView(TreeNode node, string mbFileName, string mbCode, int mbVerion, XFunc<bool, int, int> progressAndCheckCancel)
        {
            // Reads every info item of one template database. Each item is wrapped in a
            // TreeNodeData carrying the file, code and version it came from.
            var ms = _commandSender.SendAndGetResult(new QueryAllInfosCommand
                                                    {
                                                        DbFileName = mbFileName
                                                    }, m => m.ReturnInfos);
            var infos = ms?.Mapping(m => new TreeNodeData(_commandSender, m, mbFileName, mbCode, mbVerion));
            #region progressAndCheckCancel
            // percentOneAmount is one percent of the item count, rounded down. For 250 items it is
            // 2, so progressAndCheckCancel runs after every second item. For fewer than 100 items
            // it is 0, and every item reports.
            var infoAmount = infos.Count;
            var percentOneAmount = (infoAmount / 100);
            var addAmount = 0;
            var lastReportIndex = 0;
            XFunc<bool> addOneActionAndCheckContinue = () =>
            {
                addAmount++;
                // The item that brings addAmount to infoAmount always reports, so the final count
                // reaches the callback. lastReportIndex remembers where the last report happened.
                if (addAmount >= infoAmount || addAmount - lastReportIndex >= percentOneAmount)
                {
                    lastReportIndex = addAmount;
                    if (!progressAndCheckCancel(infoAmount, addAmount))
                    {
                        return false;
                    }
                }
                return true;
            };
            #endregion
            // Roots are items with an empty ParentId, ordered by SortNo. Each root is added under
            // the group node on the UI thread, registered by URI, counted, and then its subtree is
            // loaded depth-first. A false from counting or from the subtree ends this file.
            var rootInfos = infos.FindAll(m => string.IsNullOrEmpty(m.Info.ParentId)).OrderBy(m => m.Info.SortNo, true);
            foreach (var info in rootInfos)
            {
                TreeNode infoNode = null;
                Invoke(new XAction(() =>
                                       {
                                           infoNode = CreateNode(info).AddTo(node);
                                       }));
                // When a URI is already mapped, from an earlier file or an earlier item, the first
                // node keeps the entry.
                if (!_uriNodes.ContainsKey(info.Info.InfoUri))
                {
                    _uriNodes.Add(info.Info.InfoUri, infoNode);
                }
                if(!addOneActionAndCheckContinue())
                {
                    return;
                }

                if (!LoadTreeView(infoNode, infos, addOneActionAndCheckContinue))
                {
                    return;
                }
            }
        }

        private bool LoadTreeView(TreeNode infoNode, List<TreeNodeData> infos, XFunc<bool> addOneActionAndCheckContinue)
        {
            // Depth-first step: children are the items whose ParentId equals this node's info id,
            // found by scanning the whole list at each level and ordered by SortNo. A false from
            // any level is passed straight up, so a cancel unwinds the entire recursion.
            var infoData = (TreeNodeData)infoNode.Tag;
            var childInfos = infos?.FindAll(m => m.Info.ParentId == infoData.Info.Id)
                ?.OrderBy(m => m.Info.SortNo, true);
            if (childInfos?.Count > 0)
            {
                foreach (var info in childInfos)
                {
                    TreeNode subInfoNode = null;
                    Invoke(new XAction(() =>
                                           {
                                               subInfoNode = CreateNode(info).AddTo(infoNode);
                                           }));
                    // Registration uses the same first-node-wins rule as for roots.
                    if (!_uriNodes.ContainsKey(info.Info.InfoUri))
                    {
                        _uriNodes.Add(info.Info.InfoUri, subInfoNode);
                    }
                    if (!addOneActionAndCheckContinue())
                    {
                        return false;
                    }

                    if (!LoadTreeView(subInfoNode, infos, addOneActionAndCheckContinue))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region 编辑/显示内容


        private void ShowCurrentNodePropertyEdit()
        {
            // Returns without a dialog when no node is current, when the Tag is not TreeNodeData
            // (group nodes), when Info is null, or for ReadMe items.
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }
            var data = node.Tag as TreeNodeData;
            if (data == null)
            {
                return;
            }
            var info = data.Info;
            if (info == null)
            {
                return;
            }
            if (info.InfoType == InfoType.ReadMe)
            {
                return;
            }
            // The dialog opens with the item's name and current FbfxId. Only an OK result stores
            // the returned id through SaveFbfxId; any other result leaves it unchanged. The using
            // block disposes the dialog either way.
            using (var dialog = new EditNodeDialog(_commandSender, _eventPublisher, _logFactory, 
                info.Name,
                info.FbfxId))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    data.SaveFbfxId(dialog.ReturnFbfxId);
                }
            }
        }

        private void SetInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            // The style is compared first, so Invoke is only used when the style actually changes.
            if (InfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(new XAction(() => InfoTreeView.CurrentNodeFontStyle = fontStyle));
            }
        }

        private void SetInfoTreeViewCurrent(bool status)
        {
        }

        private void LoadRelationInfos(TreeNode node)
        {
            // The relation list is cleared and its edit link disabled before any check. Every
            // early return below therefore leaves an empty list and a disabled link.
            Invoke(new XAction(()=>
                                   {
                                       RelationInfoTreeView.Nodes.Clear();
                                       EditRelationLinkLabel.Enabled = false;
                                   }));
            var nodeData = node.Tag as TreeNodeData;
            var info = nodeData?.Info;
            if (info == null)
            {
                return;
            }
            // Relations are only shown for UnStatTable item types, and only for leaf nodes.
            // Enabling the edit link comes after these checks.
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                return;
            }
            if(node.Nodes.Count>0)
            {
                return;
            }
            Invoke(new XAction(() =>
                                   {
                                       EditRelationLinkLabel.Enabled = true;
                                   }));
            var infoUri = info.InfoUri;
            var queryItems = _commandSender.SendAndGetResult(new QueryRelationInfosByUriCommand
                                                             {
                                                                 InfoUri = infoUri
                                                             }, m => m.ReturnList);
            // An empty or null query result leaves the list empty while the edit link stays
            // enabled.
            if (queryItems == null || queryItems.Count == 0)
            {
                return;
            }
            // Each related URI is resolved to a node already loaded in InfoTreeView, and URIs with
            // no loaded node are skipped. CreateNode makes a new TreeNode that shares the same
            // TreeNodeData, because a WinForms TreeNode can belong to only one tree.
            foreach (var item in queryItems)
            {
                var itemData = GetNodeByUri(item.InfoUri)?.Tag as TreeNodeData;
                if (itemData != null)
                    Invoke(new XAction(() => { RelationInfoTreeView.Nodes.Add(CreateNode(itemData)); }));
            }
            Invoke(new XAction(() =>
                                   {
                                       RelationInfoTreeView.ExpandAll();
                                   }));
        }

        /// <summary>
        /// 检查非VIP用户是否可以查看Mb
        /// </summary>
        private bool CheckMbViewLimitedForUnVip(string infoId)
        {
            // A null or empty id is rejected before its last character is read.
            if(string.IsNullOrEmpty(infoId))
            {
                throw new ArgumentNullException("infoId");
            }
            // Tests the character code of the id's last character for evenness. For "A7" the code
            // is 55, which is odd, so the result is false. For "A8" it is 56, so the result is
            // true, and ShowNodeContent then blocks a user who has neither permission.
            var lastString = infoId[infoId.Length - 1];
            return lastString%2 == 0;
        }

        private void ShowNodeContent(TreeNode node)
        {
            // _lastVisitNode is recorded before any branch, so group nodes and blocked items count
            // as visited too.
            _lastVisitNode = node;
            Invoke(new XAction(() =>
                                   {
                                       InfoTreeView.Visible = true;
                                       ReLoadLinkLabel.Visible = false;
                                       EditRelationLinkLabel.Enabled = false;
                                   }));
            if (node.Tag == null)
            {
                // A node without a Tag (a group node) shows the user home page and then turns the
                // right-hand panel to the template tab. The hide action does nothing.
                _commandSender.Send(new ShowUserHomePageCommand
                                    {
                                        AfterShowPageAction = () => SwitchForm(CenterForms.MSysMb),
                                        BeforeHidePageAction = () =>
                                                                   {
                                                                   }
                                    });
            }
            else
            {
                var nodeData = node.Tag as TreeNodeData;
                if (nodeData != null)
                {
                    var info = nodeData.Info;
                    var type = info.InfoType;
                    if (info.InfoType == InfoType.ReadMe)
                    {
                        _commandSender.Send(new ShowUserHomePageCommand
                                            {
                                                AfterShowPageAction = () => SwitchForm(CenterForms.MSysMb),
                                                BeforeHidePageAction = () =>
                                                                           {
                                                                           }
                                            });
                    }
                    else
                    {
                        // The && chain short-circuits. The view-permission command is only sent
                        // when the VIP check returns false, and the id parity check only runs when
                        // both return false. The tips page appears only when all three conditions
                        // hold.
                        if (!_commandSender.SendAndGetResult(new CheckHasVipPermissionCommand(_currentProvinceId),
                                m => m.ReturnHasPermission) &&
                            !_commandSender.SendAndGetResult(new CheckHasMbViewPermissionCommand(_currentProvinceId),
                                m => m.ReturnHasPermission) &&
                            CheckMbViewLimitedForUnVip(info.Id))
                        {
                            _commandSender.Send(new ShowMbCannotViewTipsPageCommand
                                                {
                                                    AfterShowPageAction = () => SwitchForm(CenterForms.MSysMb),
                                                    BeforeHidePageAction = () =>
                                                                               {
                                                                                   Invoke(new XAction(() =>
                                                                                       {
                                                                                       }));
                                                                               }
                                                });
                        }
                        else
                        {
                            // Both button commands are always sent, one when the cell opens and
                            // one when it closes. Only for UnStatTable types do they carry
                            // quick-add: enabled and bound to AppendUserLi on open, disabled and
                            // unbound on close. Other types send both commands with default
                            // values.
                            var openSetButtonCommand = new SetButtonEnableCommand();
                            var closeSetButtonCommand = new SetButtonEnableCommand();
                            if (MbInfoTypes.UnStatTable.Contains(type))
                            {
                                openSetButtonCommand.QuicklyAddButtonStatus = true;
                                openSetButtonCommand.QuicklyAddAction = () => AppendUserLi(node, info);
                                closeSetButtonCommand.QuicklyAddButtonStatus = false;
                                closeSetButtonCommand.QuicklyAddAction = null;
                            }

                            // The cell is shown without computing and without editing outside
                            // design mode. Its content is fetched through nodeData when the cell
                            // asks for it, and edit attempts are routed to
                            // GetCurrentNodeMbCommand.
                            _commandSender.Send(new ShowCellCommand
                                                    {
                                                        AllowCompute = false,
                                                        CellEditWhenNoDesign = false,
                                                        CellContentFunc = () => nodeData.GetCellContent(),
                                                        AfterOpenCellAction = axCell =>
                                                                                  {
                                                                                      _commandSender.Send(openSetButtonCommand);
                                                                                  },
                                                        BeforeCloseCellAction = axCell =>
                                                                                    {
                                                                                        _commandSender.Send(closeSetButtonCommand);
                                                                                    },
                                                        GetEditCommand = axCell => GetCurrentNodeMbCommand()
                                                    });
                            // Li and relation lists are loaded after the cell command has been
                            // sent.
                            LoadLies(node);
                            LoadRelationInfos(node);
                        }
                    }
                    // ShowInfoEvent is published for every data node, including ReadMe items and
                    // items blocked by the permission check, and carries the current local time.
                    _eventPublisher.Publish(new ShowInfoEvent
                                                {
                                                    InfoId = info.Id,
                                                    InfoName = info.Name,
                                                    DateTime = DateTime.Now
                                                });
                }
                else
                {
                    // A Tag that is present but is not TreeNodeData throws
                    // ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region 快增加/编辑

        /// <summary>
        /// 中间窗体
        /// </summary>
        private enum CenterForms
        {
            /// <summary>
            /// 系统模板
            /// </summary>
            MSysMb
        }

        /// <summary>
        /// 首页显示后转到右侧系统模板选项卡
        /// </summary>
        private void SwitchForm(CenterForms form)
        {
            // The form argument is not read. Every call sends the command for the template tab.
            _commandSender.Send(new TurnRightTabPageCommand(TurnRightTabPageCommand.TabPageType.Template));
        }

        /// <summary>
        /// 快增加：将模板表格新建至工程（设计时先保存当前表格）
        /// </summary>
        private void AppendUserLi(TreeNode node, Info info)
        {
            // In design mode the open cell is saved through _saveCurrentOpenCellAction, when one
            // is set, before the node is added to the project.
            if (_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }

            AddNodeToProject(node, true);
        }

        /// <summary>
        /// 模板不能直接编辑：非设计时提示新建至工程
        /// </summary>
        private ShowCellCommand.EditCommand GetCurrentNodeMbCommand()
        {
            // In design mode no edit command is returned.
            if (_isDesign)
            {
                return null;
            }

            // Outside design mode changes are refused, and NextAction asks whether to add the
            // template to the project. Escape maps to the cancel code "2". Code "1" adds whichever
            // node is current in InfoTreeView when the user answers, and nothing happens if no
            // node is current.
            return new ShowCellCommand.EditCommand
            {
                AllowChange = false,
                NextAction = () =>
                {
                    var dialogResult = MessageDialog.ShowMessageAndGetResultCode(this, "当前编辑的是模板，请新建至工程才编辑！",
                        new MessageDialog.ButtonItem() { Code = "1", Text = "新建至工程" },
                        new MessageDialog.ButtonItem() { Code = "2", Text = "取消", Key = Keys.Escape });
                    if (dialogResult == "1" && InfoTreeView.CurrentNode != null)
                    {
                        AddNodeToProject(InfoTreeView.CurrentNode, true);
                    }
                }
            };
        }

        #endregion

        #region  关联资料编辑

        private void SetRelationInfoTreeViewFontStyle(FontStyle fontStyle)
        {
            // Same pattern as SetInfoTreeViewFontStyle, applied to the relation tree: Invoke is
            // only used when the style differs.
            if (RelationInfoTreeView.CurrentNodeFontStyle != fontStyle)
            {
                this.Invoke(new XAction(() => RelationInfoTreeView.CurrentNodeFontStyle = fontStyle));
            }
        }

        private void SetRelationInfoTreeViewCurrent(bool status)
        {
        }
        #endregion
    }
}
