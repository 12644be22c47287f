/*
 * Shows the content for a clicked template tree node and lets template tables be copied into the
 * open project. ShowNodeContent branches on the node's Tag: nodes with no tag or with InfoType
 * None get the user home page, and the other nodes open a cell view. The callbacks of those views
 * share form state: _openedInfoNode, _templateCellShowed and _saveCurrentOpenCellAction, along
 * with the tree font style and the button state. In design mode, template cell content is written
 * back through _localTemplateDataProxy. The AddToProject overloads each check the table type and
 * call EnsureAProject before fetching path data and sending AddTableCommand, while
 * MappingUserInfoNode and BindUserInfoTreeView build the user info tree recursively.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.Exceptions;
using NY.Common.WinForm.Dialogs;
using NY.Cell;
using AxCELL50Lib;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.ProjectExampleManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Entities.Templates;

namespace FENSATRA.App.v2.Forms
{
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
        #region 方法

        /// <summary>
        /// Picks the view from node.Tag. A UserInfo tag also loads that info's user Li list and
        /// publishes ShowUserInfoEvent. An Info tag also loads the info's Li list and publishes
        /// ShowInfoEvent. Any other non-null tag type throws ArgumentOutOfRangeException.
        /// </summary>
        private void ShowNodeContent(TreeNode node)
        {
            // Set first, so the node is recorded even when the method later throws for an unknown
            // tag type.
            _lastVisitNode = node;
            // Hidden through Invoke so the UI change runs on the control's thread. For a null tag
            // both views stay hidden, since that branch returns before any Li list is loaded.
            this.Invoke(() =>
            {
                LiTreeView.Visible = false;
                UserMbLiTreeView.Visible = false;
            });
            // An untagged node is treated as the home page. The page callbacks mark the node as
            // opened and underline the tree before the page shows, then undo both before it hides.
            // The early return skips Li loading and event publishing.
            if (node.Tag == null)
            {
                _commandSender.Send(new ShowUserHomePageCommand()
                {
                    AfterShowPageAction = () =>
                    {
                        _openedInfoNode = node;
                        SetInfoTreeViewFontStyle(FontStyle.Underline);
                    },
                    BeforeHidePageAction = () =>
                    {
                        _openedInfoNode = null;
                        SetInfoTreeViewFontStyle(FontStyle.Regular);
                    }
                });
                return;
            }
            //点击到信息节点
            if (node.Tag is UserInfo)
            {
                var info = (UserInfo)node.Tag;
                // This InfoType is the one from the UserTables namespace, not the template
                // InfoType used in the Info branch below.
                if (info.InfoType == WELMEREL.Contract.Entities.UserTables.InfoType.None)
                {
                    _commandSender.Send(new ShowUserHomePageCommand()
                    {
                        AfterShowPageAction = () =>
                        {
                            _openedInfoNode = node;
                            SetInfoTreeViewFontStyle(FontStyle.Underline);
                        },
                        BeforeHidePageAction = () =>
                        {
                            _openedInfoNode = null;
                            SetInfoTreeViewFontStyle(FontStyle.Regular);
                        }
                    });
                }
                else
                {
                    // For user infos these two commands are sent as built when the cell opens and
                    // closes. No quick-add state is set on them, unlike in the Info branch.
                    var openSetButtonCommand = new SetButtonEnableCommand
                    {

                    };

                    var closeSetButtonCommand = new SetButtonEnableCommand
                    {

                    };
                    _commandSender.Send(new ShowCellCommand
                    {
                        AllowCompute = false,
                        CellEditWhenNoDesign = false,
                        CellContentFunc = () => info.GetCellContentFunc?.Invoke(),
                        AfterOpenCellAction = func =>
                        {
                            _templateCellShowed = true;
                            _openedInfoNode = node;
                            SetInfoTreeViewFontStyle(FontStyle.Underline);
                            _commandSender.Send(openSetButtonCommand);
                            // User info cells get no save delegate, so the quick-add save step in
                            // the Info branch has nothing to run for them.
                            _saveCurrentOpenCellAction = null;
                        },
                        BeforeCloseCellAction = func =>
                        {
                            _templateCellShowed = false;
                            _openedInfoNode = null;
                            _saveCurrentOpenCellAction = null;
                            SetInfoTreeViewFontStyle(FontStyle.Regular);
                            _commandSender.Send(closeSetButtonCommand);
                        },
                        GetEditCommand = (cell) =>
                        {
                            // Outside design mode, changes are blocked and a message points the
                            // user to the personal template library. In design mode this returns
                            // null instead of a blocking edit command.
                            if (!_isDesign)
                            {
                                //非设计状态
                                return new ShowCellCommand.EditCommand
                                {
                                    AllowChange = false,
                                    NextAction = () =>
                                    {
                                        MessageBox.Show(this, "当前节点用于关联选择，需要修改请到“个人模板库”中进行！");
                                    }
                                };
                            }
                            else
                            {
                                return null;
                            }
                        }
                    });
                }
                // Runs for both the home-page case and the cell case of a UserInfo node.
                LoadUserMbLi(info.Id);
                _eventPublisher.Publish(new ShowUserInfoEvent
                {
                    DateTime = DateTime.Now,
                    InfoId = info.Id,
                    InfoName = info.Name
                });
            }
            //点击到表格节点
            else if (node.Tag is Info)
            {
                var info = (Info)node.Tag;
                if (info.InfoType == InfoType.None)
                {
                    _commandSender.Send(new ShowUserHomePageCommand()
                    {
                        AfterShowPageAction = () =>
                        {
                            _openedInfoNode = node;
                            SetInfoTreeViewFontStyle(FontStyle.Underline);
                        },
                        BeforeHidePageAction = () =>
                        {
                            _openedInfoNode = null;
                            SetInfoTreeViewFontStyle(FontStyle.Regular);
                        }
                    });
                }
                else
                {
                    var openSetButtonCommand = new SetButtonEnableCommand
                    {

                    };

                    var closeSetButtonCommand = new SetButtonEnableCommand
                    {

                    };
                    // Only types in MbInfoTypes.UnStatTable get the quick-add button. The open
                    // command turns it on with an action, and the close command turns it off and
                    // clears the action.
                    if (MbInfoTypes.UnStatTable.Contains(info.InfoType))
                    {
                        openSetButtonCommand.QuicklyAddButtonStatus = true;
                        // In design mode the open cell is saved first, so the project copy gets
                        // the latest edits. The Info added is read from InfoTreeView.CurrentNode
                        // when the button is pressed, not the info captured when the cell opened.
                        openSetButtonCommand.QuicklyAddAction = () =>
                        {
                            if (_isDesign)
                            {
                                _saveCurrentOpenCellAction?.Invoke();
                            }
                            AddToProject((Info)InfoTreeView.CurrentNode.Tag);
                        };
                        closeSetButtonCommand.QuicklyAddButtonStatus = false;
                        closeSetButtonCommand.QuicklyAddAction = null;
                    }
                    _commandSender.Send(new ShowCellCommand
                    {
                        AllowCompute = false,
                        CellEditWhenNoDesign = false,
                        CellContentFunc = () => _localTemplateDataProxy.GetInfoCellContent(info.Id),
                        AfterOpenCellAction = func =>
                        {
                            _templateCellShowed = true;
                            _openedInfoNode = node;
                            SetInfoTreeViewFontStyle(FontStyle.Underline);
                            _commandSender.Send(openSetButtonCommand);
                            // Keeps the cell accessor so the quick-add action can save the open
                            // cell on demand. BeforeCloseCellAction clears this delegate again.
                            _saveCurrentOpenCellAction = () =>
                            {
                                AxCell cell = func();
                                byte[] content = CellUtils.GetContent(cell);
                                _localTemplateDataProxy.SaveInfoCellContent(info.Id, content);
                            };
                        },
                        BeforeCloseCellAction = func =>
                        {
                            _templateCellShowed = false;
                            _openedInfoNode = null;
                            _saveCurrentOpenCellAction = null;
                            SetInfoTreeViewFontStyle(FontStyle.Regular);
                            _commandSender.Send(closeSetButtonCommand);
                            // Saving when the cell closes means design-mode edits are kept without
                            // a separate save step.
                            if (_isDesign)
                            {
                                //退出设计时保存
                                AxCell cell = func();
                                byte[] content = CellUtils.GetContent(cell);
                                _localTemplateDataProxy.SaveInfoCellContent(info.Id, content);
                            }
                        },
                        GetEditCommand = (cell) =>
                        {
                            // Outside design mode, choosing "1" adds this info to the project with
                            // showInfoAfterAdded true. Choosing "2" or pressing Escape does
                            // nothing.
                            if (!_isDesign)
                            {
                                //非设计状态
                                return new ShowCellCommand.EditCommand
                                {
                                    AllowChange = false,
                                    NextAction = () =>
                                    {
                                        //询问是否新建至工程
                                        if (MessageDialog.ShowMessageAndGetResultCode(this, "当前编辑的是模板，请新建至工程才编辑！", new MessageDialog.ButtonItem
                                        {
                                            Code = "1",
                                            Text = "新建至工程"
                                        }, new MessageDialog.ButtonItem
                                        {
                                            Code = "2",
                                            Text = "取消",
                                            Key = Keys.Escape
                                        }) == "1")
                                        {
                                            AddToProject(info, true);
                                        }
                                    }
                                };
                            }
                            else
                            {
                                return null;
                            }
                        }
                    });
                }


                //加载表格下的计算与验证
                LoadInfoLi(info.Id);
                _eventPublisher.Publish(new ShowInfoEvent
                {
                    DateTime = DateTime.Now,
                    InfoId = info.Id,
                    InfoName = info.Name
                });
            }
            else
            {
                // Reached for any Tag type other than UserInfo or Info.
                throw new ArgumentOutOfRangeException();
            }
        }

        private WELMEREL.Contract.Entities.Projects.InfoType GetProjectInfoType(WELMEREL.Contract.Entities.Templates.InfoType infoType)
        {
            // Delegates the template-to-project InfoType mapping to ProjectInfoTypes.
            return ProjectInfoTypes.GetProjectInfoType(infoType);
        }

        /// <summary>
        /// Returns true at once if a project file path is open. Otherwise it offers to create a
        /// project, open one or cancel.
        /// </summary>
        private bool EnsureAProject()
        {
            // An empty or null path means no project is open.
            var currentProjectFilePath = _commandSender.SendAndGetResult(new GetCurrentOpenProjectFilePathCommand(), m => m.ReturnFilePath);
            if (!string.IsNullOrEmpty(currentProjectFilePath))
            {
                return true;
            }

            var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "还未打开任何工程", new List<MessageDialog.ButtonItem>
            {
                new MessageDialog.ButtonItem
                {
                    Code = "1",
                    Text = "新建工程"
                },
                new MessageDialog.ButtonItem
                {
                    Code = "2",
                    Text = "打开现有工程"
                },
                new MessageDialog.ButtonItem
                {
                    Code = "3",
                    Text = "取消",
                    Key = Keys.Escape
                }
            });
            // Code "3", including Escape, cancels the request and returns false.
            if (resultCode == "3")
            {
                return false;
            }
            if (resultCode == "2")
            {
                // hasOpen is read right after Send, so it is true only if OpenProjectAction ran
                // during that Send call.
                var hasOpen = false;
                _commandSender.Send(new ShowProjectManagerCommand
                {
                    DeleteEnabled = false,
                    OpenProjectAction = projectPath =>
                    {
                        hasOpen = true;
                    }
                });
                return hasOpen;
            }
            if (resultCode == "1")
            {
                // Like hasOpen, this is true only if CreatedAction ran before Send returned.
                var hasCreate = false;
                _commandSender.Send(new ShowCreateProjectFormCommand
                {
                    CreatedAction = projectPath =>
                    {
                        hasCreate = true;
                    }
                });
                return hasCreate;
            }
            // A result code other than "1", "2" or "3" ends in this exception.
            throw new ArgumentOutOfRangeException("resultCode");
        }

        /// <summary>
        /// Finds the owning template table by li.InfoId and rejects a missing table or a type
        /// outside UnStatTable with a BizException. It then requires an open project and sends the
        /// table-count check. Finally it fetches the Li's path data and maps each path item to a
        /// PathModel with its InfoType converted to the project enum.
        /// </summary>
        private void AddToProject(Li li, bool showInfoAfterAdded = false)
        {
            var info = _localTemplateDataProxy.GetInfo(li.InfoId);
            if (info == null)
            {
                throw new BizException("表格不存在");
            }
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("表格类型不支持该操作");
            }
            if (!EnsureAProject())
            {
                // A cancelled or failed project prompt ends the add silently, without an
                // exception.
                return;
            }
            // Sent only after a project is known to be open and before any path data is requested.
            _commandSender.Send(new CheckTableAmountExceedCommand());
            var path = _commandSender.SendAndGetResult(new GetPathDataForLiCommand
            {
                LiId = li.Id
            }, m => m.ReturnPathData);
            // IsLi true marks the add as coming from a Li. ShowInfoWhenAdded passes the caller's
            // choice through.
            var projectInfoId = _commandSender.SendAndGetResult(new AddTableCommand
            {
                ShowInfoWhenAdded = showInfoAfterAdded,
                IsLi = true,
                NamingPolicy = AddTableCommand.NamingPolicyType.TableAfterExistingThemAbout,
                Path = path.Mapping(i => new AddTableCommand.PathModel
                {
                    FbfxId = i.FbfxId,
                    Name = i.Name,
                    MbUri = i.MbUri,
                    GetCellContentFunc = i.CellContentFunc,
                    InfoType = ProjectInfoTypes.GetProjectInfoType(i.InfoType)
                })
            }, m => m.ReturnProjectInfoId);
        }

        /// <summary>
        /// Same flow as the template Li overload, but the table is looked up by li.MbUri and the
        /// path comes from GetPathDataForUserLiCommand.
        /// </summary>
        private void AddToProject(WELMEREL.Contract.Entities.TemplateUserLies.Li li, bool showInfoAfterAdded = false)
        {
            var info = _localTemplateDataProxy.GetInfoByUri(li.MbUri);
            if (info == null)
            {
                throw new BizException("表格不存在");
            }
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("表格类型不支持该操作");
            }
            if (!EnsureAProject())
            {
                return;
            }
            _commandSender.Send(new CheckTableAmountExceedCommand());
            var path = _commandSender.SendAndGetResult(new GetPathDataForUserLiCommand
            {
                UserLiId = li.Id
            }, m => m.ReturnPathData);
            var projectInfoId = _commandSender.SendAndGetResult(new AddTableCommand
            {
                ShowInfoWhenAdded = showInfoAfterAdded,
                IsLi = true,
                NamingPolicy = AddTableCommand.NamingPolicyType.TableAfterExistingThemAbout,
                Path = path.Mapping(i => new AddTableCommand.PathModel
                {
                    FbfxId = i.FbfxId,
                    Name = i.Name,
                    GetCellContentFunc = i.CellContentFunc,
                    MbUri = i.MbUri,
                    InfoType = ProjectInfoTypes.GetProjectInfoType(i.InfoType)
                })
            }, m => m.ReturnProjectInfoId);
        }

        /// <summary>
        /// Same checks as the Li overloads, with a null info reported as a missing table. The path
        /// comes from GetPathDataForInfoCommand, and IsLi is false.
        /// </summary>
        private void AddToProject(Info info,bool showInfoAfterAdded = false)
        {
            if (info == null)
            {
                throw new BizException("表格不存在");
            }
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
            {
                throw new BizException("表格类型不支持该操作");
            }
            if (!EnsureAProject())
            {
                return;
            }
            _commandSender.Send(new CheckTableAmountExceedCommand());
            var path = _commandSender.SendAndGetResult(new GetPathDataForInfoCommand
            {
                InfoId = info.Id
            }, m => m.ReturnPathData);
            var projectInfoId = _commandSender.SendAndGetResult(new AddTableCommand
            {
                IsLi = false,
                ShowInfoWhenAdded = showInfoAfterAdded,
                NamingPolicy = AddTableCommand.NamingPolicyType.TableAfterExistingThemAbout,
                Path = path.Mapping(m => new AddTableCommand.PathModel
                {
                    FbfxId = m.FbfxId,
                    Name = m.Name,
                    InfoType = ProjectInfoTypes.GetProjectInfoType(m.InfoType),
                    MbUri = m.MbUri,
                    GetCellContentFunc = m.CellContentFunc
                })
            }, m => m.ReturnProjectInfoId);
        }

        /// <summary>
        /// Same prompt flow as EnsureAProject, applied to project examples and keyed on the current
        /// open example id.
        /// </summary>
        private bool EnsureAExample()
        {

            var currentProjectExampleId = _commandSender.SendAndGetResult(new GetCurrentOpenExampleCommand(), m => m.ReturnExampleId);
            if (!string.IsNullOrEmpty(currentProjectExampleId))
            {
                return true;
            }

            var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "工程实例还未打开", new List<MessageDialog.ButtonItem>
            {
                new MessageDialog.ButtonItem
                {
                    Code = "1",
                    Text = "新建工程实例"
                },
                new MessageDialog.ButtonItem
                {
                    Code = "2",
                    Text = "打开现有工程实例"
                },
                new MessageDialog.ButtonItem
                {
                    Code = "3",
                    Text = "取消",
                    Key = Keys.Escape
                }
            });
            if (resultCode == "3")
            {
                return false;
            }
            if (resultCode == "2")
            {
                // True only if CompletedAction ran during the Send call.
                var hasOpen = false;
                _commandSender.Send(new ShowManagerCommand
                {
                    CompletedAction = exampleId =>
                    {
                        hasOpen = true;
                    }
                });
                return hasOpen;
            }
            if (resultCode == "1")
            {
                // True only if the create-example CompletedAction ran before Send returned.
                var hasCreate = false;
                _commandSender.Send(new ShowCreateExampleCommand
                {
                    CompletedAction = exampleId =>
                    {
                        hasCreate = true;
                    }
                });
                return hasCreate;
            }
            // A result code other than "1", "2" or "3" ends in this exception.
            throw new ArgumentOutOfRangeException("resultCode");
        }
        /// <summary>
        /// Builds a tree node for a user info. Its Name is USER_INFO_TREE_NODE_ID_PREFIXX followed
        /// by the id, so an id "42" gives the prefix plus "42".
        /// </summary>
        private TreeNode MappingUserInfoNode(UserInfo info)
        {
            var result = new TreeNode();
            result.Text = info.Name;
            result.Name = USER_INFO_TREE_NODE_ID_PREFIXX + info.Id;
            result.Tag = info;
            // An info with no ParentId is the root and gets the "home" icon.
            if (string.IsNullOrEmpty(info.ParentId))
            {
                //首页使用首页图标
                result.ImageKey = "home";
                result.SelectedImageKey = "home";
            }
            else
            {
                // Other nodes use the enum name of InfoType as the image key, so the tree's image
                // list needs keys matching those names.
                var name = info.InfoType.ToString();
                result.ImageKey = name;
                result.SelectedImageKey = name;
            }
            return result;
        }

        /// <summary>
        /// Li nodes use the raw Id as Name, with no prefix, and the fixed "li" image key.
        /// </summary>
        private TreeNode MappingUserMbLiNode(UserMbLi li)
        {
            var result = new TreeNode();
            result.Text = li.Name;
            result.Name = li.Id;
            result.Tag = li;
            result.ImageKey = "li";
            result.SelectedImageKey = "li";
            return result;
        }

        /// <summary>
        /// Adds every info whose ParentId matches the parent's Id, ignoring case, ordered by SortNo
        /// and then Name. Each child is added on the UI thread and then recursed into before its
        /// next sibling, so the tree is filled depth first. The full infos list is scanned again at
        /// each level.
        /// </summary>
        private void BindUserInfoTreeView(TreeNode parentNode, List<UserInfo> infos)
        {
            // The parent node's Tag must be a UserInfo. Any other non-null type makes this cast
            // throw InvalidCastException.
            var parentNodeTag = (UserInfo)parentNode.Tag;
            var subInfo = infos.FindAll(m => m.ParentId.CommonCompare(parentNodeTag.Id, StringComparison.OrdinalIgnoreCase)).OrderBy(m => m.SortNo, true,
                m => m.Name, true);
            foreach (var i in subInfo)
            {
                var node = MappingUserInfoNode(i);
                this.Invoke(() =>
                {
                    parentNode.Nodes.Add(node);
                });
                BindUserInfoTreeView(node, infos);
            }
        }
        #endregion
    }
}
