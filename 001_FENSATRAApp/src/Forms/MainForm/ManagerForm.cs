/*
 * Builds the main window, which hosts a project manager and a template manager on the left, a
 * spreadsheet editor or a home-page browser in the centre, and a cell-variable panel on the right.
 * The two managers raise opened and closed events; the handlers for these drive OpenCell and
 * CloseCellAndShowHomePage, which swap the centre between the editor and the browser. The editor
 * and its variable panel are created lazily on the first OpenCell and then reused for every later
 * cell. _currentOpenCellProjectInfo and _currentOpenCellTemplateInfo record what the open cell
 * belongs to, and SaveCurrentCell uses them to pick where edited bytes are written. The two
 * Refresh methods enable menus and toolbar buttons from that state and from the project and
 * template paths held in AppContext.
 */
namespace FENSATRA.App.Forms.MainForm {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using AxCELL50Lib;
    using NY.Cell.Forms;
    using NY.Common;
    using NY.Common.Logging;
    using NY.Common.Delegates;
    using NY.Common.WinForm;
    using NY.Common.Utils;
    using FENSATRA.Api;
    using FENSATRA.App.Api;
    using FENSATRA.App.Models;
    using FENSATRA.App.Business;
    using FENSATRA.App.Forms.ProjectForm;
    using FENSATRA.App.Forms.TemplateForm;
    using FENSATRA.App.Forms.OtherForm;
    using FENSATRA.App.Utils;
    using FENSATRA.Contract.Entites;
    using FENSATRA.Contract.Entites.Project;
    using FENSATRA.Contract.Entites.Template;
    using FENSATRA.Contract.Commands.Template;
    using FENSATRA.App.Forms.OtherForm.OtherForm;

    public partial class ManagerForm : Form {
        #region 变量

        /// <summary>
        /// Logger named after this form; SaveCurrentCell writes save exceptions here before it
        /// shows a message box.
        /// </summary>
        private ILog _log = AppComponent.LogFactory.Create<ManagerForm>();

        private bool _autoRefreshCellByFormulaWhenCellChange = false;
        private bool _exitWithMust = false;

        /// <summary>
        /// Child forms embedded in panels or tabs rather than shown as windows; each is created
        /// once and kept for the life of the main form.
        /// </summary>
        private ProjectManagerForm _projectManagerForm;
        private TemplateManagerForm _templateManagerForm;
        private LocalFileManager _localFileManagerForm;
        private CellVarManagerForm _cellVarManagerForm;
        private NY.Cell.Forms.EditForm _cellForm;
        /// <summary>
        /// At most one of these two is meant to describe the open cell; SaveCurrentCell checks the
        /// project one first, so if both were set the template would never be saved.
        /// </summary>
        private ProjectInfo _currentOpenCellProjectInfo;
        private TemplateInfo _currentOpenCellTemplateInfo;
        /// <summary>
        /// Created on the first home-page display that finds a network connection; it stays null
        /// while offline.
        /// </summary>
        private WebBrowser _webBrowser;

        #endregion

        #region 初始化

