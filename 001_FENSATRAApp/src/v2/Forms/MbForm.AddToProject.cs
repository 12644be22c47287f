/*
 * Adds template tables from the tree to the currently open project, pastes a copied node as an
 * example under a template, and opens the related-table manager window. AddNodeToProject checks
 * the node type and permissions, makes sure a project is open through EnsureAProject, builds the
 * target folder path with GetInfoPathDatas, and sends AddTableCommand through _commandSender.
 * Related tables come from QueryRelationInfosByUriCommand and are resolved to tree nodes through
 * the _uriNodes map. When any resolve, the user picks some in RelationAddInForm, and each one
 * picked is added and linked by CreateRelationCommand. The _relationManagerForm field holds the
 * one manager window this form keeps a reference to.
 */
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.Templates;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.TemplateManager.Models;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Commands.UserSession.UserStates;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Entities.Mbs;
using TemplateInfoType = WELMEREL.Contract.Entities.Templates.InfoType;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms
{
    partial class MbForm
    {
        /// <summary>
        /// 打开关联表管理窗口
        /// </summary>
        /// <param name="info"></param>
        private void OpenRelationManagerForm(Info info)
        {
            // Only one manager window is kept, so an existing one is closed before a new one
            // replaces it in the field.
            if (this._relationManagerForm != null)
            {
                this._relationManagerForm.Close();
            }
            // The second callback clears the field so the next call starts fresh, announces the
            // close, and asks for the source node to be shown again through ShowNodeByUriCommand.
            this._relationManagerForm = new RelationManagerForm(info.InfoUri, info.Name, this._commandSender, this._eventPublisher, this._logFactory,
                () =>
                {
                    this._eventPublisher.Publish<ShowRelationFormEvent>(new ShowRelationFormEvent());
                },
                () =>
                {
                    this._relationManagerForm = null;
                    this._eventPublisher.Publish<CloseRelationFormEvent>(new CloseRelationFormEvent());
                    this._commandSender.Send<ShowNodeByUriCommand>(new ShowNodeByUriCommand() { InfoUri = info.InfoUri });
                });
            this._relationManagerForm.StartPosition = FormStartPosition.Manual;
            // Location is relative to the parent when there is one, so it is converted to screen
            // coordinates for the separate top-level window.
            var p = this.Parent == null ? this.Location : this.Parent.PointToScreen(this.Location);
            // The window is placed flush against this form's left edge, top aligned; for example,
            // a form at screen (800,100) and a window 300 wide gives (500,100).
            this._relationManagerForm.Location = new Point(p.X - this._relationManagerForm.Width, p.Y);
            // Passing this makes the form the owner while the window stays non-modal.
            this._relationManagerForm.Show(this);

            // The relations are loaded after the window is shown and filled in row by row.
            var relationDatas = this._commandSender.SendAndGetResult<List<QueryRelationInfosByUriCommand.RelationItemModel>, QueryRelationInfosByUriCommand>(
                new QueryRelationInfosByUriCommand() { InfoUri = info.InfoUri },
                m => m.ReturnList);
            // The null-conditional comparison is false for a null list, so null and empty both
            // skip the loop.
            if (relationDatas?.Count > 0)
            {
                foreach (var relationData in relationDatas)
                {
                    // A relation whose URI has no node in the current tree is skipped without
                    // notice.
                    var relationInfo = GetNodeInfoByUri(relationData.InfoUri);
                    if (relationInfo != null)
                    {
                        this._relationManagerForm.AddTable(relationInfo.InfoUri, relationInfo.Name, relationData.FolderName, relationData.DateDiffer);
                    }
                }
            }
        }

        /// <summary>
        /// 将复制的节点粘贴为示例
        /// </summary>
        /// <param name="toNode"></param>
        private void PasteAsLi(TreeNode toNode)
        {
            // The Tag is cast directly, so a Tag of another type throws, while a null Tag gives a
            // null info and the method returns.
            var info = ((TreeNodeData)toNode.Tag)?.Info;
            if (info == null)
                return;

            // Only the table types in UnStatTable accept examples.
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
                throw new BizException("该节点禁止添加示例");

            // The copied nodes are fetched from the copy manager rather than from the tree, and
            // only the first one is used.
            var copyNodes = this._commandSender.SendAndGetResult<List<NodeModel>, GetCopyNodesCommand>(
                new GetCopyNodesCommand(),
                m => m.ReturnNodes);
            // A null or empty copy list means nothing has been copied, so nothing happens.
            if (!(copyNodes?.Count > 0))
                return;

            var copyNode = copyNodes.FirstOrDefault<NodeModel>();
            if (copyNode.NodeType == NodeType.Folder)
                throw new BizException("目录节点无法存为示例");

            // The new example stores the copied node's name and cell content under this template's
            // URI, and LoadLies then reloads the node so the example appears.
            this._commandSender.Send<AddLiCommand>(new AddLiCommand() { MbUri = info.InfoUri, Name = copyNode.Name, CellContent = copyNode.CellContent });
            LoadLies(toNode);
        }

        /// <summary>
        /// 确保已打开工程
        /// </summary>
        /// <returns></returns>
        private bool EnsureAProject()
        {
            // A non-empty file path means a project is already open, and no dialog is shown.
            var projectFilePath = this._commandSender.SendAndGetResult<string, GetCurrentOpenProjectFilePathCommand>(
                new GetCurrentOpenProjectFilePathCommand(),
                m => m.ReturnFilePath);
            if (!string.IsNullOrEmpty(projectFilePath))
                return true;

            // Escape maps to code "3", so dismissing with the key counts as cancel.
            var resultCode = MessageDialog.ShowMessageAndGetResultCode(this, "还未打开任何工程", new List<MessageDialog.ButtonItem>()
            {
                new MessageDialog.ButtonItem() { Code = "1", Text = "新建工程" },
                new MessageDialog.ButtonItem() { Code = "2", Text = "打开现有工程" },
                new MessageDialog.ButtonItem() { Code = "3", Text = "取消", Key = Keys.Escape }
            });

            if (resultCode == "3")
            {
                return false;
            }
            else if (resultCode == "2")
            {
                // The flag is read as soon as Send returns, so it is true only if the open
                // callback ran during that call.
                var hasOpen = false;
                this._commandSender.Send<ShowProjectManagerCommand>(new ShowProjectManagerCommand()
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
                // As in the open branch, this gives true only if CreatedAction ran before Send
                // returned.
                var hasCreate = false;
                this._commandSender.Send<ShowCreateProjectFormCommand>(new ShowCreateProjectFormCommand()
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
                // Any code other than the three button codes is treated as an error.
                throw new ArgumentOutOfRangeException("resultCode");
            }
        }

        /// <summary>
        /// Reads the cell content of a common item from the system template database, falling back
        /// to a blank cell when none is stored.
        /// </summary>
        private byte[] GetCommonXiangCellContent(string commonXiangInfoId)
        {
            var cellContent = this._commandSender.SendAndGetResult<byte[], GetInfoCellCommand>(
                new GetInfoCellCommand() { DbFileName = GetSystemTemplateDbFilePath(), InfoId = commonXiangInfoId },
                m => m.ReturnCellContent);
            if (cellContent == null)
            {
                cellContent = CellUtils.GetBlankCellContent();
            }
            return cellContent;
        }

        /// <summary>
        /// 获取节点的路径数据
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private List<TemplatePathNodeModel> GetInfoPathDatas(TreeNode node)
        {
            // Uses an as-cast followed by dereferencing, so a node without TreeNodeData throws
            // NullReferenceException.
            var nodeData = node.Tag as TreeNodeData;
            var nodeDataInfo = nodeData.Info;

            // The ancestor list is reversed and its first element removed, so one end of the chain
            // is left out of the path; if the list were empty, parents[0] would throw.
            var parents = CollectionUtils.GetParents<TreeNode>(node, m => m.Parent);
            parents.Reverse();
            parents.Remove(parents[0]);

            // Each ancestor becomes a path entry whose cell content is read lazily, and folders
            // give null instead of content.
            var pathDatas = parents.Mapping<TreeNode, TemplatePathNodeModel>(item =>
            {
                var data = item.Tag as TreeNodeData;
                var itemInfo = data.Info;
                return new TemplatePathNodeModel()
                {
                    FbfxId = itemInfo.FbfxId,
                    Name = itemInfo.Name,
                    InfoType = (TemplateInfoType)itemInfo.InfoType,
                    MbUri = itemInfo.InfoUri,
                    CellContentFunc = () => itemInfo.InfoType == InfoType.Folder ? null : data.GetCellContent()
                };
            });

            var addFolder = false;
            // A table under a CommonXiang parent gets an extra folder named after itself;
            // otherwise, a table with a CommonXiangId gets a synthetic CommonXiang entry, and a
            // table with neither gets no extra entry.
            if (nodeDataInfo.InfoType == InfoType.Table)
            {
                var parentData = node.Parent?.Tag as TreeNodeData;
                if (parentData != null && parentData.Info.InfoType == InfoType.CommonXiang)
                {
                    addFolder = true;
                }
                else if (!string.IsNullOrEmpty(nodeDataInfo.CommonXiangId))
                {
                    // The synthetic entry has no URI and takes its content from the system
                    // template database; for example, table T with a CommonXiangId under ancestor
                    // X gives the path X, CommonXiang "T", Table "T".
                    pathDatas.Add(new TemplatePathNodeModel()
                    {
                        Name = nodeDataInfo.Name,
                        FbfxId = nodeDataInfo.FbfxId,
                        InfoType = (TemplateInfoType)InfoType.CommonXiang,
                        MbUri = null,
                        CellContentFunc = () => GetCommonXiangCellContent(nodeDataInfo.CommonXiangId)
                    });
                }
            }
            else
            {
                // Every non-table node is wrapped in a folder named after itself, so a node K
                // gives the path ..., Folder "K", K.
                addFolder = true;
            }

            if (addFolder)
            {
                // The wrapper folder carries no FbfxId or URI and no content.
                pathDatas.Add(new TemplatePathNodeModel()
                {
                    Name = nodeDataInfo.Name,
                    FbfxId = null,
                    CellContentFunc = () => null,
                    InfoType = (TemplateInfoType)InfoType.Folder,
                    MbUri = null
                });
            }

            // The node itself is always the last entry, which the relation insertion below relies
            // on.
            pathDatas.Add(new TemplatePathNodeModel()
            {
                Name = nodeDataInfo.Name,
                FbfxId = nodeDataInfo.FbfxId,
                InfoType = (TemplateInfoType)nodeDataInfo.InfoType,
                MbUri = nodeDataInfo.InfoUri,
                CellContentFunc = () => nodeData.GetCellContent()
            });
            return pathDatas;
        }

        private Info GetNodeInfoByUri(string uri)
        {
            var node = GetNodeByUri(uri);
            return (node?.Tag as TreeNodeData)?.Info;
        }

        private TreeNode GetNodeByUri(string uri)
        {
            // A null or empty URI, or one with no entry in the map, returns null instead of
            // throwing.
            if (!string.IsNullOrEmpty(uri) && this._uriNodes.ContainsKey(uri))
            {
                return this._uriNodes[uri];
            }
            return null;
        }

        private Info GetNodeInfoByMbCodeAndInfoId(string mbCode, string infoId)
        {
            var node = GetNodeByMbCodeAndInfoId(mbCode, infoId);
            return (node?.Tag as TreeNodeData)?.Info;
        }

        private TreeNode GetNodeByMbCodeAndInfoId(string mbCode, string infoId)
        {
            // Tree node keys have the form mbCode_infoId, for example "A1_42"; the search covers
            // all descendants and the first match wins.
            var nodes = this.InfoTreeView.Nodes.Find(string.Format("{0}_{1}", mbCode, infoId), true);
            if (nodes != null && nodes.Length != 0)
                return nodes[0];
            return null;
        }

        /// <summary>
        /// 将节点新建至工程
        /// </summary>
        /// <param name="node"></param>
        /// <param name="showInfoAfterAdded"></param>
        private void AddNodeToProject(TreeNode node, bool showInfoAfterAdded = false)
        {
            var nodeData = node.Tag as TreeNodeData;
            var info = nodeData.Info;
            // Only the table types in UnStatTable can be added to a project.
            if (!MbInfoTypes.UnStatTable.Contains(info.InfoType))
                throw new BizException("表格类型不支持该操作");

            // VIP permission is checked for the current province, and a VIP user skips every other
            // limit check.
            var hasVipPermission = this._commandSender.SendAndGetResult<bool, CheckHasVipPermissionCommand>(
                new CheckHasVipPermissionCommand(this._currentProvinceId),
                m => m.ReturnHasPermission);
            var limited = false;
            // Only a non-VIP user who also lacks template view permission is checked against the
            // per-table limit.
            if (!hasVipPermission)
            {
                var hasMbViewPermission = this._commandSender.SendAndGetResult<bool, CheckHasMbViewPermissionCommand>(
                    new CheckHasMbViewPermissionCommand(this._currentProvinceId),
                    m => m.ReturnHasPermission);
                if (!hasMbViewPermission)
                    limited = CheckMbViewLimitedForUnVip(info.Id);
            }
            if (limited)
                throw new BizException("该表格限制使用,请联系客服。");

            // The project prompt comes after the permission checks, so a restricted table never
            // opens the dialog.
            if (!EnsureAProject())
                return;

            // The table amount check is sent before any table is added, and its result is not read
            // here.
            this._commandSender.Send<CheckTableAmountExceedCommand>(new CheckTableAmountExceedCommand());

            // The main path is computed once and reused inside the dialog callback.
            var pathData = GetInfoPathDatas(node);
            // Relations are resolved against the tree as in OpenRelationManagerForm, and any that
            // are missing from the tree are dropped.
            var relationDatas = this._commandSender.SendAndGetResult<List<QueryRelationInfosByUriCommand.RelationItemModel>, QueryRelationInfosByUriCommand>(
                new QueryRelationInfosByUriCommand() { InfoUri = info.InfoUri },
                m => m.ReturnList);
            var relationInfos = new List<Info>();
            if (relationDatas != null)
            {
                foreach (var relationData in relationDatas)
                {
                    var relationInfo = GetNodeInfoByUri(relationData.InfoUri);
                    if (relationInfo != null)
                    {
                        relationInfos.Add(relationInfo);
                    }
                }
            }

            if (relationInfos.Count > 0)
            {
                var addInModel = new RelationAddInForm.AddInModel()
                {
                    IconName = info.InfoType.ToString(),
                    Name = info.Name,
                    SubInfos = relationInfos.Mapping<Info, RelationAddInForm.AddInModel.SubInfo>(m => new RelationAddInForm.AddInModel.SubInfo()
                    {
                        IconName = m.InfoType.ToString(),
                        Id = m.Id,
                        Name = m.Name
                    })
                };
                // Once the user confirms, the callback adds the main table first, because its new
                // project id is needed to link the related tables.
                using (var form = new RelationAddInForm(addInModel, selectedInfoIds =>
                {
                    var projectInfoId = this._commandSender.SendAndGetResult<string, AddTableCommand>(new AddTableCommand()
                    {
                        IsLi = false,
                        ShowInfoWhenAdded = showInfoAfterAdded,
                        NamingPolicy = AddTableCommand.NamingPolicyType.AutoRename,
                        Path = pathData.Mapping<TemplatePathNodeModel, AddTableCommand.PathModel>(m => new AddTableCommand.PathModel()
                        {
                            FbfxId = m.FbfxId,
                            Name = m.Name,
                            InfoType = ProjectInfoTypes.GetProjectInfoType(m.InfoType),
                            MbUri = m.MbUri,
                            GetCellContentFunc = m.CellContentFunc
                        })
                    }, m => m.ReturnProjectInfoId);

                    // Keys are the new project ids of the related tables, and values are their
                    // template ids; Add throws if a project id repeats.
                    var relations = new Dictionary<string, string>();
                    if (selectedInfoIds != null && selectedInfoIds.Length != 0)
                    {
                        foreach (var relationInfoId in selectedInfoIds)
                        {
                            // A selected id is matched to its Info by Id, and then to its relation
                            // row by URI.
                            var relationInfo = relationInfos.Find(m => m.Id == relationInfoId);
                            var relationData = relationDatas.Find(m => m.InfoUri == relationInfo.InfoUri);
                            var relationNode = GetNodeByUri(relationInfo.InfoUri);
                            var relationPathData = GetInfoPathDatas(relationNode);
                            // The folder name is inserted just before the final table entry, so
                            // the related table lands in that subfolder; for example, X, R with
                            // folder "Rel" becomes X, Folder "Rel", R.
                            if (!string.IsNullOrEmpty(relationData.FolderName))
                            {
                                relationPathData.Insert(relationPathData.Count - 1, new TemplatePathNodeModel()
                                {
                                    Name = relationData.FolderName,
                                    InfoType = (TemplateInfoType)InfoType.Folder
                                });
                            }

                            var relationProjectInfoId = this._commandSender.SendAndGetResult<string, AddTableCommand>(new AddTableCommand()
                            {
                                IsLi = false,
                                ShowInfoWhenAdded = showInfoAfterAdded,
                                NamingPolicy = AddTableCommand.NamingPolicyType.AutoRename,
                                Path = relationPathData.Mapping<TemplatePathNodeModel, AddTableCommand.PathModel>(m => new AddTableCommand.PathModel()
                                {
                                    FbfxId = m.FbfxId,
                                    Name = m.Name,
                                    InfoType = ProjectInfoTypes.GetProjectInfoType(m.InfoType),
                                    MbUri = m.MbUri,
                                    GetCellContentFunc = m.CellContentFunc
                                })
                            }, m => m.ReturnProjectInfoId);
                            relations.Add(relationProjectInfoId, relationInfoId);
                        }
                    }

                    // The relation is created only when at least one related table was added, and
                    // each link's DateDiffer comes from the matching relation row.
                    if (relations.Count > 0)
                    {
                        this._commandSender.Send<CreateRelationCommand>(new CreateRelationCommand()
                        {
                            InfoId = projectInfoId,
                            Relations = relations.Mapping<string, string, CreateRelationCommand.RelationItem>(m =>
                            {
                                var relationProjectInfoId = m.Key;
                                var templateId = m.Value;
                                var templateInfo = relationInfos.Find(m2 => m2.Id == templateId);
                                return new CreateRelationCommand.RelationItem()
                                {
                                    InfoId = relationProjectInfoId,
                                    DateDiffer = relationDatas.Find(m2 => m2.InfoUri == templateInfo.InfoUri)?.DateDiffer
                                };
                            })
                        });
                    }

                    // The notice is shown even when the user selected no related tables.
                    this._commandSender.Send<ShowNotifyCommand>(new ShowNotifyCommand("表格已新建至工程"));
                }))
                {
                    // The dialog is modal and centred on this form, and the using block disposes
                    // it once it closes.
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(this);
                }
            }
            else
            {
                // With no resolvable relations, the table is added directly, and the returned
                // project id is not used.
                this._commandSender.SendAndGetResult<string, AddTableCommand>(new AddTableCommand()
                {
                    IsLi = false,
                    ShowInfoWhenAdded = showInfoAfterAdded,
                    NamingPolicy = AddTableCommand.NamingPolicyType.AutoRename,
                    Path = pathData.Mapping<TemplatePathNodeModel, AddTableCommand.PathModel>(m => new AddTableCommand.PathModel()
                    {
                        FbfxId = m.FbfxId,
                        Name = m.Name,
                        InfoType = ProjectInfoTypes.GetProjectInfoType(m.InfoType),
                        MbUri = m.MbUri,
                        GetCellContentFunc = m.CellContentFunc
                    })
                }, m => m.ReturnProjectInfoId);
                this._commandSender.Send<ShowNotifyCommand>(new ShowNotifyCommand("表格已新建至工程"));
            }
        }
    }
}
