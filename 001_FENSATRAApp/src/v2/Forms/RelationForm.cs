/*
 * Code-behind for a panel that lists saved table relations for the current province and profession
 * and lets the user create, edit, delete, reorder and apply them. Toolbar, menu and tree actions
 * send commands through the command bus, and several of those commands are handled by this same
 * form, so a click usually returns here through a handler. The handlers persist the change through
 * user-settings commands and then, if the tree has been filled, patch the tree in place. Otherwise
 * they set a flag so that a full reload runs once the relation tab is visible. Bus events also set
 * that flag, and a tab change decides when the reload may run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Events.AppSettings;
using WELMEREL.AppContract.Commands.RelationManager;
using DeleteCommand = WELMEREL.AppContract.Commands.RelationManager.DeleteCommand;
using WELMEREL.AppContract.Events.RelationManagers;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using UserRelations = WELMEREL.Contract.Commands.UserSettings.Relations;
using WELMEREL.Contract.Entities.UserSettings;
using WELMEREL.AppContract.Commands.ProjectExampleManager;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using UserTemplateCommands = WELMEREL.AppContract.Commands.UserTemplates;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Commands.AppSetting;
using NY.Common.Extensions;
using NY.Common.Exceptions;
using NY.Common.Models;
using NY.Common.Utils;
using WELMEREL.Contract.Configs;

namespace FENSATRA.App.v2.Forms
{
    public partial class RelationForm : Form,
        ICommandHandler<QueryRelationsCommand>,
        ICommandHandler<GetRelationDetailsCommand>,
        ICommandHandler<SetRelationItemDownCommand>,
        ICommandHandler<SetRelationItemUpCommand>,
        ICommandHandler<DeleteCommand>,
        ICommandHandler<AddRelationCommand>,
        ICommandHandler<UpdateRelationCommand>,
        IEventHandler<LoadTemplateCompletedEvent>,
        IEventHandler<ClearTemplateTreeViewEvent>,
        IEventHandler<SaveProvinceAndProfessionEvent>,
        IEventHandler<ChangeRelationsEvent>,
        IEventHandler<RightTabChangeEvent>
    {
        /// <summary>
        /// Every lookup and every write goes through this sender, including commands that this form
        /// handles itself, such as moving, deleting, adding and resolving relations.
        /// </summary>
        private readonly ICommandSender _commandSender;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogFactory _logFactory;
        private readonly ILog _log;

        /// <summary>
        /// Set when the tree no longer matches stored data. ReLoadInfoIfNeed clears it after a
        /// reload, which only happens while the relation tab is visible.
        /// </summary>
        private bool _needRefresh;
        /// <summary>
        /// Tracks whether the relation tab is the visible page. Only RightTabChangeEvent changes
        /// it, so it stays false until the first such event arrives.
        /// </summary>
        private bool _formIsShow;
        /// <summary>
        /// True only after LoadInfo found at least one relation. While it is true, handlers edit
        /// tree nodes directly instead of requesting a reload.
        /// </summary>
        private bool _listLoaded;

        /// <summary>
        /// The logger is created for this type. The designer layout is then adjusted so the tree
        /// and the empty-state link panel both fill the panel. Both start hidden until LoadInfo
        /// decides which one to show.
        /// </summary>
        public RelationForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<RelationForm>();

            InitializeComponent();
            InfoTreeView.Dock = DockStyle.Fill;
            TipCreatePanel.Dock = DockStyle.Fill;
            InfoTreeView.Visible = false;
            TipCreatePanel.Visible = false;
        }

        /// <summary>
        /// The relation id is stored both as Name and as Tag. Name lets Nodes.Find(id, true) in the
        /// handlers locate the node, and Tag is read back as the id when a node is clicked. "guan"
        /// is one of the keys registered in the designer's image list.
        /// </summary>
        private TreeNode MappingNode(string id, string name)
        {
            var node = new TreeNode();
            node.Text = name;
            node.Name = id;
            node.Tag = id;
            node.ImageKey = "guan";
            node.SelectedImageKey = "guan";
            return node;
        }

        /// <summary>
        /// Rebuilds the tree from scratch. UI changes are marshalled through Invoke, while the bus
        /// queries run on the calling thread.
        /// </summary>
        private void LoadInfo()
        {
            this.Invoke(() => InfoTreeView.Nodes.Clear());
            // Relations are fetched already ordered by SortNo, so nodes are appended in display
            // order.
            var relations = GetRelations();
            if (relations?.Count > 0)
            {
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = true;
                    TipCreatePanel.Visible = false;
                });
                
                
                // A node is added only when its details resolve. The detail command is handled by
                // this form and returns no data if the relation or its main table cannot be found.
                // Such relations stay hidden here but still count towards the sort numbers.
                foreach (Relation relation in relations)
                {
                    var relationDetails = _commandSender.SendAndGetResult(new GetRelationDetailsCommand() { Id = relation.Id }, m => m.ReturnData);
                    if (relationDetails != null)
                    {
                        this.Invoke(() =>
                        {
                            MappingNode(relation.Id, relation.Name).AddTo(InfoTreeView);
                        });
                    }
                }
                // Set even if every relation was skipped above, in which case the tree is shown
                // empty rather than the create-link panel.
                _listLoaded = true;
            }
            else
            {
                this.Invoke(() =>
                {
                    InfoTreeView.Visible = false;
                    TipCreatePanel.Visible = true;
                });
                _listLoaded = false;
            }
                
        }

        /// <summary>
        /// Reloads only when both conditions hold, the tab is visible and a refresh is pending.
        /// Otherwise the flag stays set for a later call, so changes made while the tab is hidden
        /// are applied when it becomes visible.
        /// </summary>
        private void ReLoadInfoIfNeed()
        {
            if (!_formIsShow)
            {
                return;
            }

            if (_needRefresh)
            {
                LoadInfo();
                _needRefresh = false;
            }
        }

        /// <summary>
        /// Returns true when a project file is already open. Otherwise it asks the user to create a
        /// project, open one, or cancel.
        /// </summary>
        private bool EnsureAProject()
        {
            var currentFilePath =
                _commandSender.SendAndGetResult(new GetCurrentOpenProjectFilePathCommand(), m => m.ReturnFilePath);

            if (!string.IsNullOrEmpty(currentFilePath))
            {
                return true;
            }

            var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "还未打开任何工程",
                new List<MessageDialog.ButtonItem>
                {
                    new MessageDialog.ButtonItem() {Code = "1", Text = "新建工程"},
                    new MessageDialog.ButtonItem() {Code = "2", Text = "打开现有工程"},
                    new MessageDialog.ButtonItem() { Code = "3", Text = "取消", Key = Keys.Escape}
                });

            // Code "3" is the cancel button, which is also bound to Escape.
            if (resultCode == "3")
            {
                return false;
            }
            else if (resultCode == "2")
            {
                // The flag is only set if the project manager invokes OpenProjectAction before
                // Send returns. If the dialog is dismissed without opening a project, false is
                // returned.
                var hasOpen = false;
                _commandSender.Send(new ShowProjectManagerCommand()
                {
                    DeleteEnabled = false,
                    OpenProjectAction = projectPath =>
                    {
                        hasOpen = true;
                    }
                });
                return hasOpen;
            }
            else if (resultCode == "1")
            {
                // Same pattern as above. The result is true only if CreatedAction runs during
                // Send.
                var hasCreate = false;
                _commandSender.Send(new ShowCreateProjectFormCommand()
                {
                    CreatedAction = projectPath =>
                    {
                        hasCreate = true;
                    }
                });
                return hasCreate;
            }
            else
            {
                // Reached only if the dialog returns a code that is not one of the three buttons
                // defined above.
                throw new ArgumentOutOfRangeException("resultCode");
            }
        }

        /// <summary>
        /// Used by a tree double click and by the quick-add menu item. Nothing is sent when no
        /// project is open and the user declines to open or create one.
        /// </summary>
        private void AddIn(TreeNode node)
        {
            if (!EnsureAProject())
            {
                return;
            }

            // The table-count check is sent before the add-in dialog is opened for the relation id
            // taken from the node's Tag.
            _commandSender.Send(new CheckTableAmountExceedCommand());
            var id = (string)node.Tag;
            _commandSender.Send(new ShowAddInRelationCommand()
            {
                RelationId = id
            });
        }

        /// <summary>
        /// Builds the toolbar title by joining the province name and the profession name looked up
        /// from the current app setting. Both ids must have values, because .Value is read
        /// directly.
        /// </summary>
        private void UpdateTitle()
        {
            var appSetting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
            
            var provinceName = Provinces.ProvinceNames.GetValue(appSetting.ProvinceId.Value);
            var professionName = Professions.ProfessionNames.GetValue(appSetting.ProfessionId.Value);
            this.Invoke(() =>
            {
                Tool_Title.Text = $"{provinceName}{professionName}";
            });
        }

        /// <summary>
        /// Queries the relations for the current setting's province and profession and orders them
        /// by SortNo. The result is null when the query returns no list.
        /// </summary>
        private List<Relation> GetRelations()
        {
            var setting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
            var relations = _commandSender.SendAndGetResult(new QueryRelationsByProvinceProfessionCommand()
            {
                ProfessionId = setting.ProfessionId.Value,
                ProvinceId = setting.ProvinceId.Value,
            }, m => m.ReturnList)?.OrderBy(m => m.SortNo, true);
            return relations;
        }

        /// <summary>
        /// Resolves one table reference into display details. A user template (userInfoId) takes
        /// precedence over a stock template (mbUri). Within each kind, a specific list item narrows
        /// the result. Returns null whenever the referenced template or item can no longer be
        /// found. Throws when neither id is set.
        /// </summary>
        private GetRelationDetailsCommand.TableDetails GetTableDetails(
            string mbUri,
            string mbLiPath,
            string mbUserLiId,
            string userInfoId,
            string userInfoLiId,
            string folderName,
            int? dateDiffer)
        {
            string name;
            GetRelationDetailsCommand.TableType tableType;
            List<GetRelationDetailsCommand.TableNode> paths;
            bool isLi;

            // User-template branch. The path nodes carry no MbUri, because they come from user
            // data.
            if (!string.IsNullOrEmpty(userInfoId))
            {
                var info = _commandSender.SendAndGetResult(new UserTemplateCommands.GetUserInfoCommand(userInfoId), m => m.ReturnInfo);
                if (info == null)
                {
                    return null;
                }

                tableType = GetRelationDetailsCommand.FromInfoType(info.InfoType);

                // With a user list item, the name becomes 《template》/item and the path is resolved
                // for that item instead of the whole template.
                if (!string.IsNullOrEmpty(userInfoLiId))
                {
                    var li = _commandSender.SendAndGetResult(new UserTemplateCommands.GetUserLiCommand() { Id = userInfoLiId }, m => m.ReturnInfo);
                    if (li == null)
                    {
                        return null;
                    }
                    // IsLi marks that the details point at a single list item rather than a whole
                    // template.
                    name = $"《{info.Name}》/{li.Name}";
                    isLi = true;
                    paths = _commandSender.SendAndGetResult(new UserTemplateCommands.GetPathDataForLiCommand() { UserLiId = userInfoLiId }, c => c.ReturnPathData)
                        ?.Mapping(m => new GetRelationDetailsCommand.TableNode()
                        {
                            Name = m.Name,
                            CellContentFunc = m.CellContentFunc,
                            FbfxId = m.FbfxId,
                            MbUri = null,
                            TableType = GetRelationDetailsCommand.FromInfoType(m.InfoType)
                        });
                }
                else
                {
                    
                    name = $"《{info.Name}》";
                    isLi = false;
                    paths = _commandSender.SendAndGetResult(new UserTemplateCommands.GetPathDataForInfoCommand() { UserInfoId = userInfoId }, c => c.ReturnPathData)
                        ?.Mapping(m => new GetRelationDetailsCommand.TableNode()
                        {
                            Name = m.Name,
                            CellContentFunc = m.CellContentFunc,
                            FbfxId = m.FbfxId,
                            MbUri = null,
                            TableType = GetRelationDetailsCommand.FromInfoType(m.InfoType)
                        });
                }
            }
            else if (!string.IsNullOrEmpty(mbUri))
            {
                var info = _commandSender.SendAndGetResult(new FindInfoByUriCommand() { MbUri = mbUri }, m => m.ReturnInfo);
                if (info == null)
                {
                    return null;
                }

                tableType = GetRelationDetailsCommand.FromInfoType(info.InfoType);

                if (!string.IsNullOrEmpty(mbUserLiId))
                {
                    var li = _commandSender.SendAndGetResult(new GetUserLiByIdCommand() { Id = mbUserLiId }, m => m.ReturnData);
                    if (li == null)
                    {
                        return null;
                    }
                    name = $"《{info.Name}》/{li.Name}";
                    isLi = true;
                    paths = _commandSender.SendAndGetResult(new GetPathDataForUserLiCommand() { UserLiId = mbUserLiId }, c => c.ReturnPathData)
                        ?.Mapping(m => new GetRelationDetailsCommand.TableNode()
                        {
                            Name = m.Name,
                            CellContentFunc = m.CellContentFunc,
                            FbfxId = m.FbfxId,
                            MbUri = m.MbUri,
                            TableType = GetRelationDetailsCommand.FromInfoType(m.InfoType)
                        });
                }
                else if (!string.IsNullOrEmpty(mbLiPath))
                {
                    // The item is found by matching its Path among all items of the template, and
                    // its Id then drives the path lookup.
                    var li = _commandSender.SendAndGetResult(new GetLiesByUriCommand(){Uri= mbUri}, m => m.ReturnData)
                        ?.Find(m=> m.Path == mbLiPath);
                    if (li == null)
                    {
                        return null;
                    }
                    name = $"《{info.Name}》/{li.Name}";
                    isLi = true;
                    paths = _commandSender.SendAndGetResult(new GetPathDataForLiCommand() { LiId = li.Id }, c => c.ReturnPathData)
                        ?.Mapping(m => new GetRelationDetailsCommand.TableNode()
                        {
                            Name = m.Name,
                            FbfxId = m.FbfxId,
                            MbUri = m.MbUri,
                            CellContentFunc = m.CellContentFunc,
                            TableType = GetRelationDetailsCommand.FromInfoType(m.InfoType)
                        });
                }
                else
                {
                    // No item was given, so the whole template's path and name are used.
                    name = $"《{info.Name}》";
                    isLi = false;
                    paths = _commandSender.SendAndGetResult(new GetPathDataForInfoCommand() { InfoId = info.Id }, c => c.ReturnPathData)
                        ?.Mapping(m => new GetRelationDetailsCommand.TableNode()
                        {
                            Name = m.Name,
                            FbfxId = m.FbfxId,
                            MbUri = m.MbUri,
                            CellContentFunc = m.CellContentFunc,
                            TableType = GetRelationDetailsCommand.FromInfoType(m.InfoType)
                        });
                }
            }
            else
            {
                throw new ArgumentException("关联数据不正确");
            }
            

            // When a folder name is given, a folder node is inserted just before the last path
            // node. For example, path [A, B, C] with folder F becomes [A, B, F, C]. An empty or
            // null path is left as it is.
            if (paths?.Count > 0)
            {
                if (!string.IsNullOrEmpty(folderName))
                {
                    paths.Insert(paths.Count - 1, new GetRelationDetailsCommand.TableNode()
                    {
                        Name = folderName,
                        TableType = GetRelationDetailsCommand.TableType.文件夹
                    });
                }
            }
            // Every input id is copied back unchanged, so callers can both display the result and
            // store the original reference.
            return new GetRelationDetailsCommand.TableDetails()
            {
                FolderName = folderName,
                DateDiffer = dateDiffer,
                IsLi = isLi,
                Name = name, MbUri = mbUri, MbLiPath = mbLiPath, MbUserLiId = mbUserLiId, UserInfoId = userInfoId, UserInfoLiId = userInfoLiId,
                TableType = tableType, Path = paths
            };
        }

        #region event handle
        /// <summary>
        /// The title is set when the form is first shown and again when the province or profession
        /// is saved.
        /// </summary>
        private void RelationForm_Shown(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void RelationForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking a relation applies it to the open project, the same action as the
        /// quick-add menu item.
        /// </summary>
        private void InfoTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
        {
            AddIn(node);
        }

        private void Tool_Switch_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowSwitchFormCommand());
        }

        private void Tool_Create_Click(object sender, EventArgs e)
        {
            _commandSender.Send(new ShowCreateRelationCommand());
        }

        /// <summary>
        /// Opens the editor for the focused relation, or falls back to the create dialog when no
        /// node is focused.
        /// </summary>
        private void Tool_Manager_Click(object sender, EventArgs e)
        {
            var relationId = InfoTreeView.CurrentNode?.Tag as string;
            if (!string.IsNullOrEmpty(relationId))
            {
                _commandSender.Send(new ShowEditRelationCommand()
                {
                    RelationId = relationId
                });
            }
            else
            {
                _commandSender.Send(new ShowCreateRelationCommand());
            }

        }

        /// <summary>
        /// Passes the focused node to AddIn, which reads its Tag.
        /// </summary>
        private void Menu_Add_Click(object sender, EventArgs e)
        {
            AddIn(InfoTreeView.CurrentNode);

        }

        /// <summary>
        /// Copies each selected relation into the open project example: its main table, then its
        /// sub tables, then a link record between them. At least one node must be selected,
        /// otherwise a business exception is thrown.
        /// </summary>
        private void Menu_AddToProjectExample_Click(object sender, EventArgs e)
        {
            if (!(InfoTreeView.SelectedNodes?.Count > 0))
            {
                throw new BizException("请选择项");
            }

            var currentExampleId = _commandSender.SendAndGetResult(new GetCurrentOpenExampleCommand(),
                m => m.ReturnExampleId);
            // With no example open, the user can create one, open one, or cancel. Work continues
            // only if the chosen dialog invokes its completion callback before Send returns.
            if (string.IsNullOrEmpty(currentExampleId))
            {
                var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "工程实例还未打开",
                    new List<MessageDialog.ButtonItem>
                    {
                        new MessageDialog.ButtonItem() {Code = "1", Text = "新建工程实例"},
                        new MessageDialog.ButtonItem() {Code = "2", Text = "打开现有工程实例"},
                        new MessageDialog.ButtonItem() { Code = "3", Text = "取消", Key = Keys.Escape}
                    });

                if (resultCode == "3")
                {
                    return;
                }
                else if (resultCode == "2")
                {
                    var hasOpen = false;
                    _commandSender.Send(new ShowManagerCommand()
                    {
                        CompletedAction = exampleId =>
                        {
                            hasOpen = true;
                        }
                    });
                    if (!hasOpen)
                    {
                        return;
                    }
                }
                else if (resultCode == "1")
                {
                    var hasCreate = false;
                    _commandSender.Send(new ShowCreateExampleCommand()
                    {
                        CompletedAction = exampleId =>
                        {
                            hasCreate = true;
                        }
                    });
                    if (!hasCreate)
                    {
                        return;
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("resultCode");
                }
            }

            // Holds the id of the most recently appended main table. After the loop it is the one
            // revealed in the example tab.
            string infoId = null;
            var details = new List<GetRelationDetailsCommand.RelationDetails>();
            // Details are gathered first. Relations that no longer resolve, or whose main table
            // has no path nodes, are skipped, so nothing is appended for them.
            foreach (TreeNode node in InfoTreeView.SelectedNodes)
            {
                var relationId = (string)node.Tag;
                var relationDetail =
                    _commandSender.SendAndGetResult(new GetRelationDetailsCommand() { Id = relationId },
                        m => m.ReturnData);
                if (relationDetail == null)
                {
                    continue;
                }

                if (!(relationDetail.MainTable.Path?.Count > 0)) { continue; }
                details.Add(relationDetail);
            }

            foreach (var relationDetail in details)
            {
                // Path nodes are converted to example path models, with table types mapped to
                // example info types.
                var path = relationDetail.MainTable.Path.Mapping(m =>
                    new AppendExampleInfoCommand.PathModel()
                    {
                        Name = m.Name,
                        FbfxId = m.FbfxId,
                        MbUri = m.MbUri,
                        GetCellContentFunc = m.CellContentFunc,
                        InfoType = GetRelationDetailsCommand.ToProjectExampleInfoType(m.TableType)
                    });
                // The leaf node is renamed to a fixed label before appending, so the created entry
                // takes that name instead of the template's. Its parent nodes keep their names.
                path.LastOrDefault().Name = "示例";
                infoId = _commandSender.SendAndGetResult(new AppendExampleInfoCommand() { Path = path }, m => m.ReturnInfoId);

                // Tuple of sub-table info id, DateDiffer and FolderName, collected so the relation
                // links can be saved after all sub tables exist.
                var subInfos = new List<NY.Common.Models.Tuple<string, int?, string>>();
                if (relationDetail.SubTables?.Count > 0)
                {
                    foreach (var subInfo in relationDetail.SubTables)
                    {
                        var subPath = subInfo.Value.Path.Mapping(m =>
                            new AppendExampleInfoCommand.PathModel()
                            {
                                Name = m.Name,
                                FbfxId = m.FbfxId,
                                MbUri = m.MbUri,
                                GetCellContentFunc = m.CellContentFunc,
                                InfoType = GetRelationDetailsCommand.ToProjectExampleInfoType(m.TableType)
                            });
                        // Sub tables with an empty path are skipped and get no link.
                        if (CollectionUtils.HasLength(subPath))
                        {
                            subPath.LastOrDefault().Name = "示例";
                            var subInfoId = _commandSender.SendAndGetResult(new AppendExampleInfoCommand() { Path = subPath }, m => m.ReturnInfoId);
                            subInfos.Add(new NY.Common.Models.Tuple<string, int?, string>()
                            {
                                Item1 = subInfoId,
                                Item2 = subInfo.Value.DateDiffer,
                                Item3 = subInfo.Value.FolderName
                            });
                        }
                    }
                }
                // A link record is saved only when at least one sub table was appended. It ties
                // each sub-info id to the main info id with that sub table's date offset and
                // folder.
                if (subInfos.Count > 0)
                {
                    var command = new SaveRelationCommand()
                    {
                        InfoId = infoId,
                        Relations = new List<SaveRelationCommand.RelationItem>()
                    };
                    foreach (var subInfo in subInfos)
                    {
                        command.Relations.Add(new SaveRelationCommand.RelationItem()
                        {
                            InfoId = subInfo.Item1,
                            DateDiffer = subInfo.Item2,
                            FolderName = subInfo.Item3
                        });
                    }
                    _commandSender.Send(command);
                }
            }

            // If anything was appended, the right pane is switched to the example page and the
            // last created main entry is selected.
            if (!string.IsNullOrEmpty(infoId))
            {
                _commandSender.Send(new TurnRightTabPageCommand(TurnRightTabPageCommand.TabPageType.Example));
                _commandSender.Send(new ShowCurrentExampleNodeCommand(){InfoId = infoId});
            }
        }

        /// <summary>
        /// Assumes a focused node. The context menu is opened on the tree, so CurrentNode is
        /// expected to be set.
        /// </summary>
        private void Menu_Edit_Click(object sender, EventArgs e)
        {
            var id = (string)InfoTreeView.CurrentNode.Tag;
            _commandSender.Send(new ShowEditRelationCommand()
            {
                RelationId = id
            });
        }

        /// <summary>
        /// After confirmation, the delete is sent as a command and is handled by this form's
        /// DeleteCommand handler, which removes the stored relation and its node.
        /// </summary>
        private void Menu_Delete_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            var id = (string)node.Tag;
            var result = MessageBox.Show(this, "确定要删除该关联？", "提示", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                _commandSender.Send(new DeleteCommand() { Id = id });
            }
        }

        /// <summary>
        /// The empty-state link opens the same create dialog as the toolbar button.
        /// </summary>
        private void CreateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _commandSender.Send(new ShowCreateRelationCommand());
        }

        /// <summary>
        /// Template loads, tree clears, settings saves and relation changes all mark the list as
        /// stale. The reload itself still waits until the relation tab is visible.
        /// </summary>
        void IEventHandler<LoadTemplateCompletedEvent>.Handle(LoadTemplateCompletedEvent @event)
        {
            _needRefresh = true;
            ReLoadInfoIfNeed();
        }

        void IEventHandler<ClearTemplateTreeViewEvent>.Handle(ClearTemplateTreeViewEvent @event)
        {
            _needRefresh = true;
            ReLoadInfoIfNeed();
        }

        /// <summary>
        /// The title is refreshed right away, and the list only when the tab is visible, because
        /// the province or profession it filters on has changed.
        /// </summary>
        void IEventHandler<SaveProvinceAndProfessionEvent>.Handle(SaveProvinceAndProfessionEvent @event)
        {
            UpdateTitle();
            _needRefresh = true;
            ReLoadInfoIfNeed();
        }

        void IEventHandler<ChangeRelationsEvent>.Handle(ChangeRelationsEvent @event)
        {
            _needRefresh = true;
            ReLoadInfoIfNeed();
        }

        /// <summary>
        /// Records whether the relation tab is now the visible page. On becoming visible, any
        /// pending refresh runs.
        /// </summary>
        void IEventHandler<RightTabChangeEvent>.Handle(RightTabChangeEvent @event)
        {
            if (@event.VisiblePage == RightTabChangeEvent.Page.Relation)
            {
                _formIsShow = true;
            }
            else
            {
                _formIsShow = false;
            }
            ReLoadInfoIfNeed();
        }

        /// <summary>
        /// Answers with an id-to-name dictionary of the current relations in SortNo order, or null
        /// when there are none.
        /// </summary>
        void ICommandHandler<QueryRelationsCommand>.Handle(QueryRelationsCommand command)
        {
            var relations = GetRelations();
            command.ReturnList = relations?.MappingDictionary(m => m.Id, m => m.Name);
        }

        /// <summary>
        /// Resolves a stored relation into full details. ReturnData is left unset when the relation
        /// is missing or its main table no longer resolves. The main table has no date offset, and
        /// only sub infos carry DateDiffer.
        /// </summary>
        void ICommandHandler<GetRelationDetailsCommand>.Handle(GetRelationDetailsCommand command)
        {
            var relation = _commandSender.SendAndGetResult(new GetRelationCommand() { Id = command.Id }, m => m.ReturnInfo);
            if (relation == null)
            {
                return;
            }

            var mainTable = GetTableDetails(relation.MbUri, relation.MbLiPath, relation.MbUserLiId, relation.UserInfoId, relation.UserInfoLiId, relation.FolderName, null);
            if (mainTable == null)
            {
                return;
            }

            var data = new GetRelationDetailsCommand.RelationDetails()
            {
                FolderName = relation.FolderName,
                Name = relation.Name,
                MainTable = mainTable,
                SubTables = new Dictionary<string, GetRelationDetailsCommand.TableDetails>()
            };
            // Sub tables are keyed by their sub-info id. Sub infos that no longer resolve are left
            // out instead of failing the whole relation.
            var subInfos = _commandSender.SendAndGetResult(new QueryRelationSubInfoByRelationIdCommand()
            {
                RelationId = relation.Id
            }, m => m.ReturnList);
            if (subInfos?.Count > 0)
            {
                foreach (var subInfo in subInfos)
                {
                    var subTable = GetTableDetails(subInfo.MbUri, subInfo.MbLiPath, subInfo.MbUserLiId, subInfo.UserInfoId, subInfo.UserInfoLiId, subInfo.FolderName, subInfo.DateDiffer);
                    if (subTable != null)
                    {
                        data.SubTables.Add(subInfo.Id, subTable);
                    }
                }
            }

            command.ReturnData = data;
        }

        /// <summary>
        /// Moves a relation one place down and renumbers every relation from 1. The last item stays
        /// where it is.
        /// </summary>
        void ICommandHandler<SetRelationItemDownCommand>.Handle(SetRelationItemDownCommand command)
        {
            var relations = GetRelations();
            var currentRelation = relations.Find(m => m.Id == command.RelationId);
            var index = relations.IndexOf(currentRelation);
            if (index == relations.Count - 1)
            {
                return;
            }

            // Example: with 4 relations and index 1, removing leaves 3, and 3 > 2 inserts it at 2.
            // With index 2, 3 > 3 fails, so it is appended and becomes last.
            relations.Remove(currentRelation);
            if (relations.Count > index + 1)
            {
                relations.Insert(index + 1, currentRelation);
            }
            else
            {
                relations.Add(currentRelation);
            }

            // All relations are renumbered 1..n and saved together, which also closes any gaps or
            // duplicates in the stored SortNo values.
            for (int i = 0; i < relations.Count; i++)
            {
                relations[i].SortNo = i + 1;
            }
            _commandSender.Send(new UserRelations.UpdateRelationsSortNoCommand()
            {
                IdAndSortNos = relations.MappingDictionary(m => m.Id, m => m.SortNo)
            });

            // If the tree is populated, the matching node is moved down with it. Otherwise a
            // reload is requested.
            if (_listLoaded)
            {
                this.Invoke(() =>
                {
                    var targetNode = InfoTreeView.Nodes.Find(command.RelationId, true).FirstOrDefault();
                    if (targetNode == null)
                    {
                        return;
                    }
                    TreeNodeUtils.MoveDown(targetNode);
                });
            }
            else
            {
                _needRefresh = true;
            }
        }

        /// <summary>
        /// Moves a relation one place up. The first item stays where it is. For example, [A, B, C]
        /// with C selected becomes [A, C, B], and the sort numbers become 1, 2 and 3.
        /// </summary>
        void ICommandHandler<SetRelationItemUpCommand>.Handle(SetRelationItemUpCommand command)
        {
            var relations = GetRelations();
            var currentRelation = relations.Find(m => m.Id == command.RelationId);
            var index = relations.IndexOf(currentRelation);
            if (index == 0)
            {
                return;
            }

            relations.Remove(currentRelation);
            if (index > 0)
            {
                relations.Insert(index - 1, currentRelation);
            }
            else
            {
                relations.Insert(0, currentRelation);
            }

            for (int i = 0; i < relations.Count; i++)
            {
                relations[i].SortNo = i + 1;
            }
            _commandSender.Send(new UserRelations.UpdateRelationsSortNoCommand()
            {
                IdAndSortNos = relations.MappingDictionary(m => m.Id, m => m.SortNo)
            });

            if (_listLoaded)
            {
                this.Invoke(() =>
                {
                    var targetNode = InfoTreeView.Nodes.Find(command.RelationId, true).FirstOrDefault();
                    if (targetNode == null)
                    {
                        return;
                    }
                    TreeNodeUtils.MoveUp(targetNode);
                });
            }
            else
            {
                _needRefresh = true;
            }
        }

        /// <summary>
        /// The stored relation is deleted first. Then the node is removed if the tree is loaded, or
        /// a reload is requested.
        /// </summary>
        void ICommandHandler<DeleteCommand>.Handle(DeleteCommand command)
        {
            _commandSender.Send(new UserRelations.DeleteRelationCommand() { Id = command.Id });
            if (_listLoaded)
            {
                this.Invoke(() =>
                {
                    var targetNode = InfoTreeView.Nodes.Find(command.Id, true).FirstOrDefault();
                    if (targetNode != null)
                    {
                        targetNode.Remove();
                    }
                });
            }
            else
            {
                _needRefresh = true;
            }
        }

        /// <summary>
        /// The new relation gets the next SortNo after the current maximum. For example, existing
        /// values 1, 3 and 2 give 4, and no relations give 1. It is stored under the current
        /// province and profession.
        /// </summary>
        void ICommandHandler<AddRelationCommand>.Handle(AddRelationCommand command)
        {
            var relations = GetRelations();
            var maxSortNo = relations?.OrderByDesc(m => m.SortNo)?.FirstOrDefault()?.SortNo ?? 0;
            var setting = _commandSender.SendAndGetResult(new GetAppSettingCommand(), m => m.ReturnSetting);
            // Sub infos are numbered 1, 2, 3 and so on, by a counter that the mapping lambda
            // increments once per sub info.
            var subInfoSortNo = 1;
            var c = new UserRelations.AddRelationCommand()
            {
                MbUri = command.MbUri,
                MbLiPath = command.MbLiPath,
                MbUserLiId = command.MbUserLiId,
                UserInfoId = command.UserInfoId,
                UserInfoLiId = command.UserInfoLiId,
                Name = command.Name,
                FolderName = command.FolderName,
                ProvinceId = setting.ProvinceId.Value,
                ProfessionId = setting.ProfessionId.Value,
                SortNo = maxSortNo + 1,
                SubInfos = command.SubInfos.Mapping(m => new UserRelations.RelationSubInfoModel()
                {
                    MbUri = m.MbUri,
                    MbLiPath = m.MbLiPath,
                    MbUserLiId = m.MbUserLiId,
                    UserInfoId = m.UserInfoId,
                    UserInfoLiId = m.UserInfoLiId,
                    FolderName = m.FolderName,
                    DateDiffer = m.DateDiffer,
                    SortNo = subInfoSortNo++
                })
            };
            var relationId = _commandSender.SendAndGetResult(c, m => m.ReturnId);

            // The node is appended at the end, matching its highest SortNo. When the list was
            // empty, _listLoaded is false, so a reload shows it instead.
            if (_listLoaded)
            {
                this.Invoke(() =>
                {
                    MappingNode(relationId, command.Name).AddTo(InfoTreeView);
                });
            }
            else
            {
                _needRefresh = true;
            }

            // The new id is returned to the sender of the add command.
            command.ReturnId = relationId;
        }

        /// <summary>
        /// Saves the name, folder and renumbered sub infos. Only the node text is patched in the
        /// tree, because position and main table are not changed here.
        /// </summary>
        void ICommandHandler<UpdateRelationCommand>.Handle(UpdateRelationCommand command)
        {

            var subInfoSortNo = 1;
            var c = new UserRelations.SaveRelationCommand()
            {
                Id = command.Id,
                Name = command.Name,
                FolderName = command.FolderName,
                SubInfos = command.SubInfos.Mapping(m => new UserRelations.RelationSubInfoModel()
                {
                    MbUri = m.MbUri,
                    MbLiPath = m.MbLiPath,
                    MbUserLiId = m.MbUserLiId,
                    UserInfoId = m.UserInfoId,
                    UserInfoLiId = m.UserInfoLiId,
                    FolderName = m.FolderName,
                    DateDiffer = m.DateDiffer,
                    SortNo = subInfoSortNo++
                })
            };
            _commandSender.Send(c);

            if (_listLoaded)
            {
                this.Invoke(() =>
                {
                    var targetNode = InfoTreeView.Nodes.Find(command.Id, true).FirstOrDefault();
                    if (targetNode == null)
                    {
                        return;
                    }
                    targetNode.Text = command.Name;
                });
            }
            else
            {
                _needRefresh = true;
            }
        }
        #endregion

        /// <summary>
        /// Reordering goes through SetRelationItemUpCommand, which this form handles. That handler
        /// persists the new order and moves the node.
        /// </summary>
        private void Tool_Up_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            var id = (string)node.Tag;
            _commandSender.Send(new SetRelationItemUpCommand() { RelationId = id });
        }

        /// <summary>
        /// Same as Tool_Up_Click, but sends SetRelationItemDownCommand to move the relation one
        /// place down.
        /// </summary>
        private void Tool_Down_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;
            if (node == null)
            {
                return;
            }

            var id = (string)node.Tag;
            _commandSender.Send(new SetRelationItemDownCommand() { RelationId = id });
        }
    }
}