        public ManagerForm() {
            // Runs first because every control field below is assigned there, and the layout code
            // that follows reads the split containers.
            InitializeComponent();

            NotifyIcon.Text = Configs.AssemblyProduct;

			// Target width of each side panel; the centre cell area gets what is left of the
			// screen after both panels.
			var controlPanelWidth = 320;

			var screenWidthMin = 670;
			var workingAreaWidth = Screen.PrimaryScreen.WorkingArea.Width;//获取工作区宽度
            // Example: a 1920-wide working area leaves 1920 - 640 = 1280, which is at least 670,
            // so the panels stay 320 wide.
            var cellContainerWidth = workingAreaWidth - controlPanelWidth * 2;
            if (cellContainerWidth < screenWidthMin)
            {
                // Shrinks both panels so the centre keeps its 670 minimum; a 1200-wide area gives
                // (1200 - 670) / 2 = 265, and an 800-wide area gives 65, which the next line
                // raises to 100.
                controlPanelWidth = (workingAreaWidth - screenWidthMin) / 2;
                if (controlPanelWidth < 100)
                    controlPanelWidth = 100;
            }

            // Minimum panel size is the panel width capped at 200, so a 320-wide panel can still
            // be dragged down to 200 minus the splitter width.
            var pMin = controlPanelWidth;
            if (pMin > 200) pMin = 200;
            MainSplitContainer1.Panel1MinSize = pMin - MainSplitContainer1.SplitterWidth;
            MainSplitContainer2.Panel2MinSize = pMin - MainSplitContainer2.SplitterWidth;

            // The left panel is sized by distance from the left edge, while the right panel in
            // MainSplitContainer2 is sized by subtracting its width and the splitter from that
            // container's full width.
            MainSplitContainer1.SplitterDistance = controlPanelWidth - MainSplitContainer1.SplitterWidth;
            MainSplitContainer2.SplitterDistance = MainSplitContainer2.Width - MainSplitContainer2.SplitterWidth - controlPanelWidth;

            _projectManagerForm = new ProjectManagerForm();
            _projectManagerForm.OnProjectOpend += _projectManagerForm_OnProjectOpend;
            _projectManagerForm.OnProjectClosed += _projectManagerForm_OnProjectClosed;
            // A form must be non-top-level before it can be added to another control's Controls
            // collection; WinForms throws otherwise.
            _projectManagerForm.TopLevel = false;
			_projectManagerForm.FormBorderStyle = FormBorderStyle.None;
			_projectManagerForm.Dock = DockStyle.Fill;
			_projectManagerForm.BackColor = Color.White;

			// Fills the first tab of the left tab control; the template manager below fills the
			// first tab of Tab2 the same way.
			TabPage11.Controls.Add(_projectManagerForm);
            _projectManagerForm.Show();

			_templateManagerForm = new TemplateManagerForm();
            _templateManagerForm.OnTemplateOpend += _templateManagerForm_OnTemplateOpend;
            _templateManagerForm.OnTemplateClosed += _templateManagerForm_OnTemplateClosed;
            _templateManagerForm.TopLevel = false;
			_templateManagerForm.FormBorderStyle = FormBorderStyle.None;
			_templateManagerForm.Dock = DockStyle.Fill;
			_templateManagerForm.BackColor = Color.White;

			TabPage21.Controls.Add(_templateManagerForm);
			_templateManagerForm.Show();

            TopTool.Paint += ControlEventHanlders.ToolStrip_Paint;
            // Both variable panels start hidden and are shown only by code that reacts to a cell
            // being opened.
            CellLinkManagerPanel1.Visible = false;
            CellLinkManagerPanel2.Visible = false;

            UpdateText();
		}

        #endregion

        #region 表格

        /// <summary>
        /// False when the editor has never been created, so save checks work before the first cell
        /// is opened.
        /// </summary>
        private bool IsCellChanged { get { return _cellForm == null ? false : _cellForm.IsCellChanged; } }

        /// <summary>
        /// Recomputes cell-related menu and toolbar enablement; call it after any change to the
        /// open cell or to the current project or template info.
        /// </summary>
        private void RefreshCellButtonEnableStatus() {
            var isProjectOpened = !string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath);
            TopMenuOfFileOfPageSetting.Enabled = IsCellOpened;
            TopMenuOfEditOfCopy.Enabled = IsCellOpened;
            TopMenuOfEditOfCut.Enabled = IsCellOpened;
            TopMenuOfEditOfPaste.Enabled = IsCellOpened;
            TopMenuOfEditOfPasteWhat.Enabled = IsCellOpened;
            TopMenuOfEditOfReDo.Enabled = IsCellOpened;
            TopMenuOfEditOfUnDo.Enabled = IsCellOpened;
            TopMenuOfEditOfSelectAll.Enabled = IsCellOpened;
            TopMenuOfEditOfClear.Enabled = IsCellOpened;
            TopMenuOfEditOfClearOfAll.Enabled = IsCellOpened;
            TopMenuOfEditOfClearOfFormat.Enabled = IsCellOpened;
            TopMenuOfEditOfClearOfFormula.Enabled = IsCellOpened;
            TopMenuOfEditOfClearOfImage.Enabled = IsCellOpened;
            TopMenuOfEditOfClearOfText.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImage.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImageOfCutImage.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImageOfFloatImage.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImageOfFromFile.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImageOfSign1.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImageOfSign2.Enabled = IsCellOpened;
            TopMenuOfEditOfInsertImageOfSign3.Enabled = IsCellOpened;
            TopMenuOfEditOfRemoveImage.Enabled = IsCellOpened;
            TopMenuOfFormatOfCell.Enabled = IsCellOpened;
            TopMenuOfFormatOfDate.Enabled = IsCellOpened;
            TopMenuOfFormatOfDateOfAdd.Enabled = IsCellOpened;
            TopMenuOfFormatOfDateOfClear.Enabled = IsCellOpened;
            TopMenuOfFormatOfEditRemark.Enabled = IsCellOpened;
            TopMenuOfFormatOfCheckbox.Enabled = IsCellOpened;
            TopMenuOfFormatOfCheckboxOfAdd.Enabled = IsCellOpened;
            TopMenuOfFormatOfCheckboxOfRemove.Enabled = IsCellOpened;
            TopMenuOfFormatOfSetCellBackground.Enabled = IsCellOpened;

