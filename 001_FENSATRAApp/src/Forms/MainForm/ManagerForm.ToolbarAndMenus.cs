/*
 * Handles the main window's startup, shutdown, toolbar buttons and menu items, mostly by passing
 * each click on to the project manager form, the template manager form or the cell form held
 * elsewhere in this partial class. Shared state decides where an action goes or whether it runs at
 * all: AppContext's opened project and template paths, the IsCellOpened, IsProjectCellOpened,
 * IsTemplateCellOpened and IsCellAllowEdit flags, and _exitWithMust. On first show the form sizes
 * the toolbar buttons and refreshes button states. It then shows the home page, starts the
 * background worker and opens a project if it has one: a clicked file first, then the quick
 * navigation choice, then the most recent history entry. Exit sets _exitWithMust before Close so
 * FormClosing can skip the confirmation, save the open cell and end the process.
 */
using NY.Cell.Dialogs;
using NY.Common;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Common;
using NY.Common.WinForm.Dialogs;
using FENSATRA.App.Business;
using FENSATRA.App.Control;
using FENSATRA.App.FileSys;
using FENSATRA.App.FileSys.BLL;
using FENSATRA.App.Forms.BaseForm;
using FENSATRA.App.Forms.Dialogs.Project;
using FENSATRA.App.Forms.Dialogs.Shared;
using FENSATRA.App.Forms.Dialogs.Template;
using FENSATRA.App.Forms.Dialogs.User;
using FENSATRA.App.Forms.Export;
using FENSATRA.App.Forms.MainForm.NodeProperty;
using FENSATRA.App.Forms.MainForm.TemplateManager;
using FENSATRA.App.Forms.Shared;
using FENSATRA.App.Utils;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Entites.Template;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FENSATRA.App.Forms.MainForm
{
    public partial class ManagerForm : Form
    {
        /// <summary>
        /// Shows the modal search dialog for the given target and mode, then routes its result.
        /// Nothing happens unless the dialog closes with OK. The result goes to the project manager
        /// when the chosen target is the current project, and to the template manager for any other
        /// target.
        /// </summary>
        void ShowSearch(SearchDialog.TargetType target, SearchDialog.OperationType operation)
        {
            using (var dialog = new SearchDialog(target, operation))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Operation and Target are read back from the dialog's result rather than from
                    // the arguments, so the routing follows what the dialog finally returned.
                    var r = dialog.Result;

                    if (r.Operation == SearchDialog.OperationType.Search)
                    {
                        if (r.Target == SearchDialog.TargetType.CurrentProject)
                        {
                            // The second argument is true only when the scope is ScopeType.Table;
                            // every other scope passes false.
                            _projectManagerForm.Search(r.SearchOption.Keywords, (r.SearchOption.Scope == SearchDialog.SearchOption.ScopeType.Table));
                        }
                        else
                        {
                            _templateManagerForm.Search(r.SearchOption.Keywords, (r.SearchOption.Scope == SearchDialog.SearchOption.ScopeType.Table));
                        }
                    }
                    else if (r.Operation == SearchDialog.OperationType.Replace)
                    {
                        if (r.Target == SearchDialog.TargetType.CurrentProject)
                        {
                            // A replace passes keywords, replacement text, the full-match flag and
                            // the scope through unchanged, and the receiving form interprets them.
                            _projectManagerForm.Replace(r.ReplaceOption.Keywords, r.ReplaceOption.ReplaceWords, r.ReplaceOption.MathFull, r.ReplaceOption.Scope);
                        }
                        else
                        {
                            _templateManagerForm.Replace(r.ReplaceOption.Keywords, r.ReplaceOption.ReplaceWords, r.ReplaceOption.MathFull, r.ReplaceOption.Scope);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Opens the random-fill settings dialog. After OK, it refills the open cell using the
        /// random values currently in AppSetting. The refill is skipped when no cell is open or the
        /// cell is not editable, so in that case only the dialog's own effect remains.
        /// </summary>
        void ShowEditRandom()
        {
            using (var dialog = new RandomSettingDialog())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (IsCellOpened && IsCellAllowEdit)
                    {
                        _cellForm.AccessCell(cell =>
                        {
                            // All five random parameters are read from AppContext.AppSetting after
                            // the dialog has closed, so any values it wrote there are the ones
                            // used.
                            CellCore.RefreshCellContentByRandom(cell, AppContext.AppSetting.AutoFillRandom, AppContext.AppSetting.RandomPassPercent, AppContext.AppSetting.RandomFillingRange, AppContext.AppSetting.RandomLess2DecimalDigits, AppContext.AppSetting.RandomDecimalDigits);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// _exitWithMust is set before Close because ManagerForm_FormClosing reads it. With must
        /// true, the confirmation prompt is skipped and the user cannot cancel the close.
        /// </summary>
        void Exit(bool must = false)
        {
            _exitWithMust = must;
            Close();
        }

        /// <summary>
        /// Starts the updater executable, then exits without the confirmation prompt. The existence
        /// check comes first, so a missing updater raises BizException and the application stays
        /// open instead of closing with no update started.
        /// </summary>
        private void UpdateAndExit()
        {
            if (!File.Exists(AppContext.UpdaterFileName))
            {
                throw new BizException("更新程序丢失");
            }
            System.Diagnostics.Process.Start(AppContext.UpdaterFileName);
            Exit(true);
        }

        /// <summary>
        /// Accepts only absolute URIs with the http or https scheme. A relative string fails
        /// TryCreate. A local path such as C:\tool.exe or an ftp address parses as absolute but
        /// fails the scheme test, so both return false.
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Starts the background worker with a progress callback that dispatches on the runtime
        /// type of e.UserState. Each known result kind triggers a different UI action, and a state
        /// of any other type is ignored. Two of the branches, the offline result and the update
        /// result, can end the application.
        /// </summary>
        private void StartBgWorker()
        {
            BgWorkerHandlers.Start((s, e) =>
            {
                if (e.UserState is BgWorkerHandlers.CheckTemplateNeedUpdateResult)
                {
                    var opRes = (BgWorkerHandlers.CheckTemplateNeedUpdateResult)e.UserState;
                    if (opRes.NeedUpdate)
                    {
                        // A link label is built in code and hosted in the status strip through
                        // ToolStripControlHost; clicking it goes to StatusStripLinkLabel_Click.
                        LinkLabel linkLa = new LinkLabel();
                        linkLa.Text = "模板更新啦！";
                        linkLa.LinkColor = Color.Red;
                        linkLa.Font = new Font("宋体", 10, FontStyle.Underline);
                        linkLa.Click += StatusStripLinkLabel_Click;
                        StatusStrip.Items.Add(new ToolStripControlHost(linkLa));
                    }
                }
                else if (e.UserState is BgWorkerHandlers.OfflineResult)
                {
                    var opRes = (BgWorkerHandlers.OfflineResult)e.UserState;

                    // A null or empty message falls back to a fixed notice, so the warning box
                    // never shows blank text.
                    var msg = opRes.Message;
                    
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = "接到系统指令需要退出软件";
                    }

                    if( MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // The address is launched only when it is present and is an absolute http
                        // or https URI, so no other kind of string reaches Process.Start.
                        if (!string.IsNullOrEmpty(opRes.OfflineButtonUrl) && IsWebUrl(opRes.OfflineButtonUrl))
                        {
                            System.Diagnostics.Process.Start(opRes.OfflineButtonUrl);
                        }    
                    }
                    
                    // Exits with must set after the box closes, whether or not a link was opened,
                    // so this shutdown cannot be declined at the closing prompt.
                    Exit(true);
                }
                else if (e.UserState is BgWorkerHandlers.PopUpMessageResult)
                {
                    var opRes = (BgWorkerHandlers.PopUpMessageResult)e.UserState;
                    // Copies the server result's image, summary, title, address and size into the
                    // tip form's Info before the form is handed to RightBottomTip.
                    var tipsForm = new Shared.PopUpTips.TipsForm(new Shared.PopUpTips.TipsForm.Info {
                        ImageUrl = opRes.ImageUrl,
                        Summary = opRes.Summary,
                        Title = opRes.Title,
                        Url = opRes.Url,
                        Width = opRes.Width,
                        Height = opRes.Height,
                    });
                    var parameter = new Shared.PopUpTips.RightBottomTipParameter(tipsForm);
                    var tip = new Shared.PopUpTips.RightBottomTip();
                    tip.Show(parameter);
                    // BringToFront is called after Show so the tip form is raised once it is on
                    // screen.
                    tipsForm.BringToFront();
                }
                else if (e.UserState is BgWorkerHandlers.PopUpWindowsResult)
                {
                    var opRes = (BgWorkerHandlers.PopUpWindowsResult)e.UserState;
                    // Show is non-modal and returns at once, so the window stays open alongside
                    // the main form.
                    var frm = new Shared.PopUpTips.PopUpWindows(opRes.Url, opRes.Title, opRes.Width, opRes.Height);
                    frm.Show();
                }
                else if (e.UserState is BgWorkerHandlers.UpdateResult)
                {
                    var opRes = (BgWorkerHandlers.UpdateResult)e.UserState;

                    // A mandatory update offers only OK and then always starts the updater. An
                    // optional one starts it only when the user presses OK; Cancel leaves the
                    // application running.
                    if (opRes.MustUpdate)
                    {
                        MessageBox.Show(this, opRes.Description, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // If the updater file is missing, UpdateAndExit throws BizException before
                        // Exit, so the form stays open even for a mandatory update.
                        UpdateAndExit();
                    }
                    else
                    {
                        var r = MessageBox.Show(this, opRes.Description, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                        if (r == DialogResult.OK)
                        {
                            UpdateAndExit();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Runs when the form is first shown. Button sizes and enable states are set before
        /// anything opens, and the home page is shown before a project may replace it. In the quick
        /// navigation branch, each handled choice returns at once. The history fallback at the end
        /// is reached only when that dialog is disabled, not confirmed, or returns a type the
        /// switch does not handle.
        /// </summary>
        private void ManagerForm_Shown(object sender, EventArgs e)
        {

            // Only ToolStripButton items are resized; any other item type in the toolbar keeps its
            // existing sizing.
            foreach (var ctl in TopTool.Items)
            {
                if (ctl is ToolStripButton)
                {
                    var btn = (ToolStripButton)ctl;


                    // The initial width is always overwritten below, so only the caption length
                    // decides the final width.
                    var w = btn.Size.Width;

                    // Widths by caption length: up to 2 characters gives 50 pixels, exactly 3
                    // gives 55, and 4 or more gives 60. For example, a 4-character caption fails
                    // both tests and is set to 60.
                    if (btn.Text.Length <= 2)
                    {
                        w = 50;
                    }
                    else if (btn.Text.Length <= 3)
                    {
                        w = 55;
                    }
                    else
                    {
                        w = 60;
                    }

                    // AutoSize has to be switched off before Size is assigned, otherwise the tool
                    // strip would recompute the size from the content and the fixed width would
                    // not hold.
                    btn.AutoSize = false;
                    btn.Size = new Size(w, btn.Size.Height);
                    // Padding order is left, top, right, bottom, so each button gets 10 pixels
                    // above and 2 below with no horizontal gap.
                    btn.Margin = new Padding(0, 10, 0, 2);
                }
            }


            // Both refreshes run before any project or cell is opened, so the buttons first
            // reflect the empty state; later open and close events refresh them again.
            RefreshCellButtonEnableStatus();
            RefreshProjectButtonEnableStatus();

            CloseCellAndShowHomePage();

            StartBgWorker();
            UpdateNearestOpenProjectsMenu(10);    // 更新最近打开的工程

            // A project file handed to the application on launch takes priority over both the
            // quick navigation dialog and the history list.
            var clickFile = GetClickOpenProjectFileName();
            if (!string.IsNullOrEmpty(clickFile))
            {
                // 点击工程文件打开的
                _projectManagerForm.OpenProject(clickFile);
            }
            else
            {
                if (AppContext.AppSetting.ShowQuickNav)
                {
                    var quickNav = new QuickNavDialog();
                    quickNav.StartPosition = FormStartPosition.CenterScreen;
                    if (quickNav.ShowDialog(this) == DialogResult.OK)
                    {
                        var ret = quickNav.ReturnResult;
                        // Every listed result type returns straight after its action, so the
                        // reopen of the last project below is skipped. A result type not listed
                        // here falls through to it.
                        switch (ret.Type)
                        {
                            case QuickNavDialog.ResultModel.ResultType.CreateProject:
                                _projectManagerForm.ShowCreateProject();
                                return;
                            case QuickNavDialog.ResultModel.ResultType.DownloadTemplate:
                                _templateManagerForm.OpenTemplatesDownloadManager(true);
                                return;
                            case QuickNavDialog.ResultModel.ResultType.OpenOutsideProject:
                                OpenProjectesManager();
                                return;
                            case QuickNavDialog.ResultModel.ResultType.OpenProject:
                                _projectManagerForm.OpenProject(ret.Argument);
                                return;
                        }
                    }
                }

                // The first history entry is taken as the one to reopen. An empty list, a null or
                // empty entry, or a path no longer on disk leaves no project open.
                var lastFile = CollectionUtils.GetFirstOrDefault(AppContext.AppHistory.NearestOpenProjects);
                if (!string.IsNullOrEmpty(lastFile) && File.Exists(lastFile))
                {
                    _projectManagerForm.OpenProject(lastFile);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when the close was not forced by Exit(true) and the
        /// ExitNotPrompt setting is off; answering No cancels the close and nothing else happens.
        /// Past that point the open cell is saved and the whole process is ended, so other open
        /// windows and background work do not keep it running.
        /// </summary>
        private void ManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_exitWithMust)
            {
                if (!AppContext.AppSetting.ExitNotPrompt)
                {
                    if (MessageBox.Show("确认要退出软件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            try
            {
                // A failing save is only logged, so an error here never blocks the exit; changes
                // that failed to save are not kept.
                SaveCurrentCellIfChange();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            // Environment.Exit does not return, so the process ends from inside this closing
            // handler and the remaining close sequence does not run.
            System.Environment.Exit(0);
        }

        /// <summary>
        /// The project and template open and close events all lead to the same refresh of
        /// project-related button states.
        /// </summary>
        private void _projectManagerForm_OnProjectOpend(object sender, ProjectManagerForm.ProjectEventArgs e)
        {
            RefreshProjectButtonEnableStatus();
        }

        private void _projectManagerForm_OnProjectClosed(object sender, ProjectManagerForm.ProjectEventArgs e)
        {
            RefreshProjectButtonEnableStatus();
        }

        public void _templateManagerForm_OnTemplateOpend(object sender, TemplateManagerForm.TemplateEventArgs e)
        {
            RefreshProjectButtonEnableStatus();
        }

        public void _templateManagerForm_OnTemplateClosed(object sender, TemplateManagerForm.TemplateEventArgs e)
        {
            RefreshProjectButtonEnableStatus();
        }

        /// <summary>
        /// 工具面板皮肤在这里设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopPanel_Paint(object sender, PaintEventArgs e)
        {
            // The sender is cast to Panel, so this handler only works when attached to a Panel;
            // any other control throws InvalidCastException.
            var pane = (Panel)sender;
            // Arguments are given per side in the order left, top, right, bottom. Only the bottom
            // side is drawn, as a solid 1-pixel line in the system ActiveBorder colour; the other
            // three have width 0 and style None.
            ControlPaint.DrawBorder(e.Graphics, pane.ClientRectangle, pane.BackColor, 0, ButtonBorderStyle.None
                    , pane.BackColor, 0, ButtonBorderStyle.None
                    , pane.BackColor, 0, ButtonBorderStyle.None
                    , SystemColors.ActiveBorder, 1, ButtonBorderStyle.Solid);
        }
        #region Top note 事件
        #region 工具栏事件

        #region [工程树]

        /// <summary>
        /// 复制工程节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolCopyProjectNode_Click(object sender, EventArgs e)
        {
            // When a project cell is open, the current project node is copied. In every other
            // state, including a template cell or no cell at all, the template manager adds to its
            // current table instead.
            if (IsProjectCellOpened)
            {
                _projectManagerForm.CopyCurrentNode();
            }
            else
            {
                _templateManagerForm.AddInCurrentTable();
            }
        }

        /// <summary>
        /// 修改容量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolEditCapacity_Click(object sender, EventArgs e)
        {
            _projectManagerForm.EditCurrentNodeCapacity();
        }

        /// <summary>
        /// 生成原始记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolBuildOriginalRecord_Click(object sender, EventArgs e)
        {
            // The toolbar button and the File menu's build-original-record item call this same
            // project manager method.
            _projectManagerForm.BuildCurrentNodeOriginalRecord();
        }

        #endregion
        #region [表格工具栏]
        /// <summary>
        /// 设计模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolCellDesign_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = (ToolStripButton)sender;
            // A checked button turns design mode off and an unchecked one turns it on; this
            // handler reads Checked but never assigns it.
            if (btn.Checked)
            {
                // _cellDesignState and the cell form's design state are changed together, so the
                // flag held here matches the cell form's state.
                _cellDesignState = false;//设计器状态
                _cellForm.SetDesignState(false);
                CellLinkManagerPanel1.Visible = false;//协同表格1
                CellLinkManagerPanel2.Visible = false;//协同表格2
            }
            else
            {
                _cellDesignState = true;//设计器状态
                _cellForm.SetDesignState(true);
                CellLinkManagerPanel1.Visible = true;//协同表格1
                // The second linked-table panel appears only for admin users, while leaving design
                // mode hides both panels for everyone.
                if (AppContext.CurrentLoginUser.IsAdmin)
                {
                    CellLinkManagerPanel2.Visible = true;//协同表格2
                }
            }
        }

        /// <summary>
        /// 保存工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolSaveProject_Click(object sender, EventArgs e)
        {
            // The toolbar save button and the File menu save item both go through
            // SaveCurrentProject.
            SaveCurrentProject();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolExit_Click(object sender, EventArgs e)
        {
            // Exit is called without must, so the confirmation prompt in FormClosing can still
            // appear and cancel the close.
            Exit();
        }

        /// <summary>
        /// 查找替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolFind_Click(object sender, EventArgs e)
        {
            // An open project path takes priority over an open template path. With neither set,
            // BizException is thrown before any dialog is shown.
            SearchDialog.TargetType target;
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                target = SearchDialog.TargetType.CurrentProject;
            }
            else if (!string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                target = SearchDialog.TargetType.CurrentTemplate;
            }
            else
            {
                throw new BizException("当前未打开工程或模板");
            }
            ShowSearch(target, SearchDialog.OperationType.Search);
        }

        /// <summary>
        /// 编辑工程信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolEditProjectInfo_Click(object sender, EventArgs e)
        {
            _projectManagerForm.ShowEditProjectSetting();
        }

        /// <summary>
        /// 打印工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolPrint_Click(object sender, EventArgs e)
        {
            _projectManagerForm.Print();
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolTemplateDownload_Click(object sender, EventArgs e)
        {
            _templateManagerForm.OpenTemplatesDownloadManager(true);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolPrintPreview_Click(object sender, EventArgs e)
        {
            // Preview goes through this form's PrintViewCurrentCell, while the print button goes
            // through the project manager's Print.
            PrintViewCurrentCell();
        }

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolOpenProject_Click(object sender, EventArgs e)
        {
            OpenProjectesManager();
        }


        /// <summary>
        /// 特殊符号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolMark_Click(object sender, EventArgs e)
        {
            // Appends the chosen special symbol to the selected cells. The dialog is shown even
            // when the cell is not editable; in that case the chosen symbol is not written
            // anywhere.
            using (var dialog = new SpecialCharDialog())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    var content = dialog.SpecialChar;
                    if (IsCellAllowEdit)
                    {

                        _cellForm.AccessCell(cell =>
                        {
                            var sheet = cell.GetCurSheet();
                            // GetSelectRange fills the selection corners by reference: rows r1 to
                            // r2 and columns c1 to c2, both ends inclusive.
                            int r1 = 0;
                            int c1 = 0;
                            int r2 = 0;
                            int c2 = 0;
                            cell.GetSelectRange(ref r1, ref c1, ref r2, ref c2);
                            var text = cell.GetCellString2(r1, c2, sheet);
                            // Every cell of the rectangle receives one and the same string, the
                            // text read above with the symbol appended; a 2-by-3 selection means 6
                            // writes of that one value.
                            for (int r = r1; r <= r2; r++)
                            {
                                for (int c = c1; c <= c2; c++)
                                {
                                    cell.SetCellString(r, c, sheet, text + content);
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 截图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolCutImage_Click(object sender, EventArgs e)
        {
            CaptureImage();
        }

        /// <summary>
        /// 购买订阅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolBuy_Click(object sender, EventArgs e)
        {
            // The portal helper builds the user-centre page address, and Process.Start hands it to
            // the system.
            var url = AppContext.DrateBexPortal.GetPortalUrl(Api.DrateBexPortal.PageType.UserCenter);
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// 编辑参数配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolEditParameter_Click(object sender, EventArgs e)
        {
            // Template cells are checked first: when one is open, the dialog receives the template
            // info. Otherwise any open cell gives it the project info, and with no cell open
            // nothing happens.
            if (IsTemplateCellOpened)
            {
                _cellForm.AccessCell(cell =>
                {
                    var specialLink = new SpecialLinkDialog(cell, _currentOpenCellTemplateInfo);
                    // Owner is set and Show is non-modal, so the dialog stays in front of the main
                    // window while the user can still work in the cell.
                    specialLink.Owner = this;
                    specialLink.Show();
                });
            }
            else if (IsCellOpened)
            {
                _cellForm.AccessCell(cell =>
                {
                    var specialLink = new SpecialLinkDialog(cell, _currentOpenCellProjectInfo);
                    specialLink.Owner = this;
                    specialLink.Show();
                });
            }
        }
        #endregion

        #region [基础设施]
        /// <summary>
        /// 批量生成工程报告文稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolBatchExportPdf_Click(object sender, EventArgs e)
        {
            // The checks run in order, VIP permission first and an open project second, so a user
            // without VIP permission gets the permission error even when no project is open.
            if (!AppContext.CurrentLoginUser.CheckHasVipPermission())
            {
                throw new NotVipPermissionException();
            }

            if (string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                throw new BizException("请先打开工程");
            }

            // The current cell's pending changes are written before the export dialog opens.
            SaveCurrentCellIfChange();
            using (var dialog = new Export2Dialog())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 服务支持
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolService_Click(object sender, EventArgs e)
        {
            // Starts a fixed web address through Process.Start.
            string url = "http://wpa.qq.com/msgrd?v=3&uin=10000&site=qq&menu=yes";
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// 在线课程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolOnlineCourse_Click(object sender, EventArgs e)
        {
            var url = AppContext.DrateBexPortal.GetPortalUrl(Api.DrateBexPortal.PageType.OnlineCourse);
            System.Diagnostics.Process.Start(url);
        }

        /// <summary>
        /// 随机设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopToolEditRandom_Click(object sender, EventArgs e)
        {
            ShowEditRandom();
        }

        #endregion

        #endregion

        #region 菜单事件
        #region 文件菜单

        /// <summary>
        /// 关闭工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfCloseProject_Click(object sender, EventArgs e)
        {
            // Closing raises the project manager's closed event, which this form handles by
            // refreshing the button states.
            _projectManagerForm.CloseProject();
        }

        /// <summary>
        /// 最近打开的工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfNewstProjectsItem_Click(object sender, EventArgs e)
        {
            // Each recent-project menu item's caption is the project path, so its Text is passed
            // straight to OpenProject.
            var menu = (ToolStripMenuItem)sender;
            _projectManagerForm.OpenProject(menu.Text);
        }

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfOpenProject_Click(object sender, EventArgs e)
        {
            OpenProjectesManager();
        }

        /// <summary>
        /// 创建工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfCreateProject_Click(object sender, EventArgs e)
        {
            _projectManagerForm.ShowCreateProject();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfSave_Click(object sender, EventArgs e)
        {
            SaveCurrentProject();
        }

        /// <summary>
        /// 另存工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfSaveAs_Click(object sender, EventArgs e)
        {
            SaveCurrentProjectAs();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfPrint_Click(object sender, EventArgs e)
        {
            _projectManagerForm.Print();
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfPrintView_Click(object sender, EventArgs e)
        {
            PrintViewCurrentCell();
        }

        /// <summary>
        /// 页面设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfPageSetting_Click(object sender, EventArgs e)
        {
            _cellForm.PrintPageSetup();
        }

        /// <summary>
        ///工程信息设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfProjectInfo_Click(object sender, EventArgs e)
        {
            // The true flag is passed on unchanged; EditCurrentProjectAllSetting decides what it
            // controls.
            EditCurrentProjectAllSetting(true);
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfExit_Click(object sender, EventArgs e)
        {
            Exit();
        }

        /// <summary>
        /// 生成原始记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfBuildOriginalRecord_Click(object sender, EventArgs e)
        {
            _projectManagerForm.BuildCurrentNodeOriginalRecord();
        }

        /// <summary>
        /// 随机设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfEditRandom_Click(object sender, EventArgs e)
        {
            ShowEditRandom();
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfEditNode_Click(object sender, EventArgs e)
        {
            // Project cells take priority over template cells; with neither open, the click does
            // nothing.
            if (IsProjectCellOpened)
            {
                _projectManagerForm.ShowEditCurrentNode();
            }
            else if (IsTemplateCellOpened)
            {
                _templateManagerForm.ShowEditCurrentNode();
            }
        }

        /// <summary>
        /// 编制說明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfBuildBYD_Click(object sender, EventArgs e)
        {
            // Acts only for a project cell; with a template cell or no cell open, nothing happens.
            if (IsProjectCellOpened)
            {
                _projectManagerForm.ShowBuildCurrentNodeBYD(true);
            }
        }

        /// <summary>
        /// 收集
        /// </summary>
        private void TopMenuOfFileOfCollectionAll_Click(object sender, EventArgs e)
        {
            // This checks the opened project path rather than whether a cell is shown, so
            // collection runs whenever a project is open.
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                _projectManagerForm.CollectionAll();
            }
        }

        /// <summary>
        /// 锁定表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfFileOfCellLock_Click(object sender, EventArgs e)
        {
            // Lock and unlock toggle inside the cell form, and the click is ignored when no cell
            // is open.
            if (IsCellOpened)
            {
                _cellForm.SetLockOrUnlock();
            }
        }

        #endregion

        #region 模板菜单

        /// <summary>
        /// 新建模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfTemplateOfCreate_Click(object sender, EventArgs e)
        {
            // The validator receives the entered name and returns false to keep the dialog open.
            // An empty name is rejected, and so is a name whose template file already exists. For
            // the name A, the checked path is FolderOfTemplates combined with A plus
            // Configs.TemplateFileExtensions.
            using (var dialogEdit = new EditTextDialog("新建模板", "模板名称", "", (v) =>
            {
                if (string.IsNullOrEmpty(v))
                {
                    MessageBox.Show("请输入模板名称");
                    return false;
                }

                var newFile = Path.Combine(AppContext.FolderOfTemplates, string.Format("{0}{1}", v, Configs.TemplateFileExtensions));
                if (File.Exists(newFile))
                {
                    MessageBox.Show("该名称已存在，请更换一个名称");
                    return false;
                }

                return true;
            }))
            {
                dialogEdit.StartPosition = FormStartPosition.CenterScreen;
                if (dialogEdit.ShowDialog(this) == DialogResult.OK)
                {
                    // The path is rebuilt from the accepted name and checked again; if the file
                    // exists at this point, BizException is thrown and no copy is made.
                    var newFile = Path.Combine(AppContext.FolderOfTemplates, string.Format("{0}{1}", dialogEdit.Content, Configs.TemplateFileExtensions));
                    if (File.Exists(newFile))
                    {
                        throw new BizException("该文件已存在");
                    }

                    // The new template begins as a copy of the blank template file.
                    IOUtils.CopyFile(AppContext.BlankTemplateFilePath, newFile, true);
                    // Any currently open template is closed before the list reloads, so the new
                    // file becomes the only open template.
                    if (!string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
                    {
                        _templateManagerForm.CloseTemplate();
                    }

                    // The list is reloaded before opening, so the freshly copied file is already
                    // listed when OpenTemplate runs.
                    _templateManagerForm.LoadTemplateList();
                    _templateManagerForm.OpenTemplate(newFile);
                }
            }
        }

        /// <summary>
        /// 打开模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfTemplateOfOpen_Click(object sender, EventArgs e)
        {
            // This entry point passes false to OpenTemplatesDownloadManager, while the download
            // toolbar button and the quick navigation choice pass true.
            _templateManagerForm.OpenTemplatesDownloadManager(false);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfTemplateOfSave_Click(object sender, EventArgs e)
        {
            _templateManagerForm.SaveTemplateIfOpened();
        }

        #endregion

        #region 设置菜单
        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfSystemOfSystemSetting_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally to this form and disposed when the using block ends.
            using (var dialog = new SoftwareSettingDialog())
            {
                dialog.Owner = this;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 系统模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfTemplateOfSystemTemplate_Click(object sender, EventArgs e)
        {
            // The system template database is opened through the same OpenTemplate path as any
            // ordinary template file.
            _templateManagerForm.OpenTemplate(AppContext.SystemTemplateDbPath);
        }

        /// <summary>
        /// 默认工程信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfSystemOfDefaultProjectInfo_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog in Edit mode with null as its second argument; it is
            // disposed when the using block ends.
            using (var dialogEdit = new SystemSettingDialog(SystemSettingDialog.Mode.Edit, null))
            {
                dialogEdit.StartPosition = FormStartPosition.CenterScreen;
                dialogEdit.ShowDialog(this);
            }
        }

        /// <summary>
        /// 关联系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfSystemOfAppRelation_Click(object sender, EventArgs e)
        {
            // The success message is shown only if RelationFileTypeOpen returns normally; an
            // exception from it skips the message.
            CommonUtils.RelationFileTypeOpen();
            MessageBox.Show("系统关联创建成功！直接点击工程文件即可启动系统！");
        }

        #endregion

        #region 编辑菜单

        /// <summary>
        /// 查找替换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfReplace_Click(object sender, EventArgs e)
        {
            // Same project-then-template target rule as the find commands, but the dialog opens in
            // Replace mode.
            SearchDialog.TargetType target;
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                target = SearchDialog.TargetType.CurrentProject;
            }
            else if (!string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                target = SearchDialog.TargetType.CurrentTemplate;
            }
            else
            {
                throw new BizException("当前未打开工程或模板");
            }
            ShowSearch(target, SearchDialog.OperationType.Replace);
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfFind_Click(object sender, EventArgs e)
        {
            // Identical to the toolbar find button: same target rule and the Search operation.
            SearchDialog.TargetType target;
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                target = SearchDialog.TargetType.CurrentProject;
            }
            else if (!string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                target = SearchDialog.TargetType.CurrentTemplate;
            }
            else
            {
                throw new BizException("当前未打开工程或模板");
            }
            ShowSearch(target, SearchDialog.OperationType.Search);
        }

        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfCut_Click(object sender, EventArgs e)
        {
            // Cut, paste, undo, redo, paste-special, select-all and the clear commands all require
            // an editable cell; copy below only requires an open cell.
            if (IsCellAllowEdit)
            {
                _cellForm.Cut();
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfCopy_Click(object sender, EventArgs e)
        {
            // Copy does not change the sheet, so it is allowed on any open cell, including one
            // that is not editable.
            if (IsCellOpened)
            {
                _cellForm.Copy();
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfPaste_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.Paste();
            }
        }

        /// <summary>
        /// 撒销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfUnDo_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.UnDo();
            }
        }

        /// <summary>
        /// 重做
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfReDo_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.ReDo();
            }
        }

        /// <summary>
        /// 粘贴类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfPasteWhat_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.PasteWhat();
            }
        }

        /// <summary>
        /// 全部选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfSelectAll_Click(object sender, EventArgs e)
        {
            // Select-all is gated on edit permission like the modifying commands, not on
            // IsCellOpened like copy.
            if (IsCellAllowEdit)
            {
                _cellForm.SelectAllCell();
            }
        }
        #region 清空

        /// <summary>
        /// 仅文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfClearOfText_Click(object sender, EventArgs e)
        {
            // Each clear command removes one kind of content through its own cell form method, and
            // every one of them is skipped when editing is not allowed.
            if (IsCellAllowEdit)
            {
                _cellForm.ClearCellText();
            }
        }


        /// <summary>
        /// 仅图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfClearOfImage_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.ClearCellImage();
            }
        }


        /// <summary>
        /// 仅公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfClearOfFormula_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.ClearCellFormula();
            }
        }


        /// <summary>
        /// 仅格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfClearOfFormat_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.ClearCellFormat();
            }
        }

        /// <summary>
        /// 全部清除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfClearOfAll_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.ClearCellAll();
            }
        }

        #endregion

        #region  插入图片

        /// <summary>
        /// 移出图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void TopMenuOfEditOfRemoveImage_Click(object sender, EventArgs e)
        {
            // Makes the same call as the clear-images command, so the two menu entries behave
            // identically.
            if (IsCellAllowEdit)
            {
                _cellForm.ClearCellImage();
            }
        }

        /// <summary>
        /// 文件1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfInsertImageOfFromFile_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                // The argument is false here and true for the floating-image entry; that flag is
                // the only difference between the two handlers.
                _cellForm.AddImageFromFile(false);
            }
        }

        /// <summary>
        /// 浮动图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfInsertImageOfFloatImage_Click(object sender, EventArgs e)
        {
            if (IsCellAllowEdit)
            {
                _cellForm.AddImageFromFile(true);
            }
        }

        /// <summary>
        /// 截图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopMenuOfEditOfInsertImageOfCutImage_Click(object sender, EventArgs e)
        {
            // Unlike the other image entries, capture is not gated on an open or editable cell;
            // the toolbar capture button calls the same method.
            CaptureImage();
        }

        #endregion
        #endregion

        #endregion
        #endregion
    }
}
