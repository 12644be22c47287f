/*
 * Serves the template form's bus commands and events, and drives its context menus, toolbar
 * buttons and tree-view reactions for the template tree (InfoTreeView) and the example tree
 * (LiTreeView). Command handlers either answer from form state (_currentProvinceId,
 * _currentProfessionId, _mbRecords) or pass work on through _commandSender. Menu and double-click
 * paths decide what to offer from the selected node's Info type and whether _relationManagerForm
 * is open. In design mode (_isDesign), the currently open cell is saved through
 * _saveCurrentOpenCellAction before a node is added to the project. Event handlers change controls
 * through this.Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NY.Cell;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.Templates;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi.Table;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Configs;
using WELMEREL.Contract.Entities.Mbs;
using ShowTableInfoCommand = WELMEREL.AppContract.Commands.TemplateManager.ShowTableInfoCommand;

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
		IEventHandler<FENSATRA.App.Events.DownloadLiEvent>
	{
		#region 搜索、替换

		/// <summary>
		/// Checks the inputs first: keywords must be non-empty, at least one of title or cell
		/// search must be on, and both callbacks must be set. It then walks every node of
		/// InfoTreeView and reports the Info of each node whose TreeNodeData matches. Nothing
		/// happens when the tree is empty.
		/// </summary>
		void ICommandHandler<SearchCommand>.Handle(SearchCommand command)
		{
			if (string.IsNullOrEmpty(command.Keywords)) { throw new ArgumentNullException("Keywords"); }
			// Asking to search neither titles nor cells is rejected with a bare ArgumentException.
			if (!command.SearchOnCell && !command.SearchOnTitle) { throw new ArgumentException(); }
			if (command.ReceiveSearchedInfoCallback == null) { throw new ArgumentNullException("ReceiveSearchedInfoCallback"); }
			if (command.CheckContinueFunc == null) { throw new ArgumentNullException("CheckContinueFunc"); }

			if (InfoTreeView.Nodes.Count > 0)
			{
				// One cell is created for the whole search, reused by SearchReplaceUtils.Match for
				// every node, and disposed when the loop ends or breaks.
				using (var searchCell = CellUtils.CreateCell())
				{
					foreach (TreeNode node in InfoTreeView.GetAllNodes())
					{
						if (node.Tag is TreeNodeData)
						{
							var treeNodeData = node.Tag as TreeNodeData;

							// 搜索节点标题或列表内容文本
							if (SearchReplaceUtils.Match(node, command.Keywords, command.SearchOnTitle, command.SearchOnCell, searchCell))
							{
								command.ReceiveSearchedInfoCallback(treeNodeData.Info);
							}
						}

						// 检查是否继续
						if (!command.CheckContinueFunc())
						{
							// The continue check runs after every node, including nodes with no
							// TreeNodeData. The caller can therefore stop the walk at any node,
							// not only after a match.
							break;
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Resolves the URI to node info first. An unknown URI yields InfoNotFoundError and sends
		/// nothing. Otherwise AddLiCommand is sent with the info's own InfoUri, and Success is
		/// reported without checking the outcome of that command.
		/// </summary>
		void ICommandHandler<AppendUserLiCommand>.Handle(AppendUserLiCommand command)
		{
			var mbInfo = GetNodeInfoByUri(command.MbInfoUri);
			if (mbInfo == null)
			{
				command.ReturnResult = AppendUserLiCommand.ResultType.InfoNotFoundError;

				return;
			}

			_commandSender.Send(new AddLiCommand
			{
				MbUri = mbInfo.InfoUri,
				Name = command.Name,
				CellContent = command.CellContent
			});

			command.ReturnResult = AppendUserLiCommand.ResultType.Success;
		}

		/// <summary>
		/// Takes the TemplateManager command (the aliased short name) and sends the DratebexApi
		/// command of the same name, scoped to the current profession and province. Each returned
		/// command info is executed in list order. A null or empty list does nothing.
		/// </summary>
		void ICommandHandler<ShowTableInfoCommand>.Handle(ShowTableInfoCommand command)
		{
			var cmdInfos = _commandSender.SendAndGetResult(new WELMEREL.AppContract.Commands.DratebexApi.Table.ShowTableInfoCommand
			{
				ProfessionId = _currentProfessionId,
				ProvinceId = _currentProvinceId,
				TableUri = command.InfoUri
			}, m => m.ReturnCommandInfos);

			if (cmdInfos?.Count > 0)
			{
				foreach (var cmdInfo in cmdInfos)
				{
					_commandSender.Send(new WELMEREL.AppContract.Commands.Common.ExecuteServerCommandInfoCommand
					{
						CommandCode = cmdInfo.CommandCode,
						CommandParameter = cmdInfo.CommandParameter
					});
				}
			}
		}

		#region 模板

		void ICommandHandler<GetSystemTemplateDbFilePathCommand>.Handle(GetSystemTemplateDbFilePathCommand command)
		{
			command.ReturnDbFilePath = GetSystemTemplateDbFilePath();
		}

		/// <summary>
		/// Lists only the records whose template file exists at GetMbFilePath(code, version). For
		/// example, with three records and one file missing, two models are returned. When
		/// _mbRecords is null, ReturnMbs is not assigned.
		/// </summary>
		void ICommandHandler<GetDownladedMbCommand>.Handle(GetDownladedMbCommand command)
		{
			if (_mbRecords != null)
			{
				var mbs = new List<GetDownladedMbCommand.MbModel>();

				foreach (var mbRecord in _mbRecords)
				{
					var mbFile = GetMbFilePath(mbRecord.Code, mbRecord.Version);

					if (File.Exists(mbFile))
					{
						mbs.Add(new GetDownladedMbCommand.MbModel
						{
							Code = mbRecord.Code,
							Name = mbRecord.Title,
							ProvinceId = mbRecord.ProvinceId,
							ProfessionId = mbRecord.ProfessionId,
							SortNo = mbRecord.SortNo,
							Version = mbRecord.Version,
							MbFilePath = mbFile
						});
					}
				}

				command.ReturnMbs = mbs;
			}
		}

		/// <summary>
		/// A null or empty import list returns at once and leaves ReturnImportedAmount unassigned.
		/// </summary>
		void ICommandHandler<ImportMbCommand>.Handle(ImportMbCommand command)
		{
			if (!(command.ImportMbs?.Count > 0))
			{
				return;
			}

			int count = 0;
			foreach (var importMb in command.ImportMbs)
			{
				string mbFile = GetMbFilePath(importMb.Code, importMb.Version);

				// A package whose code and version file already exists is skipped and not counted,
				// so importing the same package twice copies it only once.
				if (!File.Exists(mbFile))
				{
					File.Copy(importMb.MbFilePath, mbFile);

					// After copying, an unknown code gets a new record, and an older recorded
					// version is raised. If the record already holds the same or a newer version,
					// it stays as it is, but the copy is still counted. For example, record A v3
					// and import A v2 with no v2 file gives count 1, and the record stays v3.
					var mb = _mbRecords.Find(m => m.Code == importMb.Code);
					if (mb == null)
					{
						AddMbRecord(importMb.Code, importMb.Version, importMb.SortNo, importMb.ProvinceId, importMb.ProfessionId, importMb.Name);
					}
					else if (mb.Version < importMb.Version)
					{
						UpdateMbVersion(importMb.Code, importMb.Version);
					}

					count += 1;
				}
			}

			// Counts copied files, not changed records. If File.Copy throws, files copied earlier
			// in the loop remain.
			command.ReturnImportedAmount = count;
		}

		#endregion

		/// <summary>
		/// Reports the province and profession the form is currently showing.
		/// </summary>
		void ICommandHandler<GetCurrentProvinceCommand>.Handle(GetCurrentProvinceCommand command)
		{
			command.ReturnProvinceId = _currentProvinceId;
			command.ReturnProfessionId = _currentProfessionId;
		}

		/// <summary>
		/// The menu is cancelled when no node is selected.
		/// </summary>
		private void InfoMenu_Opening(object sender, CancelEventArgs e)
		{
			var treeNode = InfoTreeView.CurrentNode;
			if (treeNode == null)
			{
				e.Cancel = true;

				return;
			}

			// Every optional item is hidden first, so visibility left over from an earlier opening
			// on another node does not carry over.
			Menu_Add.Visible = false;
			Menu_JoinRelation.Visible = false;
			Menu_CreateRelation.Visible = false;
			Menu_PasteAsLi.Visible = false;
			Menu_Separator1.Visible = false;
			Menu_Property.Visible = false;
			Menu_OnlineInfo.Visible = false;

			// While the relation manager is open, this form shows only "join relation". It is
			// enabled only for nodes without children, because a joined table must not have
			// subcategories.
			if (_relationManagerForm != null)
			{
				Menu_JoinRelation.Visible = true;
				Menu_JoinRelation.Enabled = treeNode.Nodes.Count == 0;  // 当前加入的关联ID不能有子类别
			}
			else
			{
				var treeNodeData = treeNode.Tag as TreeNodeData;
				if (treeNodeData != null)
				{
					bool showMenu = false;

					var info = treeNodeData.Info;

					// Catalog nodes, and nodes without TreeNodeData, get no menu at all.
					if (info.InfoType != InfoType.Catalog)
					{
						var isTable = MbInfoTypes.UnStatTable.Contains(info.InfoType);

						Menu_Add.Visible = true;

						Menu_Separator1.Visible = true;
						Menu_Property.Visible = true;

                        // 如果可以粘贴为备注(有复制内容)
                        if (isTable)
                        {
                            // Paste-as-example is offered only for table types, and only when the
                            // copy manager reports copied data.
                            Menu_PasteAsLi.Visible = _commandSender.SendAndGetResult(new CheckHadCopyDataCommand(), m => m.ReturnStatus);
                        }

						// Non-table infos still show Add, but it is disabled. Online info needs a
						// non-empty InfoUri.
						Menu_Add.Enabled = isTable;
						Menu_OnlineInfo.Visible = !string.IsNullOrEmpty(info.InfoUri);

						// 只有没有子节点的表才允许新建关联
						Menu_CreateRelation.Visible = isTable && treeNode.Nodes.Count == 0;

						showMenu = true;
					}

					if (!showMenu)
					{
						e.Cancel = true;
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Works only when the selected info node is a table type; otherwise the menu is cancelled.
		/// Add is then always shown. The separator, delete and rename appear only when the selected
		/// example node carries LiTreeNodeData, which marks a user-defined example.
		/// </summary>
		private void LiMenu_Opening(object sender, CancelEventArgs e)
		{
			if (InfoTreeView.CurrentNode == null)
			{
				e.Cancel = true;

				return;
			}

			LiMenu_Add.Visible = false;

			LiMenu_Sp1.Visible = false;
			LiMenu_DeleteUserLi.Visible = false;
			LiMenu_RenameUserLi.Visible = false;

			var info = (InfoTreeView.CurrentNode.Tag as TreeNodeData)?.Info;
			if (info != null && MbInfoTypes.UnStatTable.Contains(info.InfoType))
			{
				LiMenu_Add.Visible = true;

				var vis = LiTreeView.CurrentNode?.Tag is LiTreeNodeData;

				LiMenu_Sp1.Visible = vis;
				LiMenu_DeleteUserLi.Visible = vis;
				LiMenu_RenameUserLi.Visible = vis;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Reached only through Menu_JoinRelation, which InfoMenu_Opening shows only while
		/// _relationManagerForm is open.
		/// </summary>
		private void Menu_JoinRelation_Click(object sender, EventArgs e)
		{
			var treeNode = InfoTreeView.CurrentNode;

			var info = ((TreeNodeData)treeNode.Tag)?.Info;

			if (info != null)
			{
				_relationManagerForm.AddTable(info.InfoUri, info.Name);
			}
		}

        /// <summary>
        /// Throws a BizException when no node is selected; otherwise PasteAsLi handles the paste.
        /// </summary>
        private void Menu_PasteAsLi_Click(object sender, EventArgs e)
        {
            var node = InfoTreeView.CurrentNode;

            if (node == null)
            {
                throw new BizException("请选择要粘贴的节点");
            }

            PasteAsLi(node);
        }

		private void Menu_Property_Click(object sender, EventArgs e)
		{
			ShowCurrentNodePropertyEdit();
		}

		private void Menu_OnlineInfo_Click(object sender, EventArgs e)
		{
			var infoUri = ((TreeNodeData)InfoTreeView.CurrentNode.Tag)?.Info?.InfoUri;

			if (!string.IsNullOrEmpty(infoUri))
			{
				_commandSender.Send(new ShowTableInfoCommand
				{
					InfoUri = infoUri
				});
			}
		}

		private void Menu_CreateRelation_Click(object sender, EventArgs e)
		{
			OpenCurrentNodeRelationManagerForm();
		}
		/// <summary>
		/// In design mode, the open cell is saved before the node is added, so pending edits are
		/// written first.
		/// </summary>
		private void Menu_Add_Click(object sender, EventArgs e)
		{
			if (_isDesign)
			{
				_saveCurrentOpenCellAction?.Invoke();
			}

			AddNodeToProject(InfoTreeView.CurrentNode, true);
		}

		private void LiMenu_Add_Click(object sender, EventArgs e)
		{
			if (_isDesign)
			{
				_saveCurrentOpenCellAction?.Invoke();
			}

			AddLiNodeToProject(LiTreeView.CurrentNode, true);
		}

		private void LiMenu_RenameUserLi_Click(object sender, EventArgs e)
		{
			ShowCurrentUserLiNodePropertyEdit();
		}

		/// <summary>
		/// Confirmation is asked only if at least one selected node is a user example. Then each
		/// selected node whose example is present is deleted through DeleteLiCommand by Id and
		/// removed from the tree.
		/// </summary>
		private void LiMenu_DeleteUserLi_Click(object sender, EventArgs e)
		{
			var nodes = LiTreeView.SelectedNodes;

			if (nodes.Exists(m => m.Tag is LiTreeNodeData))
			{
				if (MessageBox.Show(this, "确定要删除该示例？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					foreach (var node in nodes)
					{
						var li = ((LiTreeNodeData)node.Tag)?.Li;

						if (li != null)
						{
							_commandSender.Send(new DeleteLiCommand
							{
								Id = li.Id
							});

							node.Remove();
						}
					}
				}
			}
		}

		#region 切换

		private void ToolOfSwitch_Click(object sender, EventArgs e)
		{
			_commandSender.Send(new ShowSwitchFormCommand());
		}

		#endregion

		#region 模板更新

		/// <summary>
		/// Builds the dialog title from the names of the current province and profession. Code "1"
		/// starts an online upgrade; when it completes, the update tip is cleared and the template
		/// is reloaded. Code "2" opens the import dialog. Code "3" or Escape does nothing. Any
		/// other code throws.
		/// </summary>
		private void ToolOfRefresh_Click(object sender, EventArgs e)
		{
			var provinceName = Provinces.ProvinceNames.GetValue(_currentProvinceId);

			var professionName = Professions.ProfessionNames.GetValue(_currentProfessionId);

			var result = MessageDialog.ShowMessageAndGetResultCode(this,
				$"更新{provinceName}{professionName}模板",
				new List<MessageDialog.ButtonItem>
				{
					new MessageDialog.ButtonItem { Code = "1", Text = "在线下载" },
					new MessageDialog.ButtonItem { Code = "2", Text = "导入模板包" },
					new MessageDialog.ButtonItem { Code = "3", Text = "取消", Key = Keys.Escape }
				});

			if (result == "1")
			{
				_commandSender.Send(new UpgradeCommand
				{
					CompletedAction = () =>
					{
						SetUpdateTipsState(false);
						LoadTemplate(null);
					}
				});
			}
			else if (result == "2")
			{
				_commandSender.Send(new ShowImportDataCommand());
			}
			else if (result == "3")
			{
			}
			else
			{
				throw new ArgumentOutOfRangeException("code");
			}
		}

		#endregion

		#region 全部展开

		/// <summary>
		/// Acts only on the selected node's subtree, not the whole tree, and does nothing when no
		/// node is selected.
		/// </summary>
		private void ToolExpand_Click(object sender, EventArgs e)
		{
			InfoTreeView?.CurrentNode?.ExpandAll();
		}

		#endregion

		#region 全部折叠

		private void ToolCollapse_Click(object sender, EventArgs e)
		{
			InfoTreeView?.CurrentNode?.Collapse();
		}

		#endregion

		#region 模版管理

		private void Tool_Manager_Click(object sender, EventArgs e)
		{
			_commandSender.Send(new ShowTemplateManagerCommand());
		}

		#endregion

		#region 仅显示关联窗体

		/// <summary>
		/// Only one relation tables form exists at a time: while _relationTablesForm is set, the
		/// click does nothing. The relations are loaded for the current province and profession,
		/// and an empty list raises a BizException instead of opening an empty form.
		/// </summary>
		private void Tool_OnlyShowRelation_Click(object sender, EventArgs e)
		{
			if (_relationTablesForm == null)
			{
				var relations = _commandSender.SendAndGetResult(new QueryRelationsByProvinceProfessionCommand
				{
					ProfessionId = _currentProfessionId,
					ProvinceId = _currentProvinceId
				}, m => m.ReturnList);

				if ((relations?.Count == 0))
				{
					throw new BizException("你还未创建表格的关联");
				}

				// The callbacks give the form node lookup by URI and by template code plus info
				// id. A double-click adds the node's table to the project. Stopping editing checks
				// the toolbar button. Closing clears the field and unchecks the button.
				_relationTablesForm = new RelationTablesForm(_commandSender, _eventPublisher, _logFactory,
					// 获取表格信息
					(infoUri) => GetNodeInfoByUri(infoUri),
					// 获取表格信息
					(infoMbdCode, infoId) => GetNodeInfoByMbCodeAndInfoId(infoMbdCode, infoId),
					// relations
					relations,
					// 双击添加事件
					(info) =>
					{
						var node = GetNodeByUri(info.InfoUri);
						AddNodeToProject(node, false);
					},
					// 停止编辑事件
					() =>
					{
						this.Invoke(() =>
						{
							Tool_OnlyShowRelation.Checked = true;
						});
					},
					// 窗体关闭事件
					() =>
					{
						// Clearing the field is what lets the next click open a new form.
						_relationTablesForm = null;

						this.Invoke(() =>
						{
							Tool_OnlyShowRelation.Checked = false;
						});
					}
				);

				// The form gets this form's height and is placed so that its right edge sits at
				// the computed screen point.
				var p = this.PointToScreen(Location);
				_relationTablesForm.Height = this.Height;
				_relationTablesForm.StartPosition = FormStartPosition.Manual;
				_relationTablesForm.Location = new Point(p.X - _relationTablesForm.Width, p.Y);

				_relationTablesForm.Show(this);
			}
		}

		#endregion

		/// <summary>
		/// Re-enables expand and collapse, closes any open relation manager or relation tables
		/// form, and then shows or hides the update tip from CheckHasUpdate. Only the control
		/// changes go through Invoke; CheckHasUpdate runs on the publishing thread.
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
				this.Invoke(() =>
				{
					_relationManagerForm.Close();
				});
			}

			if (_relationTablesForm != null)
			{
				this.Invoke(() =>
				{
					_relationTablesForm.Close();
				});
			}

			// 如果有更新，显示一个按钮
			if (CheckHasUpdate())
			{
				SetUpdateTipsState(true);
			}
			else
			{
				SetUpdateTipsState(false);
			}
		}

		/// <summary>
		/// Expand and collapse stay disabled until LoadTemplateCompletedEvent enables them again.
		/// </summary>
		void IEventHandler<ClearTemplateTreeViewEvent>.Handle(ClearTemplateTreeViewEvent @event)
		{
			this.Invoke(() =>
			{
				ToolCollapse.Enabled = false;
				ToolExpand.Enabled = false;
			});
		}

		/// <summary>
		/// Only leaving design mode saves the open cell; entering it just records the flag.
		/// </summary>
		void IEventHandler<DesignStatusChangeEvent>.Handle(DesignStatusChangeEvent @event)
		{
			_isDesign = @event.DesignStatus;

			// 退出设计时保存当前打开的Cell
			if (!_isDesign)
			{
				_saveCurrentOpenCellAction?.Invoke();
			}
		}

		/// <summary>
		/// Undoes what ShowRelationFormEvent set up: it removes the border painter, resets the
		/// padding to 0, shows SubTab again and expands Panel2.
		/// </summary>
		void IEventHandler<CloseRelationFormEvent>.Handle(CloseRelationFormEvent @event)
		{
			this.Invoke(() =>
			{
				this.Paint -= TemplateForm_Paint_Border;
				this.Padding = new Padding(0);
				SubTab.Visible = true;
				SplitContainer1.Panel2Collapsed = false;
				this.Invalidate();
			});
		}

		/// <summary>
		/// First switches the right tab page to the template page. It then frames the form with a
		/// 5-pixel padded border and hides the sub tab and the second split panel, leaving the tree
		/// for building relations.
		/// </summary>
		void IEventHandler<ShowRelationFormEvent>.Handle(ShowRelationFormEvent @event)
		{
			_commandSender.Send(new TurnRightTabPageCommand(TurnRightTabPageCommand.TabPageType.Template));

			this.Invoke(() =>
			{
				this.Paint += TemplateForm_Paint_Border;
				this.Padding = new Padding(5);
				SubTab.Visible = false;
				SplitContainer1.Panel2Collapsed = true;
				this.Invalidate();
			});
		}

		/// <summary>
		/// Reloads examples only when the selected info node's InfoUri equals the event's TableUri.
		/// A missing node, node data or info returns silently.
		/// </summary>
		void IEventHandler<FENSATRA.App.Events.DownloadLiEvent>.Handle(FENSATRA.App.Events.DownloadLiEvent @event)
		{
			var node = InfoTreeView.CurrentNode;

			if (node == null)
			{
				return;
			}

			var treeNodeData = (TreeNodeData)node.Tag;
			if (treeNodeData == null)
			{
				return;
			}

			var info = treeNodeData.Info;
			if (info == null)
			{
				return;
			}

			// 仅当下载的示例属于当前表时刷新
			if (info.InfoUri != @event.TableUri)
			{
				return;
			}

			LoadLies(node);
		}

		/// <summary>
		/// A change caused by a double-click does not load content, leaving the double-click
		/// handler to act. Otherwise the tree's current node is synced, the node content is shown,
		/// and focus returns to the tree.
		/// </summary>
		private void InfoTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
		{
			if (node == null) { return; }

			if (InfoTreeView.NodeChangeMouseClicks == 2)
			{
				// 不加载节点内容，直接打开内部文档
				return;
			}

			if (InfoTreeView.CurrentNode != node)
			{
				InfoTreeView.SetCurrentNode(node, false);
			}

			ShowNodeContent(node);

			this.Invoke(() =>
			{
				if (!InfoTreeView.Focused) { InfoTreeView.Focus(); }
			});
		}

		/// <summary>
		/// With the relation manager open, a double-clicked table is added to it. Otherwise the
		/// table is added to the project, after saving the open cell in design mode. Non-table
		/// infos are ignored on both paths.
		/// </summary>
		private void InfoTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
		{
			var info = ((TreeNodeData)node.Tag)?.Info;

			// 如果有关联窗体
			if (_relationManagerForm != null)
			{
				if (info != null)
				{
					var isTable = MbInfoTypes.UnStatTable.Contains(info.InfoType);

					// 如果是表
					if (isTable)
					{
						_relationManagerForm.AddTable(info.InfoUri, info.Name);
					}
				}
			}
			else
			{
                if (info != null)
                {
                    var isTable = MbInfoTypes.UnStatTable.Contains(info.InfoType);

                    if (isTable)
                    {
                        // Cell设计的时候双击后保存
                        if (_isDesign)
                        {
                            _saveCurrentOpenCellAction?.Invoke();
                        }

                        AddNodeToProject(node, true);
                    }
                }
            }
        }

		/// <summary>
		/// On focus, the current node is shown unless it is already _openedInfoNode or the change
		/// came from a double-click, so returning to the tree does not reload open content.
		/// </summary>
		private void InfoTreeView_Enter(object sender, EventArgs e)
		{
			var node = InfoTreeView.CurrentNode;

			if (node == null)
			{
				return;
			}

			if (node == _openedInfoNode)
			{
				return;
			}

			// 双击的时候不加载节点
			if (InfoTreeView.NodeChangeMouseClicks == 2)
			{
				return;
			}

			ShowNodeContent(node);

			this.Invoke(() =>
			{
				if (!InfoTreeView.Focused) { InfoTreeView.Focus(); }
			});
		}

		/// <summary>
		/// Follows the same single-click and double-click rules as InfoTreeView_TreeNodeChanged,
		/// but for example nodes.
		/// </summary>
		private void LiTreeView_TreeNodeChanged(TreeNode node, EventArgs args)
		{
			if (node == null) { return; }

			if (LiTreeView.NodeChangeMouseClicks == 2)
			{
				// 不加载节点内容，直接打开内部示例文档
				return;
			}

			if (LiTreeView.CurrentNode != node)
			{
				LiTreeView.SetCurrentNode(node, false);
			}

			ShowLiNodeContent(node);

			this.Invoke(() =>
			{
				if (!LiTreeView.Focused) { LiTreeView.Focus(); }
			});
		}

		/// <summary>
		/// The table comes from InfoTreeView's selected node, not from the clicked example.
		/// </summary>
		private void LiTreeView_TreeNodeDoubleClick(TreeNode node, EventArgs args)
		{
			var treeNodeData = (TreeNodeData)InfoTreeView.CurrentNode.Tag;

			var info = treeNodeData?.Info;

			if (info == null) return;

			// 双击示例内容
			var isTable = MbInfoTypes.UnStatTable.Contains(info.InfoType);
			if (isTable)
			{
				// 第一次双击从网络上获取示例
				if (node.Tag == null)
				{
					var executeCmd = _commandSender.SendAndGetResult(new BrowseOnlieTablesCommand
					{
						InfoUri = info.InfoUri
					}, m => m.ReturnResult);

					_commandSender.Send(new WELMEREL.AppContract.Commands.Common.ExecuteServerCommandInfoCommand
					{
						CommandCode = executeCmd.CommandCode,
						CommandParameter = executeCmd.CommandParameter
					});
				}
				else
				{
					if (_isDesign)
					{
						_saveCurrentOpenCellAction?.Invoke();
					}

					AddLiNodeToProject(node, true);
				}
			}
		}
	}

}