            TopToolCellDesign.Enabled = IsCellOpened;
            // The design toggle is unchecked on every refresh even though _cellDesignState is not
            // reset here.
            TopToolCellDesign.Checked = false;
            TopToolCutImage.Enabled = IsCellOpened;
            TopToolMark.Enabled = IsCellOpened;
            TopToolEditParameter.Enabled = IsCellOpened;
            // Copy-node is allowed for project cells whose type is in InfoTypes.JianShi, or for
            // any template cell.
            TopToolCopyProjectNode.Enabled = (IsProjectCellOpened && _currentOpenCellProjectInfo != null && InfoTypes.JianShi.Contains(_currentOpenCellProjectInfo.Type)) || IsTemplateCellOpened;

            TopMenuOfFileOfPrintView.Enabled = IsCellOpened;
            TopToolPrintPreview.Enabled = IsCellOpened;
            // Building the original record needs a project cell of type InfoType.Info; the menu
            // item on the next line mirrors the toolbar button.
            TopToolBuildOriginalRecord.Enabled = IsCellOpened && _currentOpenCellProjectInfo != null && _currentOpenCellProjectInfo.Type == InfoType.Info;
            TopMenuOfFileOfBuildOriginalRecord.Enabled = TopToolBuildOriginalRecord.Enabled;
            TopToolEditCapacity.Enabled = IsCellOpened && _currentOpenCellProjectInfo != null && _currentOpenCellProjectInfo.Type == InfoType.Memory;
            // Collect and BaoYan depend on a project path being open, not on IsCellOpened, so they
            // follow the project and the type of its last opened info.
            TopToolCollect.Enabled = isProjectOpened && _currentOpenCellProjectInfo != null && InfoTypes.BuZiXiang.Contains(_currentOpenCellProjectInfo.Type);
            TopToolBaoYan.Enabled = isProjectOpened && _currentOpenCellProjectInfo != null && InfoTypes.TableInfoTypes.Contains(_currentOpenCellProjectInfo.Type);
		}

