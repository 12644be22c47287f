/*
 * Handles bus commands and events that link the left template tree to relation tables, user list
 * items, keyword search and upgrade prompts. Each command comes in through an explicit
 * ICommandHandler implementation. Lookups go to _localTemplateDataProxy, and follow-up work is
 * dispatched through _commandSender, often by reading a result back from another command,
 * including ones this form handles itself. Relation commands open the add-in dialog or the shared
 * _relationManagerForm. Events switch the toolbar buttons, the _isDesign flag, the border drawn
 * while the relation form is shown, and _formIsShow. Every change to a control is marshalled onto
 * the UI thread with Invoke.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Extensions;
using NY.Common.Models;
using NY.Common.Storages;
using NY.Common.Transmission;
using NY.Common.Utils;
using NY.Common.WinForm.Utils;
using NY.Common.RabbitMq.Utils;
using NY.Cell;
using FENSATRA.App.v2.Forms.Relations;
using FENSATRA.App.v2.Handler;
using FENSATRA.App.v2.Handler.OpenFile;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CellManager;
using WELMEREL.AppContract.Commands.DynamicTableManager;
using WELMEREL.AppContract.Commands.FormulaManager;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectInfoTreeViewHandler;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.RelationManager;
using WELMEREL.AppContract.Commands.SearchCellTreeViewHandler;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.TemplateManager.Models;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Projects;
using WELMEREL.Contract.Entities.TemplateUserLies;
using WELMEREL.Contract.Entities.TemplateUserLies.Extends;
using WELMEREL.Contract.Entities.Templates;
using WELMEREL.Contract.Entities.Templates.Extends;
using WELMEREL.Contract.Entities.TempluateAccessories;
using WELMEREL.Contract.Entities.TempluateAccessories.Extends;
using WELMEREL.Contract.Resources;
using WELMEREL.Contract.Services.Template.Dto;
using WELMEREL.Contract.Services.UserTemplate.Dto;
using DalveMex.RabbitMq;
using DalveMex.Template;
using NY.Common.WinForm.UserControls;
using FENSATRA.SecurityCode.Data.Params;


namespace FENSATRA.App.v2.Forms
{
    /// <summary>
    /// 功能：左侧定额/表格目录的展示和管理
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

        IEventHandler<RightTabChangeEvent> //相应主窗体切换选项卡
    {
        /// <summary>
        /// Builds the path for a user list item by reusing the path of the template info it belongs
        /// to. It resolves the user item, then its info through MbUri, then asks
        /// GetPathDataForInfoCommand for that info's path. If any step finds nothing, it returns
        /// early and ReturnPathData stays unset.
        /// </summary>
        void ICommandHandler<GetPathDataForUserLiCommand>.Handle(GetPathDataForUserLiCommand command)
        {
            var userLi = _localTemplateDataProxy.GetUserLi(command.UserLiId);
            if (null == userLi)
            {
                return;
            }
            var mbInfo = _localTemplateDataProxy.GetInfoByUri(userLi.MbUri);
            if (null == mbInfo)
            {
                return;
            }
            var path = _commandSender.SendAndGetResult(new GetPathDataForInfoCommand() { InfoId = mbInfo.Id }, m => m.ReturnPathData);
            if (!path.HasLength())
            {
                return;
            }


            // The path has length here, so a last node exists. That node is changed in place
            // before copying, so its name and cell content come from the user item instead of the
            // template.
            var pathInfoNode = path.LastOrDefault();
            // The closure captures userLi, so the cell content is read only when a consumer calls
            // the func, not while the path is built.
            pathInfoNode.CellContentFunc = () => _localTemplateDataProxy.GetUserLiCellContent(userLi.Id);
            pathInfoNode.Name = userLi.Name;

            // Copies the path into new TemplatePathNodeModel objects, carrying over only these
            // five properties. This includes the overridden last node.
            command.ReturnPathData = path.Mapping(m => new TemplatePathNodeModel()
            {
                CellContentFunc = m.CellContentFunc,
                FbfxId = m.FbfxId,
                InfoType = m.InfoType,
                MbUri = m.MbUri,
                Name = m.Name
            });
        }

        void ICommandHandler<CheckNeedUpgradeCommand>.Handle(CheckNeedUpgradeCommand command)
        {
            // Passes false as the third argument, the same way the load-completed handler calls
            // it, so both report upgrade need on the same basis.
            command.ReturnNeedStatus = CheckNeedUpgrade(command.ProvinceId, command.ProfessionId, false);
        }

        /// <summary>
        /// Selects and scrolls to the tree node of the info found by URI. Nothing happens if the
        /// info or its node is missing.
        /// </summary>
        void ICommandHandler<ShowNodeByUriCommand>.Handle(ShowNodeByUriCommand command)
        {
            var info = _localTemplateDataProxy.GetInfoByUri(command.InfoUri);
            if (null == info)
            {
                return;
            }
            // Find searches all levels (the true argument) for a node whose key equals info.Id,
            // and the first match is used.
            var node = InfoTreeView.Nodes.Find(info.Id, true)?.FirstOrDefault();
            if (null != node)
            {
                // If the target is already current, the selection first moves to the first root
                // node with false. The next call then switches from a different node instead of
                // re-selecting the same one.
                if (InfoTreeView.CurrentNode == node)
                {
                    InfoTreeView.SetCurrentNode(InfoTreeView.Nodes[0], false);
                }
                InfoTreeView.SetCurrentNode(node, true);
                node.EnsureVisible();
            }
        }


        /// <summary>
        /// Fetches the relation's details and shows RelationAddInForm, which lists the main table
        /// and its sub tables. The dialog gets two callbacks: one receives the chosen sub-table ids
        /// and adds the tables, the other switches to the relation editor.
        /// </summary>
        void ICommandHandler<ShowAddInRelationCommand>.Handle(ShowAddInRelationCommand command)
        {
            var relationDetails = _commandSender.SendAndGetResult(new GetRelationDetailsCommand()
            {
                Id = command.RelationId
            }, i => i.ReturnData);

            // Sub-table ids are the keys of relationDetails.SubTables, so ids the dialog hands
            // back can be looked up in that dictionary below.
            var addInModel = new RelationAddInForm.AddInModel()
            {
                Name = relationDetails.MainTable.Name,
                IconName = relationDetails.MainTable.TableType.ToString(),
                SubInfos = relationDetails.SubTables.Mapping(m => new RelationAddInForm.AddInModel.SubInfo()
                {
                    Id = m.Key,
                    Name = m.Value.Name,
                    IconName = m.Value.TableType.ToString()
                })
            };

            using (var addInForm = new RelationAddInForm(addInModel, subInfoIds2 =>
            {
                // The table-amount check is sent before any table is added.
                _commandSender.Send(new CheckTableAmountExceedCommand());

                var first = relationDetails.MainTable.IsLi;
                var second = relationDetails.MainTable.Path.Mapping(m => new AddTableCommand.PathModel()
                {
                    Name = m.Name,
                    FbfxId = m.FbfxId,
                    MbUri = m.MbUri,
                    GetCellContentFunc = m.CellContentFunc,
                    InfoType = GetRelationDetailsCommand.ToInfoType(m.TableType)
                });
                // A folder name adds an extra SubUnit node just before the last path element. For
                // example, path [A, B, Table] with FolderName F becomes [A, B, F, Table], so the
                // table is placed inside that folder.
                if (!string.IsNullOrEmpty(relationDetails.MainTable.FolderName))
                {
                    second.Insert(second.Count - 1, new AddTableCommand.PathModel()
                    {
                        Name = relationDetails.MainTable.FolderName,
                        InfoType = InfoType.SubUnit
                    });
                }
                // Unique naming, with display turned off, adds the main table. The returned
                // project info id is what later relations attach to and what the view turns to.
                var newProjectInfoId = _commandSender.SendAndGetResult(new AddTableCommand()
                {
                    IsLi = first,
                    NamingPolicy = AddTableCommand.NamingPolicyType.Unique,
                    ShowInfoWhenAdded = false,
                    Path = second
                }, i => i.ReturnProjectInfoId);

                var createRelationParams = new List<NY.Common.Models.Tuple<string, int?>>();
                // A null or empty selection skips this loop. Only the main table is then added and
                // shown, and no relation command is sent.
                if (subInfoIds2 != null && subInfoIds2.Length > 0)
                {
                    foreach (var id in subInfoIds2)
                    {
                        // Each selected id indexes SubTables directly. Each sub table is added
                        // through the same path-and-folder steps as the main table.
                        var tableDetails = relationDetails.SubTables[id];
                        var first_ = tableDetails.IsLi;
                        var second_ = tableDetails.Path.Mapping(m => new AddTableCommand.PathModel()
                        {
                            Name = m.Name,
                            FbfxId = m.FbfxId,
                            MbUri = m.MbUri,
                            GetCellContentFunc = m.CellContentFunc,
                            InfoType = GetRelationDetailsCommand.ToInfoType(m.TableType)
                        });

                        if (!string.IsNullOrEmpty(tableDetails.FolderName))
                        {
                            second_.Insert(second_.Count - 1, new AddTableCommand.PathModel()
                            {
                                Name = tableDetails.FolderName,
                                InfoType = InfoType.SubUnit
                            });
                        }
                        var newProjectInfoId_ = _commandSender.SendAndGetResult(new AddTableCommand()
                        {
                            IsLi = first_,
                            NamingPolicy = AddTableCommand.NamingPolicyType.Unique,
                            ShowInfoWhenAdded = false,
                            Path = second_
                        }, i => i.ReturnProjectInfoId);


                        // Pairs each new sub-table info id with that sub table's DateDiffer. These
                        // pairs become the relation items below.
                        createRelationParams.Add(new NY.Common.Models.Tuple<string, int?>(newProjectInfoId_, tableDetails.DateDiffer));
                    }
                }
                // A relation is created only when at least one sub table was added. All sub tables
                // are linked in one CreateRelationCommand against the main table's new info id.
                if (createRelationParams.Count > 0)
                {
                    var createRelationCommand = new CreateRelationCommand()
                    {
                        InfoId = newProjectInfoId,
                        Relations = new List<CreateRelationCommand.RelationItem>()
                    };
                    foreach (var item in createRelationParams)
                    {
                        createRelationCommand.Relations.Add(new CreateRelationCommand.RelationItem()
                        {
                            InfoId = item.Item1,
                            DateDiffer = item.Item2
                        });
                    }
                    _commandSender.Send(createRelationCommand);
                }

                // Runs last, after the tables and relations exist, so the view lands on the newly
                // added main table.
                _commandSender.Send(new TurnToInfoNodeCommand()
                {
                    InfoId = newProjectInfoId
                });
            }, form =>
            {
                // The second callback closes the add-in dialog and reopens the same relation in
                // the editor.
                form.Close();
                _commandSender.Send(new ShowEditRelationCommand()
                {
                    RelationId = command.RelationId
                });
            }))
            {
                // Shown modally. The using block disposes the form once ShowDialog returns.
                addInForm.StartPosition = FormStartPosition.CenterScreen;
                addInForm.ShowDialog();
            }
        }

        void ICommandHandler<ShowEditRelationCommand>.Handle(ShowEditRelationCommand command1)
        {
            // Opens the shared relation manager in edit mode for the given relation. The finish
            // callback calls the command's FinishAction only when one was supplied.
            OpenRelationManagerForm(() => _relationManagerForm.ShowEdit(command1.RelationId), () =>
            {
                command1.FinishAction?.Invoke();
            });
        }

        void ICommandHandler<ShowCreateRelationCommand>.Handle(ShowCreateRelationCommand command1)
        {
            // Same flow as the edit handler, but the manager opens a new relation through
            // ShowNew(true).
            OpenRelationManagerForm(() => _relationManagerForm.ShowNew(true), () =>
             {
                 command1.FinishAction?.Invoke();
             });
        }

        /// <summary>
        /// Checks its inputs before searching and throws if any is missing. It needs non-empty
        /// keywords, at least one of title or cell search, and both callbacks.
        /// </summary>
        void ICommandHandler<SearchCommand>.Handle(SearchCommand command)
        {
            if (string.IsNullOrEmpty(command.Keywords))
            {
                throw new ArgumentNullException("Keywords");
            }
            if (!command.SearchOnCell && !command.SearchOnTitle)
            {
                throw new ArgumentException();
            }
            if (command.ReceiveSearchedInfoCallback == null)
            {
                throw new ArgumentNullException("ReceiveSearchedInfoCallback");
            }
            if (command.CheckContinueFunc == null)
            {
                throw new ArgumentNullException("CheckContinueFunc");
            }

            // With an empty tree, nothing is searched and no callback runs.
            if (InfoTreeView.Nodes.Count > 0)
            {
                // A single cell object is created once and reused to match every node's content.
                // It is disposed when the walk ends, including after an early break.
                using (var cell = NY.Cell.CellUtils.CreateCell())
                {
                    foreach (var node in InfoTreeView.GetAllNodes())
                    {
                        // Only nodes tagged with an Info are matched. Other nodes are skipped, but
                        // they still count toward the continue check.
                        if (node.Tag is Info)
                        {
                            // Cell content is loaded by info id through the proxy only when the
                            // matcher asks for it.
                            if (SearchReplaceUtils.Match(node, command.Keywords, command.SearchOnTitle, command.SearchOnCell, cell, infoId => _localTemplateDataProxy.GetInfoCellContent(infoId)))
                            {
                                command.ReceiveSearchedInfoCallback((Info)node.Tag);
                            }
                        }

                        // The continue check runs after every node, after any match for that node
                        // has already been reported. This lets the caller stop the walk early.
                        if (!command.CheckContinueFunc())
                        {
                            break;
                        }
                    }
                }
            }
        }

        void ICommandHandler<AppendUserLiCommand>.Handle(AppendUserLiCommand command)
        {
            // Adds a user list item under a template info found by URI. If no info matches, it
            // reports NoMbInfo and adds nothing.
            var info = _localTemplateDataProxy.GetInfoByUri(command.MbInfoUri);
            if (null == info)
            {
                command.ReturnResult = AppendUserLiCommand.ResultType.NoMbInfo;
                return;
            }
            // Uses the resolved info's own InfoUri, not the URI from the command, as the parent of
            // the new item.
            _localTemplateDataProxy.AddUserLi(info.InfoUri, command.Name, command.CellContent);
            command.ReturnResult = AppendUserLiCommand.ResultType.Success;
        }


        /// <summary>
        /// Runs after a template load. It re-enables collapse and expand, closes any open relation
        /// manager, and decides whether to show the upgrade tip.
        /// </summary>
        void IEventHandler<LoadTemplateCompletedEvent>.Handle(LoadTemplateCompletedEvent @event)
        {
            this.Invoke(() =>
            {
                ToolCollapse.Enabled = true;
                ToolExpand.Enabled = true;
            });
            if (_relationManagerForm != null)
            {
                this.Invoke(() => _relationManagerForm.Close());
            }

            string provinceName = Provinces.ProvinceNames.GetValue(@event.ProvinceId);
            string professionName = Professions.ProfessionNames.GetValue(@event.ProfessionId);

            var needCheckUpgrade = false;

            // A load with zero sets always shows the upgrade tip. Otherwise the tip shows only if
            // the online template list is available and CheckNeedUpgrade returns true for this
            // province and profession.
            if (@event.LoadSetCount == 0)
            {
                needCheckUpgrade = true;
            }
            else
            {
                if (_onlineTemplateManager.TemplateInfos != null)
                {
                    if (CheckNeedUpgrade(@event.ProvinceId, @event.ProfessionId, false))
                    {
                        needCheckUpgrade = true;
                    }
                }
            }

            // Both branches call TipsTemplateUpdate, so the tip is explicitly shown or hidden
            // after every load.
            if (needCheckUpgrade)
            {
                TipsTemplateUpdate(true);
            }
            else
            {
                TipsTemplateUpdate(false);
            }
        }

        void IEventHandler<ClearTemplateTreeViewEvent>.Handle(ClearTemplateTreeViewEvent @event)
        {
            // The reverse of the load-completed handler: collapse and expand stay disabled while
            // the tree is cleared.
            this.Invoke(() =>
            {
                ToolCollapse.Enabled = false;
                ToolExpand.Enabled = false;
            });
        }

        void IEventHandler<DesignStatusChangeEvent>.Handle(DesignStatusChangeEvent @event)
        {
            // Records the design flag. Leaving design mode runs the saved action for the open
            // cell, if one is set.
            _isDesign = @event.DesignStatus;
            if (!_isDesign)
            {
                _saveCurrentOpenCellAction?.Invoke();
            }
        }

        void IEventHandler<CloseRelationFormEvent>.Handle(CloseRelationFormEvent @event)
        {
            // Removes the user template nodes, then detaches the border painter and resets the
            // padding to zero. Invalidate forces a repaint so the border disappears.
            RemoveUserTemplateNodes();
            this.Invoke(() =>
            {
                Paint -= TemplateForm_Paint_Border;
                Padding = new Padding(0);
                this.Invalidate();
            });
        }

        void IEventHandler<ShowRelationFormEvent>.Handle(ShowRelationFormEvent @event)
        {
            // Loads the user template nodes and switches the right tab to the tree view. It then
            // attaches the border painter with 5 pixels of padding and repaints.
            LoadUserTemplateNodes();
            _commandSender.Send(new TurnRightTabPageCommand(TurnRightTabPageCommand.TabPageType.TreeView));
            this.Invoke(() =>
            {
                Paint += TemplateForm_Paint_Border;
                Padding = new Padding(5);//设置边框宽度

                this.Invalidate();
            });
        }

        //处理右侧选项卡变更
        void IEventHandler<RightTabChangeEvent>.Handle(RightTabChangeEvent @event)
        {
            // _formIsShow is true only while the right side shows the tree view page; any other
            // page sets it false.
            if (@event.VisiblePage == RightTabChangeEvent.Page.TreeView)
            {
                _formIsShow = true;
            }
            else
            {
                _formIsShow = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when disposing, then lets the base Form
            // dispose itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
