/*
 * Hosts one embedded spreadsheet editor (an EditFormV2 wrapping an AxCell control) and one
 * WebBrowser in the same client area, and switches between them when the command bus asks it to
 * open a cell or show a web page. Most command handlers just forward editing actions to the
 * editor, while the editor's own events drive recomputation of sampling templates and notify any
 * open setting window. Per-document behaviour lives in _stateInfo: ShowCellCommand refills it and
 * sets IsCell, ShowPage clears IsCell, and a RequiredId counter makes content callbacks from an
 * earlier open fail. Design-mode changes and load events then adjust toolbar visibility and button
 * enablement.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Forms;
using NY.Cell.Model;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.v2.Forms.Common;
using FENSATRA.App.v2.Forms.CellSetting;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.CenterForms.Cells;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.DratebexApi.Common;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.AppContract.Events.CenterForms;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Cell;
using WELMEREL.Cell.Commands;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.Cell.Commands.JianV2;
using WELMEREL.Cell.Formula;
using WELMEREL.Cell.JianV3;
using WELMEREL.Cell.JianV4;
using WELMEREL.Cell.Link;
using CenterForms = WELMEREL.AppContract.Commands.CenterForms;
using GetTagFullNameCommand = WELMEREL.AppContract.Commands.Common.GetTagFullNameCommand;

namespace FENSATRA.App.v2.Forms
{
	public partial class CenterForm : Form,
		ICommandHandler<SetLockOrUnlockCommand>,
		ICommandHandler<ExportCellCommand>,
		ICommandHandler<CenterForms.Cells.ClearSelectCellsLinkCommand>,
		ICommandHandler<ImportExcelCommand>,
		ICommandHandler<AddDateLinkCommand>,
		ICommandHandler<ClearAllCommand>,
		ICommandHandler<ClearFormatCommand>,
		ICommandHandler<CopyCommand>,
		ICommandHandler<CutCommand>,
		ICommandHandler<PasteCommand>,
		ICommandHandler<PasteWhatCommand>,
		ICommandHandler<DeleteExcelFormulaCommand>,
		ICommandHandler<DeleteImageCommand>,
		ICommandHandler<DeleteTextCommand>,
		ICommandHandler<EditCellPropertyCommand>,
		ICommandHandler<EditCellRemarkCommand>,
		ICommandHandler<InsertCharCommand>,
		ICommandHandler<InsertDefaultImageCommand>,
		ICommandHandler<InsertImageFromCutScreenCommand>,
		ICommandHandler<InsertImageFromFileCommand>,
		ICommandHandler<ReDoCommand>,
		ICommandHandler<UnDoCommand>,
		ICommandHandler<RemoveCheckboxCommand>,
		ICommandHandler<SetCheckBoxCommand>,
		ICommandHandler<SelectAllCommand>,
		ICommandHandler<PrintViewCommand>,
		ICommandHandler<PrintPageSetupCommand>,
		ICommandHandler<ShowCellCommand>,
		ICommandHandler<ShowUserHomePageCommand>,
		ICommandHandler<ShowMbCannotViewTipsPageCommand>,
		ICommandHandler<CloseCellCommand>,
		ICommandHandler<AccessCellCommand>,
		ICommandHandler<DoCellRandomCommand>,
		ICommandHandler<BuildTestCommand>,
		ICommandHandler<ShowCellRandomCommand>,
		ICommandHandler<CenterForms.Settings.ShowJianSettingCommand>,
		ICommandHandler<CenterForms.Settings.ShowSingleRandomSettingCommand>,
		ICommandHandler<CenterForms.Settings.ShowMultipleRandomSettingCommand>,
		ICommandHandler<CenterForms.Settings.ShowJianV3SettingCommand>,
		ICommandHandler<CenterForms.Settings.ShowJianV4SettingCommand>,
		ICommandHandler<CenterForms.Settings.ShowJianV42SettingCommand>,
		ICommandHandler<CenterForms.Settings.ShowHglSettingCommand>,
		ICommandHandler<ShowCell2Command>,
		ICommandHandler<CloseCell2Command>,
		IEventHandler<CurrentCellChangeEvent>,
		IEventHandler<DesignStatusChangeEvent>,
		IEventHandler<LoadCellEvent>,
		IEventHandler<CloseCellEvent>,
		IEventHandler<LoadTemplateCompletedEvent>
	{
		// Holds the flags and callbacks supplied by the most recent ShowCellCommand or ShowPage
		// call; the editor event handlers read them to decide whether to recompute, whether to
		// accept a change, and which hooks to run.
		private class StateInfoModel
		{
			/// <summary>
			/// Incremented by every ShowCellCommand; the content get/set closures handed back to
			/// the caller capture its value at that moment and throw as soon as it has moved on.
			/// </summary>
			public int RequiredId { get; set; }
			/// <summary>
			/// Receives a function that commits pending edits on the UI thread and returns the
			/// cell; it runs just before the open cell is replaced by another cell or by a web
			/// page.
			/// </summary>
			public Action<XFunc<AxCell>> BeforeCloseCellAction { get; set; }
			/// <summary>
			/// Gates all automatic recomputation: checkbox changes, edit finishing, cell moves and
			/// BuildTestCommand do nothing computational while this is false.
			/// </summary>
			public bool AllowComputeCell { get; set; }
			/// <summary>
			/// Combined with design mode: editing toolbars and sheet editing are enabled when
			/// either this or the design flag is true.
			/// </summary>
			public bool CellEditWhenNoDesign { get; set; }
			public XAction<AxCell, CellPosition> DoubleClickCellAction { get; set; }
			/// <summary>
			/// Asked after every finished edit; its result can restore the stored text and can
			/// request a follow-up action.
			/// </summary>
			public XFunc<EditCommand, AxCell> GetEditCommand { get; set; }
			/// <summary>
			/// Asked from the AllowEditCell and AllowDelCell handlers; when it is null those
			/// handlers leave the control's approve value untouched.
			/// </summary>
			public XFunc<AllowChangeResult, AxCell, CellPosition> GetCellAllowChangeCommand { get; set; }
			/// <summary>
			/// Recorded by ShowPage together with the page's hide hook.
			/// </summary>
			public XAction AfterShowPageAction { get; set; }
			/// <summary>
			/// Run instead of BeforeCloseCellAction when a web page, not a cell, is being replaced.
			/// </summary>
			public XAction BeforeHidePageAction { get; set; }
			/// <summary>
			/// True while the editor is the visible content; it starts false, becomes true in
			/// ShowCellCommand and false again in ShowPage.
			/// </summary>
			public bool IsCell { get; set; }

			/// <summary>
			/// Result of GetEditCommand: AllowChange false makes the edit handler write the stored
			/// cell text back into the edit, and NextAction runs whether or not the change is
			/// allowed.
			/// </summary>
			public class EditCommand
			{
				public bool AllowChange { get; set; }
				public XAction NextAction { get; set; }
			}

			/// <summary>
			/// Result of GetCellAllowChangeCommand; NextAction is called with this form, so
			/// follow-up dialogs can be owned by it.
			/// </summary>
			public class AllowChangeResult
			{
				public bool AllowChange { get; set; }
				public Action<Form> NextAction { get; set; }
			}
		}

		private readonly ICommandSender _commandSender;
		private readonly IEventPublisher _eventPublisher;
		private readonly ILogFactory _logFactory;
		private readonly ILog _log;
		// Created once in the constructor and reused for every cell opened; its event
		// subscriptions therefore last for the form's lifetime.
		private readonly EditFormV2 _cellForm;
		// Replaced only at construction; afterwards its properties are overwritten in place by
		// ShowCellCommand and ShowPage.
		private StateInfoModel _stateInfo;
		// Null means not yet fetched; the home-page handler fills it from a background worker and
		// later calls reuse it without asking again.
		private string _userHomePageUrl;
		// Cached like the home page URL, but reset to null whenever a template finishes loading so
		// the next display fetches it again.
		private string _cannotViewMbTipsPageUrl;
		// Set only by DesignStatusChangeEvent; it controls link-bar and Tool2 visibility and the
		// tag name refresh.
		private bool _isDesign;
		// Each setting window field is non-null while a window has been opened for it; opening a
		// new one closes the previous window first.
		private RandomSettingForm _randomSettingForm { get; set; }
		private Random2SettingForm _random2SettingForm { get; set; }
		private JianSettingForm _jianSettingForm { get; set; }
		// Typed by the callback interface so the V3, V4 and V4.2 setting windows share this one
		// slot and replace each other.
		private IJianV4SettingFormCallback _jianV4SettingForm { get; set; }
		private HglSettingForm _hglSettingForm { get; set; }

		public CenterForm(
			ICommandSender commandSender,
			IEventPublisher eventPublisher,
			ILogFactory logFactory
		)
		{
			_commandSender = commandSender;
			_eventPublisher = eventPublisher;
			_logFactory = logFactory;
			_log = logFactory.Create<CenterForm>();
			// Must run before any control field is touched, since the designer code creates every
			// control used below.
			InitializeComponent();
			_stateInfo = new StateInfoModel();
			// Both views start hidden; the Shown handler later requests the home page, or a
			// ShowCellCommand reveals the editor.
			CellPanel.Visible = false;
			WebBrowser1.Visible = false;
			// Page scripts reach this object through the WebBrowser scripting bridge
			// (window.external), giving web pages access to the command sender and event
			// publisher.
			WebBrowser1.ObjectForScripting = new WebBrowserScriptExecuter(commandSender, eventPublisher, logFactory);
			_cellForm = new EditFormV2();
			// TopLevel must be false for a Form to be added as a child control of CellFormPanel
			// below; borderless and fill-docked it then looks like part of this form.
			_cellForm.TopLevel = false;
			_cellForm.FormBorderStyle = FormBorderStyle.None;
			_cellForm.Dock = DockStyle.Fill;
			_cellForm.OnCellOpend += _cellForm_OnCellOpend;
			_cellForm.OnCellFormatChanged += _cellForm_OnCellFormatChanged;
			_cellForm.OnCellSheetDeleted += _cellForm_OnCellSheetDeleted;
			_cellForm.OnCellSheetAdded += _cellForm_OnCellSheetAdded;
			_cellForm.OnCellSheetChanged += _cellForm_OnCellSheetChangedEvent;
			_cellForm.OnCellSelectChanged += _cellForm_OnCellSelectChanged;
			_cellForm.OnCellCheckCellChanged += _cellForm_OnCellCheckCellChanged;
			_cellForm.OnCellEditFinish += _cellForm_OnCellEditFinish;
			_cellForm.OnCellMouseLClick += _cellForm_OnCellMouseLClick;
			_cellForm.OnCellMouseDClick += _cellForm_OnCellMouseDClick;
			_cellForm.OnCellCellMove += _cellForm_OnCellCellMove;
			// The AxCell instance is reached only through AccessCell; the two approval handlers
			// are attached here once and consult whatever _stateInfo holds at event time.
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				cell.AllowEditCell += delegate(object sender, _DCell2000Events_AllowEditCellEvent e)
				{
					// With no callback installed the event is left alone, so the control's default
					// decision stands.
					if (_stateInfo.GetCellAllowChangeCommand != null)
					{
						// The position combines the event's column and row with the current sheet,
						// since the event itself carries no sheet.
						var cellAllowChangeResult = _stateInfo.GetCellAllowChangeCommand(cell, new CellPosition()
						{
							Col = e.col,
							Row = e.row,
							Sheet = cell.GetCurSheet(),
						});
						// A null result gives null == false, which is false, so a callback that
						// returns null approves the edit; only an explicit AllowChange of false
						// rejects it.
						if (cellAllowChangeResult?.AllowChange == false)
						{
							e.approve = 0;
							// A separate thread calls Invoke, which can only run on the UI thread
							// after this event handler has returned, so the selection moves to the
							// origin once the control has finished processing the rejected edit.
							new Thread(delegate(object obj)
							{
								this.Invoke(delegate
								{
									cell.MoveToCell(0, 0);
								});
							}).Start();
						}
						else
						{
							e.approve = 1;
						}
						// Runs for both allowed and rejected changes, after approve has been set.
						cellAllowChangeResult?.NextAction?.Invoke(this);
					}
				};
				// Same approval flow as AllowEditCell, applied to deleting cell contents.
				cell.AllowDelCell += delegate(object sender, _DCell2000Events_AllowDelCellEvent e)
				{
					if (_stateInfo.GetCellAllowChangeCommand != null)
					{
						var cellAllowChangeResult = _stateInfo.GetCellAllowChangeCommand(cell, new CellPosition()
						{
							Col = e.col,
							Row = e.row,
							Sheet = cell.GetCurSheet(),
						});
						if (cellAllowChangeResult?.AllowChange == false)
						{
							e.approve = 0;
							new Thread(delegate(object obj)
							{
								this.Invoke(delegate
								{
									cell.MoveToCell(0, 0);
								});
							}).Start();
						}
						else
						{
							e.approve = 1;
						}
						cellAllowChangeResult?.NextAction?.Invoke(this);
					}
				};
			});
			
			// Both views fill the same area; which one shows is decided purely by their Visible
			// flags.
			WebBrowser1.Dock = DockStyle.Fill;
			CellPanel.Dock = DockStyle.Fill;
			CellFormPanel.Controls.Add(_cellForm);
			CellFormPanel.Dock = DockStyle.Fill;
			_cellForm.Show();
		}
		
		// Shows, in the read-only box beside the link buttons, the name of whatever the current
		// cell is bound to: a template variable name first, otherwise the full name of its link
		// tag, otherwise an empty string.
		private void UpdateCurrentCellTagName()
		{
			var showName = string.Empty;
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				var sheet = cell.GetCurSheet();
				var row = cell.GetCurrentRow();
				var col = cell.GetCurrentCol();
				
				// 模板
				var name = CellUtils.GetCellVarName(cell, new CellPosition()
				{
					Col = col, Row = row, Sheet = sheet,
				});
				// A template variable wins; returning here leaves only the delegate, so showName
				// still reaches the Invoke below.
				if (!string.IsNullOrEmpty(name))
				{
					showName = name;
					return;
				}
				
				// 链接
				var linkModel = LinkUtils.GetCellLinkModel(cell, col, row, sheet);
				if (linkModel != null)
				{
					// The link's Note is resolved to a readable full name per province, so the
					// same note can display differently once the province setting changes.
					var provinceId = _commandSender.SendAndGetResult<int?, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting.ProvinceId).Value;
					showName = _commandSender.SendAndGetResult<string, GetTagFullNameCommand>(new GetTagFullNameCommand(linkModel.Note, provinceId), m => m.ReturnFullName);
				}
			});
			// Invoke puts the text update on the UI thread, because this method is reached from
			// event handlers whose thread is not known here.
			this.Invoke(delegate
			{
				CurrentCellTagNameTextBox.Text = showName;
			});
		}
		
		// Fires when the editor opens content: default images are loaded, listeners are told that
		// both the current cell and the current page changed, and each open setting window
		// refreshes against the new content.
		private void _cellForm_OnCellOpend(EditFormV2 cellForm, AxCell cell)
		{
			CommonUtils.LoadDefaultImage(cell);
			_eventPublisher.Publish(new CurrentCellChangeEvent());
			_eventPublisher.Publish(new CurrentCellPageChangeEvent());
			
			if (_randomSettingForm != null)
			{
				_randomSettingForm.CellChange();
			}
			if (_hglSettingForm != null)
			{
				_hglSettingForm.CellChange();
			}
			if (_random2SettingForm != null)
			{
				_random2SettingForm.CellChange();
			}
			if (_jianSettingForm != null)
			{
				_jianSettingForm.CellChange();
			}
			if (_jianV4SettingForm != null)
			{
				_jianV4SettingForm.CellContentChange();
			}
		}

		private void _cellForm_OnCellClosed(object sender, AxCell e)
		{
			if (_randomSettingForm != null)
			{
				_randomSettingForm.CellChange();
			}
			if (_hglSettingForm != null)
			{
				_hglSettingForm.CellChange();
			}
			if (_random2SettingForm != null)
			{
				_random2SettingForm.CellChange();
			}
			if (_jianSettingForm != null)
			{
				_jianSettingForm.CellChange();
			}
			if (_jianV4SettingForm != null)
			{
				_jianV4SettingForm.CellContentChange();
			}
		}

		// Keeps link data aligned with sheet indexes after a deletion: the deleted sheet's links
		// are cleared, then links of every later sheet shift forward by one. For example, deleting
		// sheet 1 when GetTotalSheets returns 3 moves links from sheets 2 through 3.
		private void _cellForm_OnCellSheetDeleted(EditFormV2 form, AxCell cell, int deletedIndex)
		{

			LinkUtils.ClearSheetLink(cell, deletedIndex);
			// The subtraction and addition cancel out, so the range ends at the value
			// GetTotalSheets returns.
			var fromSheet = deletedIndex + 1;
			var toSheet = cell.GetTotalSheets() - 1 + 1;
			LinkUtils.MoveSheetLinkVarForward(cell, fromSheet, toSheet);
			
			if (_randomSettingForm != null)
			{
				_randomSettingForm.CellSheetChange();
			}
			if (_hglSettingForm != null)
			{
				_hglSettingForm.CellSheetChange();
			}
			if (_random2SettingForm != null)
			{
				_random2SettingForm.CellSheetChange();
			}
			if (_jianSettingForm != null)
			{
				_jianSettingForm.CellSheetChange();
			}
			if (_jianV4SettingForm != null)
			{
				_jianV4SettingForm.CellSheetChange();
			}
		}

		// Only a sheet created as a copy inherits variables; a blank new sheet leaves link data
		// untouched.
		private void _cellForm_OnCellSheetAdded(EditFormV2 form, AxCell cell, int addedSheetIndex, int? copyFromSheetIndex)
		{
			if (copyFromSheetIndex != null)
			{
				LinkUtils.CopySheetVar(cell, copyFromSheetIndex.Value, addedSheetIndex);
			}
		}

		// Publishes change events and refreshes setting windows only for a real switch; an event
		// whose old and new sheet match returns immediately.
		private void _cellForm_OnCellSheetChangedEvent(EditFormV2 form, AxCell cell, _DCell2000Events_SheetChangedEvent e)
		{
			var newSheet = e.newsheet;
			var oldSheet = e.oldsheet;
			if (newSheet == oldSheet)
			{
				return;
			}
			_eventPublisher.Publish(new CurrentCellChangeEvent());
			_eventPublisher.Publish(new CurrentCellPageChangeEvent());
			

			if (_randomSettingForm != null)
			{
				_randomSettingForm.CellSheetChange();
			}
			if (_hglSettingForm != null)
			{
				_hglSettingForm.CellSheetChange();
			}
			if (_random2SettingForm != null)
			{
				_random2SettingForm.CellSheetChange();
			}
			if (_jianSettingForm != null)
			{
				_jianSettingForm.CellSheetChange();
			}

			if (_jianV4SettingForm != null)
			{
				_jianV4SettingForm.CellSheetChange();
			}
		}
		
		// Selection changes and left clicks both publish CurrentCellChangeEvent, whose handler
		// refreshes the tag name box while in design mode.
		private void _cellForm_OnCellSelectChanged(EditFormV2 form, AxCell cell, _DCell2000Events_SelChangedEvent e)
		{
			_eventPublisher.Publish(new CurrentCellChangeEvent());
		}
		
		private void _cellForm_OnCellMouseLClick(EditFormV2 form, AxCell cell, _DCell2000Events_MouseLClickEvent e)
		{
			_eventPublisher.Publish(new CurrentCellChangeEvent());
		}

		private void _cellForm_OnCellFormatChanged(EditFormV2 cellForm, AxCell e)
		{
		}

		// Fills random values for the whole current sheet when a checkbox cell in a computing cell
		// becomes checked; unchecking, non-checkbox cells, pages and non-computing cells do
		// nothing.
		private void _cellForm_OnCellCheckCellChanged(EditFormV2 form, AxCell cell, _DCell2000Events_CheckCellChangedEvent e)
		{
			if (!_stateInfo.IsCell || !_stateInfo.AllowComputeCell)
			{
				return;
			}
			
			var sheet = cell.GetCurSheet();
			var type = CellUtils.GetCellType(cell, e.col, e.row, sheet);
			if (type != CellType.检查框)
			{
				return;
			}
			var status = CellUtils.GetCheckStatus2(cell, e.col, e.row, sheet);
			if (!status)
			{
				return;
			}
			var appSetting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
			// The pass-percent range is inclusive at both ends: with start 80 and end 95 the call
			// is Next(80, 96), yielding 80 to 95. The last argument is true only when the start is
			// above zero.
			_commandSender.Send(new FillRandomCommand(cell, RandomFillingRangeType.当前工作表, () => RandomUtils.CreateRandom().Next(appSetting.RandomPassPercentStart, appSetting.RandomPassPercentEnd + 1), appSetting.RandomDecimalDigits, appSetting.RandomLess2DecimalDigits, appSetting.PassRateDecimalDigits, appSetting.JianCheckRecordFormat, appSetting.RandomPassPercentStart > 0));
			// PZHGL statistics are updated after every fill so they reflect the new random values.
			_commandSender.Send(new UpdatePZHGLCommand(cell));
		}
		
		// Two independent stages: template-specific recomputation when the cell allows computing,
		// then the caller-supplied edit hook, which runs even when computation is off.
		private void _cellForm_OnCellEditFinish(EditFormV2 form, AxCell cell, _DCell2000Events_EditFinishEvent e)
		{
			if (!_stateInfo.IsCell)
			{
				return;
			}
			if (_stateInfo.AllowComputeCell)
			{
				var col = cell.GetCurrentCol();
				var row = cell.GetCurrentRow();
				var sheet = cell.GetCurSheet();
				var position = new CellPosition()
				{
					Col = col, Row = row, Sheet = sheet,
				};
				// The variable bound at the edited position decides which V2 command runs; V3 and
				// V4 templates instead pass the position itself.
				var varName = cell.FindCellVar(col, row, sheet);
				var appSetting =
					_commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(
						new GetAppSettingCommand(), m => m.ReturnSetting);

				
				// 抽样计算
				if (JianV4Model.IsV4(cell))
				{
					// 判读该单元格是否有值，如果是空，则退出值计算
					var cellString = CellUtils.GetCellString2(cell, position);
					// The command is sent only when the text from GetCellString2 is non-blank and
					// differs from GetCellString at the same position, so blank or unchanged
					// entries trigger nothing.
					if (!StringUtils.IsNullOrWhiteSpace(cellString) && cellString != CellUtils.GetCellString(cell, position))
					{
						_commandSender.Send(new JianV4CellChangeCommand()
						{
							Cell = cell,
							BuildRandom = appSetting.AutoFillRandom,
							CheckRecordFormatContent = appSetting.JianCheckRecordFormat,
							GetPassPercentFunc = () => RandomUtils.CreateRandom().Next(appSetting.RandomPassPercentStart, appSetting.RandomPassPercentEnd + 1),
							ChangePosition = position
						});
					}
					
				}
				else if (JianV3Model.IsV3(cell))
				{
					// 判读该单元格是否有值，如果是空，则退出值计算
					var cellString = CellUtils.GetCellString2(cell, position);
					// Same guard as the V4 branch, sending the V3 change command instead.
					if (!StringUtils.IsNullOrWhiteSpace(cellString) && cellString != CellUtils.GetCellString(cell, position))
					{
						_commandSender.Send(new JianV3CellChangeCommand()
						{
							Cell = cell,
							BuildRandom = appSetting.AutoFillRandom,
							CheckRecordFormatContent = appSetting.JianCheckRecordFormat,
							GetPassPercentFunc = () => RandomUtils.CreateRandom().Next(appSetting.RandomPassPercentStart, appSetting.RandomPassPercentEnd + 1),
							ChangePosition = position
						});
					}
					
				}
				else // v2
				{
					// 抽样模块
					if (varName == "检验批容量[]")
					{
						// An edit to the capacity variable recomputes through
						// ChangeCapacityCommand, with random filling controlled by the
						// AutoFillRandom setting.
						_commandSender.Send(new ChangeCapacityCommand(cell, appSetting.AutoFillRandom, () => RandomUtils.CreateRandom().Next(appSetting.RandomPassPercentStart, appSetting.RandomPassPercentEnd + 1), appSetting.JianCheckRecordFormat));
					}
					else if (NyCellUtils.TrySplitVarName(varName, out var keyTemp, out var idTemp))
					{
						// TrySplitVarName yields a key and an id; the key picks the command and
						// the id is passed on as the project name, so a name that fails to split
						// triggers no command.
						var isCheck = keyTemp == "实际抽样数量";
						var isRecord = keyTemp == "检查记录";
						var isSample = keyTemp == "样本容量";
						var id = idTemp;
						if (isCheck)
						{
							_commandSender.Send(new ChangeCheckAmountCommand()
							{
								Cell = cell, ProjectName = id,
								CheckRecordFormatContent = appSetting.JianCheckRecordFormat,
							});
						}
						else if (isRecord)
						{
							_commandSender.Send(new ChangeCheckRecordCommand()
							{
								Cell = cell, ProjectName = id,
								CheckRecordFormatContent = appSetting.JianCheckRecordFormat,
							});
						}
						else if (isSample)
						{
							// Unlike the check and record branches, sampling changes also receive
							// the auto-fill flag and the lower pass percentage.
							_commandSender.Send(new ChangeSamplingAmountCommand(cell, id, appSetting.AutoFillRandom, appSetting.RandomPassPercentStart, appSetting.JianCheckRecordFormat));
						}
					}
				}
			}

			if (_stateInfo.GetEditCommand != null)
			{
				// A null command means the callback has no opinion: the edit stands and no
				// follow-up runs.
				var command = _stateInfo.GetEditCommand(cell);
				if (command != null)
				{
					// The position is read from the cursor at this point, not from the event,
					// matching the position used in the computing stage.
					var position = new CellPosition()
					{
						Sheet = cell.GetCurSheet(),
						Col = cell.GetCurrentCol(),
						Row = cell.GetCurrentRow(),
					};

					if (!command.AllowChange)
					{
						// 不允许更新就强制设置为原值
						e.text = CellUtils.GetCellString(cell, position);
					}

					// Runs after the text decision, whether the change was kept or reverted.
					command.NextAction?.Invoke();
				}
			}
		}

		// Double clicks are passed to the caller's hook only while a cell is shown; with no hook
		// the click does nothing here.
		private void _cellForm_OnCellMouseDClick(EditFormV2 form, AxCell cell, _DCell2000Events_MouseDClickEvent e)
		{
			if (!_stateInfo.IsCell)
			{
				return;
			}
			_stateInfo.DoubleClickCellAction?.Invoke(cell, new CellPosition()
			{
				Sheet = cell.GetCurSheet(),
				Row = e.row,
				Col = e.col,
			});
		}

		// Moving the cursor out of a cell refreshes random statistics and PZHGL figures, using the
		// configured pass-rate decimal digits.
		private void _cellForm_OnCellCellMove(EditFormV2 form, AxCell cell, _DCell2000Events_AllowMoveEvent e)
		{
			if (_stateInfo.IsCell && _stateInfo.AllowComputeCell)
			{
				var setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
				_commandSender.Send(new UpdateRandomStatInfoCommand(cell, setting.PassRateDecimalDigits));
				_commandSender.Send(new UpdatePZHGLCommand(cell));
			}
		}

		// The home page is requested through the bus once the form first appears, which runs the
		// ShowPage path below.
		private void CenterForm_Shown(object sender, EventArgs e)
		{
			_commandSender.Send(new ShowUserHomePageCommand());
		}

		// The embedded editor is closed explicitly so it can run its own closing logic before this
		// form goes away.
		private void CenterForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			_cellForm.Close();
			
		}
		
		#region 链接
		// Opens the tag picker preselected with the current cell's link note, then links the whole
		// selected area to the chosen leaf node on OK; cancel changes nothing.
		private void CellLinkSetReLinkButton_Click(object sender, EventArgs e)
		{
			string note = null;
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				// Only the cursor cell is read to preselect, even when a larger area is selected.
				var linkModel = LinkUtils.GetCellLinkModel(cell, CellUtils.GetCurrentPosition(cell));
				note = linkModel?.Note;
			});
			
			using (var dialog = new TagSettingDialog(_commandSender, _eventPublisher, _logFactory, TagSettingDialog.Mode.SelectLeaf, note))
			{
				dialog.StartPosition = FormStartPosition.CenterScreen;
				if (dialog.ShowDialog(this)==DialogResult.OK)
				{
					_cellForm.AccessCell(delegate(AxCell cell)
					{
						_commandSender.Send(new SetLinkToCellAreaCommand()
						{
							Cell = cell,
							LinkNodeCode = dialog.ReturnSelectNodeSetting.Id,
							Area = CellUtils.GetSelectedArea(cell)
						});
					});
					// Both events are published so the tag name box and page-level listeners see
					// the new link.
					_eventPublisher.Publish(new CurrentCellChangeEvent());
					_eventPublisher.Publish(new CurrentCellPageChangeEvent());
				}
			}
		}

		private void CellLinkSetClearButton_Click(object sender, EventArgs e)
		{
			// Handled through the bus rather than directly on the cell, so the same path serves
			// both this button and external callers.
			_commandSender.Send(new ClearSelectCellsLinkCommand());
		}

		private void CellLinkSetClearAllButton_Click(object sender, EventArgs e)
		{
			// Removes every link in the open cell, not just the selection, then publishes the same
			// refresh events as relinking.
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				_commandSender.Send(new ClearAllLinkToCellCommand()
				{
					Cell = cell
				});
			});
			_eventPublisher.Publish(new CurrentCellChangeEvent());
			_eventPublisher.Publish(new CurrentCellPageChangeEvent());
		}
		#endregion

		#region JianV3右键菜单
		// Every context menu item forwards to the shared V4 setting window; the null-conditional
		// makes each click a no-op when no such window is open.
		private void JianV3SettingContextMenuStrip_AddPrimaryProject_Click(object sender, EventArgs e)
		{
			// true adds a primary project and false, in the next handler, a common one.
			_jianV4SettingForm?.AddProject(true);
		}

		private void JianV3SettingContextMenuStrip_AddCommonProject_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.AddProject(false);
		}

		private void JianV3SettingContextMenuStrip_SetCapacity_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetCapacityPositionFromCell();
		}

		private void JianV3SettingContextMenuStrip_SetMinColumn_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetMinCheckAmountColFromCell();
		}

		private void JianV3SettingContextMenuStrip_SetCheckColumn_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetCheckAmountColFromCell();
		}

		private void JianV3SettingContextMenuStrip_SetRecordColumn_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetCheckRecordColFromCell();
		}

		private void JianV3SettingContextMenuStrip_SetResultColumn_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetCheckResultColFromCell();
		}

		private void JianV3SettingContextMenuStrip_SetSampleColumn_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetSamplingColFromCell();
		}

		private void JianV3SettingContextMenuStrip_GetColumnNumber_Click(object sender, EventArgs e)
		{
			_jianV4SettingForm?.GetNumberTextFromCell();
		}
		#endregion
		
		#region 命令
		// Closing a cell is implemented as showing the home page, so ShowPage's hooks, state reset
		// and CloseCellEvent all follow.
		void ICommandHandler<CloseCellCommand>.Handle(CloseCellCommand command)
		{
			_commandSender.Send(new ShowUserHomePageCommand());
		}

		// Opens a cell: the previous content's leave hook runs, the editor loads the new content
		// on the UI thread, then _stateInfo is refilled from the command and content callbacks are
		// handed back to the caller.
		void ICommandHandler<ShowCellCommand>.Handle(ShowCellCommand command)
		{
			if (_stateInfo.IsCell && _stateInfo.BeforeCloseCellAction != null)
			{
				// The hook receives this function rather than the cell so it can decide whether to
				// commit; SaveEdit flushes any in-progress cell edit before the cell is returned.
				XFunc<AxCell> closeCell1 = delegate
				{
					AxCell accessedCell = null;
					this.Invoke(delegate
					{
						_cellForm.AccessCell(delegate(AxCell cell)
						{
							cell.SaveEdit();
							accessedCell = cell;
						});
					});
					return accessedCell;
				};
				_stateInfo.BeforeCloseCellAction(closeCell1);
			}
			else if (!_stateInfo.IsCell && _stateInfo.BeforeHidePageAction != null)
			{
				// When a page was showing, its hide hook runs instead of the cell hook.
				_stateInfo.BeforeHidePageAction();
			}
			

			var allowEditCell = _isDesign || command.CellEditWhenNoDesign;
			this.Invoke(delegate
			{
				// Any failure while opening is logged and rethrown; Invoke carries the exception
				// back to the sender of the command.
				try
				{
					WebBrowser1.Visible = false;
					// A missing content function passes null content to OpenCell.
					var content = command.CellContentFunc?.Invoke();
					this._cellForm.OpenCell(content);
					CellPanel.Visible = true;
					if (command.AfterOpenCellAction != null)
					{
						// The caller gets a getter rather than the cell itself, matching the
						// pattern used for BeforeCloseCellAction.
						XFunc<AxCell> currentCell = delegate
						{
							AxCell accessedCell = null;
							_cellForm.AccessCell(delegate(AxCell cell)
							{
								accessedCell = cell;
							});
							return accessedCell;
						};
						command.AfterOpenCellAction(currentCell);
					}
				}
				catch (Exception exception)
				{
					_log.Error(exception);
					throw;
				}
			});

			// State is updated only after the open succeeded, so a failed open leaves the previous
			// state and RequiredId in place.
			_stateInfo.RequiredId++;
			_stateInfo.IsCell = true;
			_stateInfo.BeforeCloseCellAction = command.BeforeCloseCellAction;
			_stateInfo.AllowComputeCell = command.AllowCompute;
			_stateInfo.DoubleClickCellAction = command.DoubleClickAction;
			_stateInfo.CellEditWhenNoDesign = command.CellEditWhenNoDesign;
			var getCellAllowChangeCommand = command.GetCellAllowChangeCommand;
			// The command's callback result is copied into the local result type; a null result
			// stays null, which the approval handlers treat as allowed.
			if (getCellAllowChangeCommand != null)
			{
				_stateInfo.GetCellAllowChangeCommand = (cell, position) => // AxCell
				{
					var rs = getCellAllowChangeCommand(cell, position);
					if (rs != null)
					{
						return new StateInfoModel.AllowChangeResult()
						{
							AllowChange = rs.AllowChange,
							NextAction = rs.NextAction
						};
					}

					return null;
				};
			}
			else
			{
				// Cleared explicitly so a rule from the previously opened cell cannot apply to
				// this one.
				_stateInfo.GetCellAllowChangeCommand = null;
			}

			var getEditCommand = command.GetEditCommand;
			if (getEditCommand != null)
			{
				_stateInfo.GetEditCommand = cell => // AxCell
				{
					var result = getEditCommand(cell);
					if (result != null)
					{
						return new StateInfoModel.EditCommand()
						{
							AllowChange = result.AllowChange,
							NextAction = result.NextAction
						};
					}

					return null;
				};
			}
			else
			{
				// Cleared for the same reason: an edit hook belongs to one opened cell only.
				_stateInfo.GetEditCommand = null;
			}

			// Each open captures its own id. After the first open sets it to 1 and a second open
			// sets it to 2, the first caller's get or set throws the expired-request error; after
			// ShowPage, IsCell is false and the not-open error is thrown first.
			var currentRequiredId = _stateInfo.RequiredId;
			command.ReturnContentSetAction = content =>
			{
				if (!_stateInfo.IsCell)
				{
					throw new BizException("表格写入无效，当前未打开表格");
				}
				if (currentRequiredId != _stateInfo.RequiredId)
				{
					throw new BizException("表格写入无效，该请求已过期。");
				}
				// Writes go straight to the live editor, replacing its whole content.
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					CellUtils.SetContent(cell, content);
				});
			};
			command.ReturnContentGetFunc = () =>
			{
				if (!_stateInfo.IsCell)
				{
					throw new BizException("表格读取无效，当前未打开表格");
				}
				if (currentRequiredId != _stateInfo.RequiredId)
				{
					throw new BizException("表格读取无效，该请求已过期。");
				}
				byte[] content = null;
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					content = CellUtils.GetContent(cell);
				});
				return content;
			};
			
			// LoadCellEvent is handled by this form too, which applies design-mode toolbar
			// visibility and editing enablement to the new cell.
			_eventPublisher.Publish(new LoadCellEvent());
		}
		
		#region 页
		void ICommandHandler<ShowUserHomePageCommand>.Handle(ShowUserHomePageCommand command)
		{
			// Navigates at once when the URL is cached; otherwise the browser stays hidden while a
			// background worker fetches it, and the page appears only if a non-empty URL came
			// back.
			void SetPageUrlAction(WebBrowser webBrowser)
			{
				if (_userHomePageUrl != null)
				{
					webBrowser.Visible = true;
					webBrowser.Navigate(_userHomePageUrl);
				}
				else
				{
					webBrowser.Visible = false;
					// The URL request runs on a BackgroundWorker so the UI thread is not blocked
					// waiting for it.
					var refreshBackgroundWorker = new BackgroundWorker();
					refreshBackgroundWorker.DoWork += delegate
					{
						_userHomePageUrl = this._commandSender.SendAndGetResult<string, GetUserHomePageUrlCommand>(new GetUserHomePageUrlCommand(), m => m.ReturnUrl);
					};
					refreshBackgroundWorker.RunWorkerCompleted += delegate
					{
						// An empty or null result leaves the browser hidden.
						if (!string.IsNullOrEmpty(_userHomePageUrl))
						{
							this.Invoke(delegate
							{
								webBrowser.Visible = true;
								webBrowser.Navigate(_userHomePageUrl);
							});
						}
					};
					refreshBackgroundWorker.RunWorkerAsync();
				}
			}

			ShowPage(SetPageUrlAction, command.AfterShowPageAction, command.BeforeHidePageAction);
		}
		
		void ICommandHandler<ShowMbCannotViewTipsPageCommand>.Handle(ShowMbCannotViewTipsPageCommand command)
		{
			// Same caching pattern as the home page, except the URL depends on the current
			// province and profession, and the cache is reset when a template finishes loading.
			void SetPageUrlAction(WebBrowser webBrowser)
			{
				if (_cannotViewMbTipsPageUrl != null)
				{
					webBrowser.Visible = true;
					webBrowser.Navigate(_cannotViewMbTipsPageUrl);
				}
				else
				{
					// ShowPage passes WebBrowser1 as the parameter, so this hides the same
					// control.
					WebBrowser1.Visible = false;
					var refreshBackgroundWorker = new BackgroundWorker();
					refreshBackgroundWorker.DoWork += delegate
					{
						// The province command is sent first and its result properties read
						// afterwards, because the URL request needs both ids.
						var getCurrentProvinceCommand = new GetCurrentProvinceCommand();
						_commandSender.Send(getCurrentProvinceCommand);
						var provinceId = getCurrentProvinceCommand.ReturnProvinceId;
						var professionId = getCurrentProvinceCommand.ReturnProfessionId;
						_cannotViewMbTipsPageUrl = this._commandSender.SendAndGetResult<string, GetCanNotViewMbTipsUrlCommand>(new GetCanNotViewMbTipsUrlCommand()
						{
							ProvinceId = provinceId,
							ProfessionId = professionId
						}, m => m.ReturnUrl);
					};
					refreshBackgroundWorker.RunWorkerCompleted += delegate
					{
						if (!string.IsNullOrEmpty(_cannotViewMbTipsPageUrl))
						{
							this.Invoke(delegate
							{
								webBrowser.Visible = true;
								webBrowser.Navigate(_cannotViewMbTipsPageUrl);
							});
						}
					};
					refreshBackgroundWorker.RunWorkerAsync();
				}
			}

			ShowPage(SetPageUrlAction, command.AfterShowPageAction, command.BeforeHidePageAction);
		}

		// Shared by both page commands: runs the leave hook for whatever is showing, swaps the
		// cell panel for the browser on the UI thread, runs the page's show hook, then records the
		// page state and announces that the cell closed.
		private void ShowPage(
			Action<WebBrowser> SetPageUrlAction,
			XAction AfterShowPageAction,
			XAction BeforeHidePageAction
		)
		{
			// Identical leave logic to ShowCellCommand, so leaving a cell always commits pending
			// edits through SaveEdit when the hook asks for the cell.
			if (_stateInfo.IsCell && _stateInfo.BeforeCloseCellAction != null)
			{
				XFunc<AxCell> closeCell1 = delegate
				{
					AxCell accessedCell = null;
					this.Invoke(delegate
					{
						_cellForm.AccessCell(delegate(AxCell cell)
						{
							cell.SaveEdit();
							accessedCell = cell;
						});
					});
					return accessedCell;
				};
				_stateInfo.BeforeCloseCellAction(closeCell1);
			}
			else if (!_stateInfo.IsCell && _stateInfo.BeforeHidePageAction != null)
			{
				_stateInfo.BeforeHidePageAction();
			}
			this.Invoke(delegate
			{
				CellPanel.Visible = false;
				// The page loader may navigate immediately or only start a background fetch, so
				// the page can still be loading when the code below runs.
				SetPageUrlAction(WebBrowser1);
			});
			// The action registered by this page runs after the page has been started and is then
			// stored below.
			if (AfterShowPageAction != null)
			{
				AfterShowPageAction();
			}

			// RequiredId is not changed here; IsCell false is what makes earlier content callbacks
			// throw.
			_stateInfo.IsCell = false;
			_stateInfo.AfterShowPageAction = AfterShowPageAction;
			_stateInfo.BeforeHidePageAction = BeforeHidePageAction;
			// Handled by this form as well, which disables cell buttons and closes the setting
			// windows bound to the old cell.
			_eventPublisher.Publish(new CloseCellEvent()
			{
				DateTime = DateTime.Now,
			});
		}

		#endregion
		
		// Returns the live control on the command object; the caller uses it directly, without any
		// check on whether a cell or a page is showing.
		void ICommandHandler<AccessCellCommand>.Handle(AccessCellCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				command.ReturnCell = cell;
			});
		}

		// Unlike the checkbox path, range, digits and pass percentages come from the command; only
		// the record format comes from app settings. Nothing happens while a page is shown.
		void ICommandHandler<DoCellRandomCommand>.Handle(DoCellRandomCommand command)
		{
			if (_stateInfo.IsCell)
			{
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					var appSetting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
					// The pass percent range is inclusive: start 90 and end 100 call Next(90,
					// 101).
					_commandSender.Send(new FillRandomCommand(
						cell,
						command.RandomFillingRange,
						() => RandomUtils.CreateRandom().Next(command.RandomPassPercentStart, command.RandomPassPercentEnd + 1),
						command.RandomDecimalDigits,
						command.RandomLess2DecimalDigits,
						command.PassRateDecimalDigits,
						appSetting.JianCheckRecordFormat,
						command.RandomPassPercentStart > 0
					));
					_commandSender.Send(new UpdatePZHGLCommand(cell));
				});
			}
		}
		
		void ICommandHandler<BuildTestCommand>.Handle(BuildTestCommand command)
		{
			// Test numbers are filled only into a computing cell, followed by a notification.
			if(_stateInfo.IsCell && _stateInfo.AllowComputeCell)
			{
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					_commandSender.Send(new FillTestNumberCommand()
					{
						Cell = cell
					});
				});
				_commandSender.Send(new ShowNotifyCommand());
			}
		}

		void ICommandHandler<ShowCellRandomCommand>.Handle(ShowCellRandomCommand command)
		{
			// Invoke keeps the dialog on the UI thread; on OK the chosen values travel as a
			// DoCellRandomCommand, and cancel sends nothing.
			this.Invoke(delegate
			{
				using (var dialog = new RandomDialog(_commandSender, _eventPublisher, _logFactory))
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						_commandSender.Send(new DoCellRandomCommand(dialog.Result.RandomFillingRange, dialog.Result.RandomDecimalDigits, dialog.Result.RandomLess2DecimalDigits, dialog.Result.RandomPassPercentStart, dialog.Result.RandomPassPercentEnd, dialog.Result.PassRateDecimalDigits));
						_commandSender.Send(new ShowNotifyCommand());
					}
				}
			});
		}
		#region 多工序设置
		// Any previous Jian setting window is closed, and a new one is bound to the current cell
		// and owned by this form so it stays above it.
		void ICommandHandler<CenterForms.Settings.ShowJianSettingCommand>.Handle(CenterForms.Settings.ShowJianSettingCommand command)
		{
			this._cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._jianSettingForm != null)
				{
					this._jianSettingForm.Close();
				}
				_jianSettingForm = new JianSettingForm(_commandSender, _eventPublisher, _logFactory, cell);
				_jianSettingForm.Owner = this;
				_jianSettingForm.StartPosition = FormStartPosition.Manual;
				_jianSettingForm.Show();
			});
		}
		
		void ICommandHandler<CenterForms.Settings.ShowJianV3SettingCommand>.Handle(CenterForms.Settings.ShowJianV3SettingCommand command)
		{
			this._cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._jianV4SettingForm != null)
				{
					this._jianV4SettingForm.Close();
				}
				// The first callback installs the V3 context menu in the editor; the second, on
				// close, empties the shared slot and restores the default menu, which turns the
				// menu handlers above into no-ops.
				var settingForm = new JianV4SettingForm(_commandSender, _eventPublisher, _logFactory, cell, () =>
				{
					_cellForm.SetMenu(this.JianV3SettingContextMenuStrip);
				},  () =>
				{
					this._jianV4SettingForm = null;
					_cellForm.SetDefaultMenu();
				});
				settingForm.Owner = this;
				settingForm.StartPosition = FormStartPosition.Manual;
				settingForm.Show();
				// The slot is filled after Show, so a window closed during its own Show would
				// still be stored here.
				_jianV4SettingForm = settingForm;
			});
		}

		// Builds the same window type with the same callbacks as the V3 command.
		void ICommandHandler<CenterForms.Settings.ShowJianV4SettingCommand>.Handle(CenterForms.Settings.ShowJianV4SettingCommand command)
		{
			this._cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._jianV4SettingForm != null)
				{
					this._jianV4SettingForm.Close();
				}
				var settingForm = new JianV4SettingForm(_commandSender, _eventPublisher, _logFactory, cell, () =>
				{
					_cellForm.SetMenu(this.JianV3SettingContextMenuStrip);
				},  () =>
				{
					this._jianV4SettingForm = null;
					_cellForm.SetDefaultMenu();
				});
				settingForm.Owner = this;
				settingForm.StartPosition = FormStartPosition.Manual;
				settingForm.Show();
				_jianV4SettingForm = settingForm;
			});
		}
		
		void ICommandHandler<CenterForms.Settings.ShowJianV42SettingCommand>.Handle(CenterForms.Settings.ShowJianV42SettingCommand command)
		{
			this._cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._jianV4SettingForm != null)
				{
					this._jianV4SettingForm.Close();
				}
				// The V4.2 window uses the same slot and callbacks, so it and the V3/V4 windows
				// replace one another.
				var settingForm = new JianV42SettingForm(_commandSender, _eventPublisher, _logFactory, cell, () =>
				{
					_cellForm.SetMenu(this.JianV3SettingContextMenuStrip);
				}, () =>
				{
					this._jianV4SettingForm = null;
					_cellForm.SetDefaultMenu();
				});
				settingForm.Owner = this;
				settingForm.StartPosition = FormStartPosition.Manual;
				settingForm.Show();
				_jianV4SettingForm = settingForm;
			});
		}
		
		// Closes any previous single-random window and opens a new one bound to the current cell
		// and owned by this form.
		void ICommandHandler<CenterForms.Settings.ShowSingleRandomSettingCommand>.Handle(CenterForms.Settings.ShowSingleRandomSettingCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._randomSettingForm != null)
				{
					this._randomSettingForm.Close();
				}
				this._randomSettingForm = new RandomSettingForm(_commandSender, _eventPublisher, _logFactory, cell);
				this._randomSettingForm.Owner = this;
				this._randomSettingForm.Show();
			});
		}
		
		// Same replace-and-open pattern for the HGL setting window.
		void ICommandHandler<CenterForms.Settings.ShowHglSettingCommand>.Handle(CenterForms.Settings.ShowHglSettingCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._hglSettingForm != null)
				{
					this._hglSettingForm.Close();
				}
				this._hglSettingForm = new HglSettingForm(_commandSender, _eventPublisher, _logFactory, cell);
				this._hglSettingForm.Owner = this;
				this._hglSettingForm.Show();
			});
		}
		

		// Same pattern for the multiple-random window, which also uses a manual start position.
		void ICommandHandler<CenterForms.Settings.ShowMultipleRandomSettingCommand>.Handle(CenterForms.Settings.ShowMultipleRandomSettingCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				if (this._random2SettingForm != null)
				{
					this._random2SettingForm.Close();
				}
				this._random2SettingForm = new Random2SettingForm(_commandSender, _eventPublisher, _logFactory, cell);
				this._random2SettingForm.Owner = this;
				this._random2SettingForm.StartPosition = FormStartPosition.Manual;
				this._random2SettingForm.Show();
			});
		}
		#endregion
		#region 2级表格

		// Opens second-level content inside the editor on the UI thread; _stateInfo and RequiredId
		// are left unchanged.
		void ICommandHandler<ShowCell2Command>.Handle(ShowCell2Command command)
		{
			this.Invoke(delegate
			{
				this._cellForm.OpenCell2(command.Content);
			});
		}

		void ICommandHandler<CloseCell2Command>.Handle(CloseCell2Command command)
		{
			this.Invoke(delegate
			{
				this._cellForm.CloseCell2();
			});
		}
		#endregion
		#endregion
		
		#region 命令
		// Removes links only within the selected area, and only while a cell is shown, then
		// publishes refresh events for the tag name box.
		void ICommandHandler<CenterForms.Cells.ClearSelectCellsLinkCommand>.Handle(CenterForms.Cells.ClearSelectCellsLinkCommand command)
		{
			if (_stateInfo.IsCell)
			{
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					_commandSender.Send(new ClearLinkToCellCommand
					{
						Cell = cell,
						Area = NY.Cell.CellUtils.GetSelectedArea(cell),
					});
				});
				_eventPublisher.Publish(new CurrentCellChangeEvent());
				_eventPublisher.Publish(new CurrentCellPageChangeEvent());
			}
		}
		
		void ICommandHandler<CenterForms.Cells.SetLockOrUnlockCommand>.Handle(CenterForms.Cells.SetLockOrUnlockCommand command)
		{
			// The toggle reads only the cursor cell: if it is ignored, the whole selection becomes
			// available, otherwise the whole selection becomes ignored, so mixed selections end up
			// uniform.
			if (_stateInfo.IsCell)
			{
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					var type = NY.Cell.CellUtils.GetCurrentCellInputType(cell);
					if (type == InputType.忽略)
					{
						NY.Cell.CellUtils.SelectedCellsSetInputType(cell, InputType.可用);
					}
					else
					{
						NY.Cell.CellUtils.SelectedCellsSetInputType(cell, InputType.忽略);
					}
					cell.ReDraw();
				});
			}
		}
		
		void ICommandHandler<ExportCellCommand>.Handle(ExportCellCommand command)
		{
			// Suggests a file name from the command and appends the extension if the chosen name
			// lacks it: entering report saves report.xls. The folder is opened only if the file
			// exists after export.
			if (command.Type == ExportCellCommand.FileType.Execl)
			{
				using (var dialog = new SaveFileDialog())
				{
					dialog.Filter = "Excel文件(*.xls)|*.xls";
					var name = command.Name;
					if (!string.IsNullOrEmpty(name))
					{
						dialog.FileName = $"{name}.xls";
					}

					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						var saveFileName = dialog.FileName;
						if (!saveFileName.EndsWith(".xls"))
						{
							saveFileName += ".xls";
						}

						_cellForm.ExportExcel(saveFileName);
						if (File.Exists(saveFileName))
						{
							this._commandSender.Send(new ShowNotifyCommand());
							ComputerUtils.OpenFolderAndSelectFile(saveFileName);
						}
					}
				}
			}
			else if (command.Type == ExportCellCommand.FileType.PDF)
			{
				using (var dialog = new SaveFileDialog())
				{
					dialog.Filter = "PDF文件(*.pdf)|*.pdf";
					var name = command.Name;
					if (!string.IsNullOrEmpty(name))
					{
						dialog.FileName = $"{name}.pdf";
					}

					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						var saveFileName = dialog.FileName;
						if (!saveFileName.EndsWith(".pdf"))
						{
							saveFileName += ".pdf";
						}

						var setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
						// SigleColorPrint true gives false here, the opposite of the setting.
						_cellForm.ExportPdf(saveFileName, !setting.SigleColorPrint);
						if (File.Exists(saveFileName))
						{
							this._commandSender.Send(new ShowNotifyCommand());
							ComputerUtils.OpenFolderAndSelectFile(saveFileName);
						}
					}
				}
			}
			else
			{
				// Any file type other than Excel and PDF is rejected.
				throw new ArgumentOutOfRangeException(nameof(command.Type));
			}
		}
		
		void ICommandHandler<ImportExcelCommand>.Handle(ImportExcelCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				// All cell variables are removed before import so bindings from the previous
				// content cannot attach to the imported sheets.
				CellUtils.DeleteAllVar(cell);
				cell.ImportExcelFile(command.FileName);
				_commandSender.Send(new ShowNotifyCommand());
			});
		}

		void ICommandHandler<AddDateLinkCommand>.Handle(AddDateLinkCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				// Links the selected area to the fixed node code below, the same command the
				// relink button sends with a user-chosen node.
				this._commandSender.Send(new SetLinkToCellAreaCommand()
				{
					Area = CellUtils.GetSelectedArea(cell),
					Cell = cell,
					LinkNodeCode = "e1",
				});
			});
		}

		// The following handlers forward straight to the editor, which acts on its current
		// selection.
		void ICommandHandler<ClearAllCommand>.Handle(ClearAllCommand command)
		{
			_cellForm.ClearCellAll();
		}

		void ICommandHandler<ClearFormatCommand>.Handle(ClearFormatCommand command)
		{
			_cellForm.ClearCellFormat();
		}
		
		void ICommandHandler<CopyCommand>.Handle(CopyCommand command)
		{
			_cellForm.Copy();
		}
		
		void ICommandHandler<CutCommand>.Handle(CutCommand command)
		{
			_cellForm.Cut();
		}
		
		void ICommandHandler<PasteCommand>.Handle(PasteCommand command)
		{
			_cellForm.Paste();
		}
		
		void ICommandHandler<PasteWhatCommand>.Handle(PasteWhatCommand command)
		{
			_cellForm.PasteWhat();
		}
		
		void ICommandHandler<DeleteExcelFormulaCommand>.Handle(DeleteExcelFormulaCommand command)
		{
			_cellForm.ClearCellFormula();
		}
		
		void ICommandHandler<DeleteImageCommand>.Handle(DeleteImageCommand command)
		{
			_cellForm.ClearCellImage();
		}
		
		void ICommandHandler<DeleteTextCommand>.Handle(DeleteTextCommand command)
		{
			_cellForm.ClearCellText();
		}
		
		void ICommandHandler<EditCellPropertyCommand>.Handle(EditCellPropertyCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				cell.CellPropertyDlg();
			});
		}
		
		// Preloads the current cell's existing tip; OK stores the new text and redraws, cancel
		// leaves the tip untouched.
		void ICommandHandler<EditCellRemarkCommand>.Handle(EditCellRemarkCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				var col = cell.GetCurrentCol();
				var row = cell.GetCurrentRow();
				var sheet = cell.GetCurSheet();
				var preValue = cell.GetCellTip(col, row, sheet);
				using (var dialog = new EditTextDialog("注释", "请输入单元注释", preValue))
				{
					dialog.StartPosition = FormStartPosition.CenterScreen;
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						cell.SetCellTip(col, row, sheet, dialog.Content);
						cell.ReDraw();
					}
				}
			});
		}
		
		void ICommandHandler<InsertDefaultImageCommand>.Handle(InsertDefaultImageCommand command)
		{
			// Each image type maps to one editor method; any other value throws.
			switch (command.Image)
			{
				case InsertDefaultImageCommand.ImageType.箭头:
					_cellForm.CellAddSjx();
					break;
				case InsertDefaultImageCommand.ImageType.一箭射日:
					_cellForm.CellAddYx();
					break;
				case InsertDefaultImageCommand.ImageType.铁道部公章:
					_cellForm.CellAddFx();
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		
		void ICommandHandler<InsertImageFromCutScreenCommand>.Handle(InsertImageFromCutScreenCommand command)
		{
			_cellForm.AddImageFromCutScreen();
		}
		
		void ICommandHandler<InsertImageFromFileCommand>.Handle(InsertImageFromFileCommand command)
		{
			_cellForm.AddImageFromFile();
		}
		
		void ICommandHandler<ReDoCommand>.Handle(ReDoCommand command)
		{
			_cellForm.ReDo();
		}
		
		void ICommandHandler<UnDoCommand>.Handle(UnDoCommand command)
		{
			_cellForm.UnDo();
		}
		
		// Every cell in the inclusive selection rectangle becomes a checkbox: a selection from
		// column 2 to 3 on row 5 converts two cells. GetSelectRange fills the four zeroed
		// variables.
		void ICommandHandler<SetCheckBoxCommand>.Handle(SetCheckBoxCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				var sheet = cell.GetCurSheet();
				int minCol = 0, minRow = 0, maxCol = 0, maxRow = 0;
				
				cell.GetSelectRange(ref minCol, ref minRow, ref maxCol, ref maxRow);
				
				for (int col = minCol; col <= maxCol; col++)
				{
					for (int row = minRow; row <= maxRow; row++)
					{
						cell.SetCheckCell(col, row, sheet, "", 2);
					}
				}
			});
		}
		
		// Walks the same inclusive rectangle, turning each cell back into a normal cell.
		void ICommandHandler<RemoveCheckboxCommand>.Handle(RemoveCheckboxCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				var sheet = cell.GetCurSheet();
				int minCol = 0, minRow = 0, maxCol = 0, maxRow = 0;
				
				cell.GetSelectRange(ref minCol, ref minRow, ref maxCol, ref maxRow);
				
				for (int col = minCol; col <= maxCol; col++)
				{
					for (int row = minRow; row <= maxRow; row++)
					{
						cell.SetNormalCell(col, row, sheet);
					}
				}
			});
		}
		void ICommandHandler<SelectAllCommand>.Handle(SelectAllCommand command)
		{
			_cellForm.SelectAllCell();
		}
		
		// Cancel returns before the cell is touched; on OK the chosen character is appended to the
		// existing text of every selected cell, so an empty cell ends up holding just that
		// character.
		void ICommandHandler<InsertCharCommand>.Handle(InsertCharCommand command)
		{
			using (var dialog = new FENSATRA.App.Forms.Dialogs.Shared.SpecialCharDialog())
			{
				dialog.StartPosition = FormStartPosition.CenterScreen;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				var content = dialog.SpecialChar;
				_cellForm.AccessCell(delegate(AxCell cell)
				{
					var sheet = cell.GetCurSheet();
					int minCol = 0, minRow = 0, maxCol = 0, maxRow = 0;
					cell.GetSelectRange(ref minCol, ref minRow, ref maxCol, ref maxRow);
					for (int col = minCol; col <= maxCol; col++)
					{
						for (int row = minRow; row <= maxRow; row++)
						{
							var preValue = cell.GetCellString2(col, row, sheet);
							cell.SetCellString(col, row, sheet, preValue + content);
						}
					}
				});
			}
		}
		// The VIP check for the current province is sent first, so the preview opens only if that
		// Send returns normally.
		void ICommandHandler<PrintViewCommand>.Handle(PrintViewCommand command)
		{
			var provinceId = this._commandSender.SendAndGetResult<int, GetCurrentProvinceCommand>(new GetCurrentProvinceCommand(), m => m.ReturnProvinceId);
			_commandSender.Send(new MakeSureIsVipOrThrowExceptionCommand(provinceId));
			
			var setting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), m => m.ReturnSetting);
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				// Colour output is the inverse of the single-colour setting, as in PDF export.
				CellUtils.PrintView(cell, !setting.SigleColorPrint, true, null);
			});
		}
		
		// Opens the control's own page setup dialog.
		void ICommandHandler<PrintPageSetupCommand>.Handle(PrintPageSetupCommand command)
		{
			_cellForm.AccessCell(delegate(AxCell cell)
			{
				cell.PrintPageSetup();
			});
		}
		#endregion
		
		#region 事件
		// The tag name box belongs to the design-mode link bar, so outside design mode the refresh
		// is skipped.
		void IEventHandler<CurrentCellChangeEvent>.Handle(CurrentCellChangeEvent @event)
		{
			if (this._isDesign)
			{
				UpdateCurrentCellTagName();
			}
		}

		// Applies toolbar rules to a freshly loaded cell: the link bar and Tool2 show only in
		// design mode, while Tool1, menus and sheet editing follow allowEditCell. Outside design
		// mode with CellEditWhenNoDesign set, the link bar is hidden but editing stays enabled.
		void IEventHandler<LoadCellEvent>.Handle(LoadCellEvent @event)
		{
			var allowEditCell = _isDesign || _stateInfo.CellEditWhenNoDesign;
			this.Invoke(delegate
			{
				var status = _isDesign;
				this.CellFormLinkToolSplitContainer.Visible = status;
				_cellForm.SetTool2Visible(status);
				_cellForm.SetColRowNumberVisible(true);
				// Tool1也先设置为默认值，防止用下一个单元格中破坏原单元格的状态
				_cellForm.SetTool1Enabled(allowEditCell);
				_cellForm.MenuEnabled = allowEditCell;
				_cellForm.AllowEditSheet = allowEditCell;
			});
			// Cell buttons are always enabled after a load; editing buttons follow allowEditCell.
			this._commandSender.Send(new SetButtonEnableCommand()
			{
				CellAboutButtonStatus = true,
				CellEditAboutButtonStatus = allowEditCell,
			});
		}

		// Stores the new design flag, reapplies the cell toolbar rules only while a cell is shown,
		// and always updates the main buttons; with a page showing both button groups are
		// disabled.
		void IEventHandler<DesignStatusChangeEvent>.Handle(DesignStatusChangeEvent @event)
		{
			this._isDesign = @event.DesignStatus;
			var allowEditCell = false;
			var status = _isDesign;
			if (_stateInfo.IsCell)
			{
				allowEditCell = _isDesign || _stateInfo.CellEditWhenNoDesign;
				this.Invoke(delegate
				{
					this.CellFormLinkToolSplitContainer.Visible = status;
					_cellForm.SetTool2Visible(status);
					_cellForm.SetColRowNumberVisible(true);
					// Tool1也先设置为默认值，防止用下一个单元格中破坏原单元格的状态
					_cellForm.SetTool1Enabled(allowEditCell);
					_cellForm.MenuEnabled = allowEditCell;
					_cellForm.AllowEditSheet = allowEditCell;
				});
			}
			this._commandSender.Send(new SetButtonEnableCommand()
			{
				CellAboutButtonStatus = _stateInfo.IsCell,
				CellEditAboutButtonStatus = allowEditCell,
			});

			// Entering design mode refreshes the tag name box immediately, since it has not been
			// updated while design mode was off.
			if (status)
			{
				UpdateCurrentCellTagName();
			}
		}

		// Disables cell buttons and closes the random, HGL, random2 and Jian setting windows, each
		// through Invoke so the close runs on the UI thread.
		void IEventHandler<CloseCellEvent>.Handle(CloseCellEvent @event)
		{
			this._commandSender.Send(new SetButtonEnableCommand()
			{
				CellAboutButtonStatus = false,
				CellEditAboutButtonStatus = false
			});
			if (_randomSettingForm != null)
			{
				this.Invoke(delegate
				{
					this._randomSettingForm.Close();
				});
			}
			if (_hglSettingForm != null)
			{
				this.Invoke(delegate
				{
					this._hglSettingForm.Close();
				});
			}
			if (_random2SettingForm != null)
			{
				this.Invoke(delegate
				{
					this._random2SettingForm.Close();
				});
			}
			if (_jianSettingForm != null)
			{
				this.Invoke(delegate
				{
					this._jianSettingForm.Close();
				});
			}
		}
		
		// Dropping the cached tips URL forces the next tips page display to fetch it again with
		// the current province and profession.
		void IEventHandler<LoadTemplateCompletedEvent>.Handle(LoadTemplateCompletedEvent @event)
		{
			this._cannotViewMbTipsPageUrl = null;
		}
		#endregion
	}
}