        /// <summary>
        /// Enablement that depends only on whether a project or template path is set in AppContext,
        /// not on any open cell.
        /// </summary>
        private void RefreshProjectButtonEnableStatus() {
            var isProjectOpened = !string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath);
            var isTemplateOpened = !string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath);
            TopMenuOfFileOfCloseProject.Enabled = isProjectOpened;
            TopMenuOfFileOfSave.Enabled = isProjectOpened;
            TopMenuOfFileOfSaveAs.Enabled = isProjectOpened;
            TopToolSaveProject.Enabled = isProjectOpened;
            // Find and replace work on either a project or a template, so they are enabled when
            // either path is non-empty.
            TopMenuOfEditOfFind.Enabled = isProjectOpened || isTemplateOpened;
            TopMenuOfEditOfReplace.Enabled = isProjectOpened || isTemplateOpened;
            TopToolFind.Enabled = isProjectOpened || isTemplateOpened;
            TopMenuOfFileOfProjectInfo.Enabled = isProjectOpened;
            TopToolEditProjectInfo.Enabled = isProjectOpened;
            TopToolBatchExportPdf.Enabled = isProjectOpened;
            TopToolPrint.Enabled = isProjectOpened;
			TopMenuOfFileOfPrint.Enabled = isProjectOpened;
        }

        #endregion 表格

        #region 变量信息

        /// <summary>
        /// Shows the link name of the selected cell; _cellForm must already exist, because this
        /// calls it without a null check.
        /// </summary>
        private void LoadCurrentCellVarInfo() {
            // Cleared first so a cell with no link model leaves the box empty, since the lambda
            // then assigns null.
            CellLinkSetNameTextBox.Text = string.Empty;

            _cellForm.AccessCell(cell
                =>
                {
                    var sheet = cell.GetCurSheet();
                    var row = cell.GetCurrentRow();
                    var col = cell.GetCurrentCol();

                    // Arguments are passed column, row, sheet in that order, not in the order they
                    // were read above.
                    var linkModel = CellCore.GetCellLinkModel(cell, col, row, sheet);
                    CellLinkSetNameTextBox.Text = linkModel == null ? null : linkModel.NoteName;
                });
        }

        /// <summary>
        /// Looks for a file path after the program path on the process command line and returns it
        /// only if that file exists; otherwise it returns null.
        /// </summary>
        private string GetClickOpenProjectFileName() {
            // Splitting on double quotes turns "app.exe" x into the pieces "", app.exe and " x";
            // the third piece is the text after the closing quote of the program path.
            var parts = Environment.CommandLine.Split(new[] { '"' });
            if (parts.Length > 2) {
                var fileName = parts[2];
                // A blank third piece returns null without touching the file system.
                if (!string.IsNullOrEmpty(fileName.Trim())) {
                    if (File.Exists(fileName)) {
                        return fileName;
                    }
                }
            }
            return null;
        }

        #endregion 变量信息

        #region 工程数据

        /// <summary>
        /// Serialises the open sheet to bytes; requires _cellForm to be non-null, which
        /// SaveCurrentCell ensures by checking IsCellOpened first.
        /// </summary>
        private byte[] GetCurrentCellContent() {
            return _cellForm.GetCellContent();
        }

        #endregion 工程数据

        #region Cell

        /// <summary>
        /// Design mode handed to the editor on every OpenCell, so it applies to the next cell
        /// loaded.
        /// </summary>
        private bool _cellDesignState;

        /// <summary>
        /// Loads cell bytes into the centre editor, creating and wiring the editor on the first
        /// call.
        /// </summary>
        private void OpenCell(byte[] content) {
            // Invoke runs the lambda synchronously on the UI thread, so this can be called from
            // worker threads and returns only after the cell is loaded.
            this.Invoke(new NY.Common.Delegates.Action(() =>
                {
					// Hides the home page, which shares the centre split panel with the editor.
					if (_webBrowser != null) {
						_webBrowser.Visible = false;
					}

					// Creating the editor and subscribing its events happens only once, so the
					// handlers below are never attached twice however many cells are opened.
					if (_cellForm == null) {
                        _cellForm = new NY.Cell.Forms.EditForm();
						{
                            _cellForm.TopLevel = false;
                            _cellForm.FormBorderStyle = FormBorderStyle.None;
							_cellForm.Dock = DockStyle.Fill;

						    // The variable manager is built around the editor's cell control, so
						    // it can exist only after the editor does.
						    _cellForm.AccessCell(cell => {
                                _cellVarManagerForm = new CellVarManagerForm(cell);
                                _cellVarManagerForm.TopLevel = false;
                                _cellVarManagerForm.FormBorderStyle = FormBorderStyle.None;
                                _cellVarManagerForm.Dock = DockStyle.Fill;
                                CellLinkManagerPanel2.Controls.Add(_cellVarManagerForm);

                                _cellVarManagerForm.Show();
                            });
                        }

						_cellForm.OnCellOpend += _cellForm_OnCellOpend;
						_cellForm.OnCellClosed += _cellForm_OnCellClosed;
						_cellForm.OnCellFormatChanged += _cellForm_OnCellFormatChanged;
						_cellForm.OnCellContentChanged += _cellForm_OnCellContentChanged;
						_cellForm.OnCellSheetDeleted += _cellForm_OnCellSheetDeleted;
						_cellForm.OnCellSheetChanged += _cellForm_OnCellSheetChangedEvent;
						_cellForm.OnCellSelectChanged += _cellForm_OnCellSelectChanged;
						_cellForm.OnCellCheckCellChanged += _cellForm_OnCellCheckCellChanged;
						_cellForm.OnCellEditFinish += _cellForm_OnCellEditFinish;
						_cellForm.OnCellMouseLClick += _cellForm_OnCellMouseLClick;
						_cellForm.OnCellMouseDClick += _cellForm_OnCellMouseDClick;
						_cellForm.OnCellCellMove += _cellForm_OnCellCellMove;

						// The editor is added to CellFormPanel, which sits inside CellPanel; both
						// are set to fill so the editor takes the whole centre area.
						CellPanel.Dock = DockStyle.Fill;
						CellFormPanel.Controls.Add(_cellForm);
						CellFormPanel.Dock = DockStyle.Fill;

						_cellForm.Show();
                    }
					// Shown on every call because CloseCellAndShowHomePage hides it without
					// disposing the editor.
					CellPanel.Visible = true;
					_cellForm.OpenCell(content, _cellDesignState);
                }));
        }

        /// <summary>
        /// Closes the open cell and shows the online home page in the centre, or leaves the centre
        /// empty when there is no connection.
        /// </summary>
        private void CloseCellAndShowHomePage() {
            this.Invoke(new NY.Common.Delegates.Action(() =>
                {
                    if (_cellForm != null) {
                        // The panel is hidden before CloseCell, so the emptied editor is never
                        // shown.
                        CellPanel.Visible = false;
                        _cellForm.CloseCell();
                    }

                    // When the connection check fails, the browser is only hidden; it is neither
                    // created nor navigated.
                    if (ComputerUtils.IsConnectedInternet()) {
                        if (_webBrowser == null) {
                            _webBrowser = new WebBrowser();
                            _webBrowser.Dock = DockStyle.Fill;
                            _webBrowser.IsWebBrowserContextMenuEnabled = false;
                            _webBrowser.Location = new System.Drawing.Point(0, 0);
                            _webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
                            _webBrowser.Name = "WebBrowser";
                            _webBrowser.Size = new System.Drawing.Size(603, 484);
                            _webBrowser.TabIndex = 0;

                            // Added to the centre split panel next to CellPanel, so visibility
                            // decides which of the two is seen.
                            MainSplitContainer2.Panel1.Controls.Add(_webBrowser);
                        }
                        _webBrowser.Visible = true;
                        // The URL is navigated again on every call, reloading the home page each
                        // time.
                        _webBrowser.Url = new Uri(AppContext.DrateBexPortal.GetPortalUrl(DrateBexPortal.PageType.Home));
                    }
                    else {
                        if (_webBrowser != null) {
                            _webBrowser.Visible = false;
                        }
                    }
                }));
        }

        /// <summary>
        /// Skips the write when no cell is open or the editor reports no change; use it before
        /// switching or closing cells.
        /// </summary>
        private void SaveCurrentCellIfChange() {
            if (!IsCellOpened) return;
            if (!IsCellChanged) return;

            SaveCurrentCell();
        }

        /// <summary>
        /// Writes the editor's bytes to the owner of the open cell; errors are logged and shown in
        /// a message box, not rethrown, so callers carry on after a failed save.
        /// </summary>
        private void SaveCurrentCell() {
            if (!IsCellOpened) return;

            var content = GetCurrentCellContent();

            if (_currentOpenCellProjectInfo != null) {
                try {
                    // Project cells are saved through AppContext by info id.
                    AppContext.UpdateCurrentProjectInfo(_currentOpenCellProjectInfo.Id, content);
                }
                catch (Exception e) {
                    _log.Error(e);
                    MessageBox.Show("保存当前工程表格失败");
                }
            }
            else if (_currentOpenCellTemplateInfo != null) {
                try {
                    // Template cells are saved by sending an update command with the open template
                    // path and info id.
                    var command = new UpdateInfoContentCommand(AppContext.CurrentOpenedTemplatePath, _currentOpenCellTemplateInfo.Id, content);
                    AppComponent.CommandSender.Send<UpdateInfoContentCommand>(command);
                    // The cached template content is replaced only after Send returns without
                    // throwing, so a failed save keeps the previous bytes.
                    _currentOpenCellTemplateInfo.Content = content;
                }
                catch (Exception e) {
                    _log.Error(e);
                    MessageBox.Show("保存当前模板表格失败");
                }
            }
        }

        #endregion 表格

        #region 控件

        /// <summary>
        /// Control fields assigned by InitializeComponent; they are null until the constructor has
        /// called it.
        /// </summary>
        private NY.Common.WinForm.UserControls.SplitContainer MainSplitContainer1;
        private NY.Common.WinForm.UserControls.SplitContainer MainSplitContainer2;
        private Panel TopPanel;
        private Panel ManagerPanel;
        private MenuStrip TopMenu;
        private ToolStripMenuItem TopMenuOfFile;
        private ToolStripMenuItem TopMenuOfFileOfCreateProject;
        private ToolStripMenuItem TopMenuOfFileOfOpenProject;
        private ToolStripMenuItem TopMenuOfFileOfNewstProjects;
        private ToolStripSeparator TopMenuOfFileOfSeparator1;
        private ToolStripMenuItem TopMenuOfFileOfSave;
        private ToolStripMenuItem TopMenuOfFileOfSaveAs;
        private ToolStripSeparator TopMenuOfFileOfSeparator2;
        private ToolStripMenuItem TopMenuOfFileOfPrint;
        private ToolStripMenuItem TopMenuOfFileOfPrintView;
        private ToolStripMenuItem TopMenuOfFileOfPageSetting;
        private ToolStripSeparator TopMenuOfFileOfSeparator3;
        private ToolStripMenuItem TopMenuOfFileOfProjectInfo;
        private ToolStripMenuItem TopMenuOfFileOfCloseProject;
        private ToolStripSeparator TopMenuOfFileOfSeparator4;
        private ToolStripMenuItem TopMenuOfFileOfExit;
        private ToolStripMenuItem TopMenuOfTemplate;
        private ToolStripMenuItem TopMenuOfTemplateOfCreate;
        private ToolStripMenuItem TopMenuOfTemplateOfOpen;
        private ToolStripMenuItem TopMenuOfTemplateOfSave;
        private ToolStripMenuItem TopMenuOfEdit;
        private ToolStripMenuItem TopMenuOfEditOfReplace;
        private ToolStripMenuItem TopMenuOfEditOfFind;
        private ToolStripSeparator TopMenuOfEditOfStripSeparator1;
        private ToolStripMenuItem TopMenuOfEditOfCut;
        private ToolStripMenuItem TopMenuOfEditOfCopy;
        private ToolStripMenuItem TopMenuOfEditOfPaste;
        private ToolStripMenuItem TopMenuOfEditOfUnDo;
        private ToolStripMenuItem TopMenuOfEditOfReDo;
        private ToolStripMenuItem TopMenuOfEditOfPasteWhat;
        private ToolStripSeparator TopMenuOfEditOfStripSeparator2;
        private ToolStripMenuItem TopMenuOfEditOfSelectAll;
        private ToolStripMenuItem TopMenuOfEditOfClear;
        private ToolStripMenuItem TopMenuOfEditOfClearOfText;
        private ToolStripMenuItem TopMenuOfEditOfClearOfImage;
        private ToolStripMenuItem TopMenuOfEditOfClearOfFormula;
        private ToolStripMenuItem TopMenuOfEditOfClearOfFormat;
        private ToolStripMenuItem TopMenuOfEditOfClearOfAll;
        private ToolStripSeparator TopMenuOfEditOfSeparator3;
        private ToolStripMenuItem TopMenuOfEditOfInsertImage;
        private ToolStripMenuItem TopMenuOfEditOfInsertImageOfFromFile;
        private ToolStripMenuItem TopMenuOfEditOfInsertImageOfFloatImage;
        private ToolStripMenuItem TopMenuOfEditOfInsertImageOfCutImage;
        private ToolStripMenuItem TopMenuOfEditOfInsertImageOfSign1;
        private ToolStripMenuItem TopMenuOfEditOfInsertImageOfSign2;
        private ToolStripMenuItem TopMenuOfEditOfInsertImageOfSign3;
        private ToolStripMenuItem TopMenuOfEditOfRemoveImage;
        private ToolStripMenuItem TopMenuOfFormat;
        private ToolStripMenuItem TopMenuOfFormatOfCell;
        private ToolStripSeparator TopMenuOfFormatOfStripSeparator1;
        private ToolStripMenuItem TopMenuOfFormatOfDate;
        private ToolStripMenuItem TopMenuOfFormatOfDateOfAdd;
        private ToolStripMenuItem TopMenuOfFormatOfDateOfClear;
        private ToolStripSeparator TopMenuOfFormatOfStripSeparator2;
        private ToolStripMenuItem TopMenuOfFormatOfCheckbox;
        private ToolStripMenuItem TopMenuOfFormatOfCheckboxOfAdd;
        private ToolStripMenuItem TopMenuOfFormatOfCheckboxOfRemove;
        private ToolStripMenuItem TopMenuOfFormatOfEditRemark;
        private ToolStripSeparator TopMenuOfFormatOfStripSeparator3;
        private ToolStripMenuItem TopMenuOfFormatOfSetCellBackground;
        private ToolStripMenuItem TopMenuOfSystem;
        private ToolStripMenuItem TopMenuOfSystemOfSystemSetting;
        private ToolStripMenuItem TopMenuOfSystemOfDefaultProjectInfo;
        private ToolStripSeparator TopMenuOfSystemOftoolStripSeparator1;
        private ToolStripMenuItem TopMenuOfSystemOfAppRelation;
        private ToolStripMenuItem TopMenuOfHelp;
        private ToolStripMenuItem TopMenuOfHelpOfChm;
        private ToolStripMenuItem TopMenuOfHelpOfAppUpdate;
        private ToolStripMenuItem TopMenuOfHelpOfFeedback;
        private ToolStripMenuItem TopMenuOfHelpOfOnlineCourse;
        private ToolStripMenuItem TopMenuOfHelpOfAppGuide;
        private ToolStripMenuItem TopMenuOfHelpOfAbout;
        private ToolStrip TopTool;
        private ToolStripButton TopToolCopyProjectNode;
        private ToolStripButton TopToolOpenProject;
        private ToolStripButton TopToolSaveProject;
        private ToolStripSeparator TopToolSeparator1;
        private ToolStripButton TopToolCellDesign;
        private ToolStripButton TopToolFind;
        private ToolStripButton TopToolCutImage;
        private ToolStripButton TopToolMark;
        private ToolStripSeparator TopToolSeparator2;
        private ToolStripButton TopToolBuildOriginalRecord;
        private ToolStripButton TopToolEditProjectInfo;
        private ToolStripButton TopToolEditCapacity;
        private ToolStripSeparator TopToolSeparator3;
        private ToolStripButton TopToolEditParameter;
        private ToolStripButton TopToolEditRandom;
        private ToolStripSeparator TopToolSeparator4;
        private ToolStripButton TopToolPrint;
        private ToolStripButton TopToolPrintPreview;
        private ToolStripSeparator TopToolSeparator5;
        private ToolStripButton TopToolBuy;
        private ToolStripButton TopToolService;
        private ToolStripButton TopToolOnlineCourse;
        private ToolStripButton TopToolExit;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel StatusStripCopyRight;
        private TabControl Tab1;
        private TabPage TabPage11;
        private TabPage TabPage12;
        private TabControl Tab2;
        private TabPage TabPage21;
        private ToolStripButton TopToolTemplateDownload;
        private ImageList TreeViewNodeImageList;
        private Panel CellPanel;
        private Panel CellLinkManagerPanel1;
        private TextBox CellLinkSetNameTextBox;
        private Button CellLinkSetClearAllButton;
        private Label CellLinkSetLabel;
        private Button CellLinkSetReLinkButton;
        private Button CellLinkSetClearButton;
        private Panel CellFormPanel;
        private ToolStripButton TopToolBatchExportPdf;
        private ToolStripMenuItem TopMenuOfFileOfBuildOriginalRecord;
        private ToolStripMenuItem TopMenuOfFileOfEditRandom;
        private ContextMenuStrip NotifyMenu;
        private ToolStripMenuItem NotifyMenuOfOpenProjectFolder;
        private ToolStripMenuItem NotifyMenuOfOpenTemplateFolder;
        private ToolStripMenuItem NotifyMenuOfExit;
        private NotifyIcon NotifyIcon;
        private ToolStripMenuItem TopMenuOfFileOfEditNode;
        private ToolStripMenuItem TopMenuOfFileOfBuildBYD;
        private ToolStripMenuItem TopMenuOfFileOfCellLock;
        private ToolStripMenuItem TopMenuOfFileOfCollectionAll;
        private ToolStripButton TopToolBaoYan;
        private ToolStripButton TopToolCollect;
        private ToolStripMenuItem TopMenuOfTemplateOfSystemTemplate;
        private ToolStripSeparator TopMenuOfTemplateSeparator1;
        private Panel CellLinkManagerPanel2;
        /// <summary>
        /// Designer container for components such as the notify icon and image list.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion 控件
    }
}
