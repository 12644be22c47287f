/*
 * Routes a single cell editor between project-info and template-info documents and drives the
 * file, print and project actions around it. Two fields record what the editor shows; the open
 * methods set one and clear the other, after saving the previous content when needed. The display
 * methods choose between the home page and the cell, then mark the active node in the matching
 * tree. Export, print and edit actions check IsCellOpened, IsCellAllowEdit or VIP permission
 * first, and throw or do nothing when a check fails. All reads and writes of the live cell go
 * through _cellForm.AccessCell callbacks.
 */
using AxCELL50Lib;
using log4net;
using NY.Cell;
using NY.Cell.Forms;
using NY.Common;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Helpers;
using NY.Common.Utils;
using FENSATRA.App.Business;
using FENSATRA.App.Forms.Dialogs.Project;
using FENSATRA.App.Forms.Dialogs.Shared;
using FENSATRA.App.Helpers;
using FENSATRA.App.Helpers.Context;
using FENSATRA.App.Helpers.Handlers;
using FENSATRA.App.Models;
using FENSATRA.App.Utils;
using FENSATRA.App.Utils.Extensions;
using FENSATRA.Common;
using FENSATRA.Common.Exceptions;
using FENSATRA.Common.Extensions;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Entites.Template;
using FENSATRA.SecurityCode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FENSATRA.App.Forms.MainForm
{
    public partial class ManagerForm : Form
    {
        /// <summary>
        /// 当打开了工程目录时，保存编辑器的信息回工程
        /// </summary>
        /// <returns></returns>
        public bool SaveCellIfProjectInfoOpend()
        {
            // A save happens only when a project info is the tracked document; an open template
            // cell is not saved here. The return value tells the caller whether a save was
            // attempted.
            if (_currentOpenCellProjectInfo != null)
            {
                this.SaveCurrentCell();
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool CheckCurrentCellHasBaoYanDan()
        {
            // With no open cell this returns false without scanning any sheet.
            if (IsCellOpened)
            {
                bool hasBaoYan = false;
                // The flag is captured by the callback. The return inside the loop only leaves the
                // callback, at the first sheet whose label is 报验单.
                this._cellForm.AccessCell((cell) =>
                {
                    int sheetMax = cell.GetTotalSheets();
                    for (int i = 0; i < sheetMax; ++i)
                    {
                        if (cell.GetSheetLabel(i) == "报验单")
                        {
                            hasBaoYan = true;
                            return;
                        }
                    }
                });
                return hasBaoYan;
            }
            return false;
        }
        private void OpenCellForProjectInfo(ProjectInfo nodeInfo, bool savePrevCellContent = true)
        {
            if (nodeInfo == null)
            {
                throw new ArgumentNullException("nodeInfo");
            }
            if (savePrevCellContent)
            {
                // The previous content is saved when no project info is tracked or when its Id
                // differs. Reopening the same Id (a refresh) skips the save, so a forced refresh
                // reloads nodeInfo.Content over the editor.
                if (_currentOpenCellProjectInfo == null || _currentOpenCellProjectInfo.Id != nodeInfo.Id)
                {
                    this.SaveCurrentCellIfChange();
                }
            }
            // Both tracking fields are set before OpenCell, so anything triggered by opening
            // already sees the new project info and a cleared template field.
            _currentOpenCellProjectInfo = nodeInfo;
            _currentOpenCellTemplateInfo = null;
            this.OpenCell(nodeInfo.Content);
            // Project cells turn on automatic formula refresh and change-state tracking outside
            // design state. Template cells set both to false.
            _autoRefreshCellByFormulaWhenCellChange = true;
            this._cellForm.SetChangeStateWhenNotDesignState(true);
        }
        private void OpenCellForTemplateInfo(TemplateInfo nodeInfo, bool savePrevCellContent = true)
        {
            if (nodeInfo == null)
            {
                throw new ArgumentNullException("nodeInfo");
            }
            // When the requested info is the one already open (compared with ==), nothing is saved
            // or reopened.
            if (_currentOpenCellTemplateInfo == nodeInfo)
            {
                //当等于的时候，无需保存退出
            }
            else
            {
                if (savePrevCellContent)
                {
                    this.SaveCurrentCellIfChange();
                }
                this._currentOpenCellProjectInfo = null;
                this._currentOpenCellTemplateInfo = nodeInfo;
                this.OpenCell(nodeInfo.Content);
                this._autoRefreshCellByFormulaWhenCellChange = false;
                this._cellForm.SetChangeStateWhenNotDesignState(false);
            }
        }
        /// <summary>
        /// 显示某表格
        /// </summary>
        /// <param name="info"></param>
        /// <param name="mustRefreshIfInfoIsDisplayed">当处于打开状态时，是否还刷新</param>
        public void DisplayProjectInfo(ProjectInfo info, bool mustRefreshIfInfoIsDisplayed = false, bool savePrevCellContent = true)
        {
            // Unless a refresh is forced, a project info whose Id already matches the open one
            // (case-insensitive) returns early, so the editor keeps its current, possibly unsaved,
            // content.
            if (!mustRefreshIfInfoIsDisplayed && CheckProjectInfoIsOpend(info.Id))
            {
                return;
            }
            // Node and GroupJie types go to the home page and no cell is opened. Every other type
            // opens in the cell.
            if (info.Type == InfoType.Node)
            {
                ShowHomePage();
            }
            else if (info.Type == InfoType.GroupJie)
            {
                ShowHomePage();
            }
            else
            {
                OpenCellForProjectInfo(info, true);
            }
            // The project tree's current node is underlined and the template tree's is reset to
            // regular, marking which tree the displayed content belongs to.
            this._projectManagerForm.SetCurrentNodeFontStyle(FontStyle.Underline);
            this._templateManagerForm.SetCurrentNodeFontStyle(FontStyle.Regular);
        }
        public void DisplayTemplateInfo(TemplateInfo info, bool mustRefreshIfInfoIsDisplayed = false, bool savePrevCellContent = true)
        {
            if (!mustRefreshIfInfoIsDisplayed && CheckTemplateInfoIsOpend(info.Id))
            {
                return;
            }
            // Types listed in NoTableInfoTypes go to the home page; any other type opens in the
            // cell.
            if (FENSATRA.App.Utils.InfoTypes.NoTableInfoTypes.Contains(info.Type))
            {
                ShowHomePage();
            }
            else
            {
                this.OpenCellForTemplateInfo(info, true);
            }
            this._templateManagerForm.SetCurrentNodeFontStyle(FontStyle.Underline);
            this._projectManagerForm.SetCurrentNodeFontStyle(FontStyle.Regular);
        }
        public void ImportExcelToCurrentCell()
        {
            // Import needs an open cell but, unlike export and printing, does not need VIP
            // permission.
            if (!IsCellOpened)
            {
                throw new BizException("cell未打开");
            }
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Excel文件(*.xls)|*.xls;";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    _cellForm.ImportExcel(fileName);
                }
            }
        }
        public void ExportExcelFromCurrentCell()
        {
            if (!IsCellOpened)
            {
                throw new BizException("cell未打开");
            }
            // Excel export, PDF export, print and print preview all need VIP permission and throw
            // NotVipPermissionException without it.
            if (!AppContext.CurrentLoginUser.CheckHasVipPermission())
            {
                throw new NotVipPermissionException();
            }
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel文件(*.xls)|*.xls";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    // A name without the extension gets it appended; for example "report" is saved
                    // as "report.xls".
                    if (!fileName.EndsWith(".xls"))
                    {
                        fileName = fileName + ".xls";
                    }
                    _cellForm.ExportExcel(fileName);
                }
            }
        }
        public void ExportPdfFromCurrentCell()
        {
            if (!IsCellOpened)
            {
                throw new BizException("cell未打开");
            }
            if (!AppContext.CurrentLoginUser.CheckHasVipPermission())
            {
                throw new NotVipPermissionException();
            }
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "PDF文件(*.pdf)|*.pdf";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    if (!fileName.EndsWith(".pdf"))
                    {
                        fileName = fileName + ".pdf";
                    }
                    // The colour flag is the inverse of the SigleColorPrint setting, so when
                    // single-colour printing is set, false is passed. Print and PrintView use the
                    // same rule.
                    _cellForm.ExportPdf(fileName, !AppContext.AppSetting.SigleColorPrint);
                }
            }
        }
        public void PrintCurrentCell()
        {
            if (!AppContext.CurrentLoginUser.CheckHasVipPermission())
            {
                throw new NotVipPermissionException();
            }
            // Printing asks for confirmation first; answering No prints nothing. Print preview has
            // no prompt.
            if (MessageBox.Show("是否确认打印", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                this._cellForm.Print(!AppContext.AppSetting.SigleColorPrint);
            }
        }
        public void PrintViewCurrentCell()
        {
            if (!AppContext.CurrentLoginUser.CheckHasVipPermission())
            {
                throw new NotVipPermissionException();
            }
            this._cellForm.PrintView(!AppContext.AppSetting.SigleColorPrint, true);
        }
        /// <summary>
        /// 按设定刷新表格随机值
        /// </summary>
        /// <param name="autoFillRandom"></param>
        /// <param name="randomPassPercent">合格概率【75~100】</param>
        /// <param name="randomFillingRange"></param>
        /// <param name="randomLess2DecimalDigits">最小小数位数
        ///         【0~3】</param>
        /// <param name="randomDecimalDigits">随机生成的最大小数位数
        ///         【1~5】</param>
        public void RefreshRandomForCurrentCell(bool autoFillRandom, int randomPassPercent, AppSettingInfo.RandomFillingRangeType randomFillingRange, int randomLess2DecimalDigits, int randomDecimalDigits)
        {
            // Needs a cell that is open and editable, otherwise nothing happens. The parameter
            // ranges in the summary are not checked here; the values go straight to
            // CellCore.RefreshCellContentByRandom.
            if (IsCellOpened && IsCellAllowEdit)
            {
                this._cellForm.AccessCell((cell) =>
                {
                    CellCore.RefreshCellContentByRandom(cell,
                        autoFillRandom, randomPassPercent, randomFillingRange,
                        randomLess2DecimalDigits, randomDecimalDigits);
                });
            }
        }
        public void RefreshLinkForCurrentProjectInfoCell(bool refreshIncludeNoBlankCell, bool autoFillTableNumber, bool autoFillCurrentDataTime)
        {
            // IsCellAllowEdit already implies an open cell. Link refresh also needs a tracked
            // project info, so template cells are skipped and nothing happens.
            if (IsCellAllowEdit)
            {
                if (_currentOpenCellProjectInfo != null)
                {
                    this._cellForm.AccessCell((cell) =>
                    {
                        CellCore.RefreshProjectCellContentByLink(cell, _currentOpenCellProjectInfo, refreshIncludeNoBlankCell, autoFillTableNumber, autoFillCurrentDataTime);
                    });
                }
            }
        }
        /// <summary>
        /// 检查是否有填写工程的检验批数量，没有就提示
        /// </summary>
        /// <returns></returns>
        public bool CheckCurrentHasFillSomethingForBuildInfoOriginalRecord()
        {
            bool hasFill = false;
            // Reads the cell behind the named variable 检验批容量[]. If the variable is absent or the
            // cell already has text, the result stays false. It is true only when the cell is
            // blank and the user agrees to fill it; the cursor is then moved there.
            this._cellForm.AccessCell((cell) =>
            {
                int col = 0, row = 0, sheet = 0;
                if (cell.GetCellVar("检验批容量[]", ref col, ref row, ref sheet))
                {
                    if (StringUtils.IsNullOrWhiteSpace(cell.GetCellString(col, row, sheet)))
                    {
                        if (MessageBox.Show("是否填写检验批容量?", "温馨提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The sheet is switched first because MoveToCell takes only the column
                            // and row.
                            cell.SetCurSheet(sheet);
                            cell.MoveToCell(col, row);
                            hasFill = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            });
            return hasFill;
        }
        public void AppendNodeToCurrentProject(string parentId, string infoId, InfoType infoType, string title, byte[] content,string jianNo, bool openNode)
        {
            // Passes straight through to the project tree, which adds the node and opens it when
            // openNode is true.
            this._projectManagerForm.AppendNode(parentId, infoId, infoType, title, content,jianNo, openNode);
        }
        public void CloseCurrentOpenedProjectIfOpen()
        {
            // The project tree is closed only when a project path is recorded in AppContext.
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                this._projectManagerForm.CloseProject();
            }
        }
        public void LoadUserProjectList()
        {
            this._projectManagerForm.LoadUserProjectList(null);
        }
        public void OpenOutsideProject()
        {
            using (var d = new OpenFileDialog())
            {
                d.Filter = Configs.ProjectFileFilter;
                d.Multiselect = false;
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    this._projectManagerForm.OpenProject(d.FileName);
                }
            }
        }
        public void OpenProjectesManager()
        {
            using (var dialog = new ProjectsManagerDialog())
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                DialogResult dialogResult = dialog.ShowDialog(this);
                // The dialog result itself is ignored; only OpenProjectPath and HasChange decide
                // what follows. A chosen path wins. If the list changed, the current project is
                // closed and the list reloaded before the chosen path opens.
                if (!String.IsNullOrEmpty(dialog.OpenProjectPath))
                {
                    if (dialog.HasChange)
                    {
                        this._projectManagerForm.CloseProject();
                        this._projectManagerForm.LoadUserProjectList(null);
                    }
                    this._projectManagerForm.OpenProject(dialog.OpenProjectPath);
                }
                else
                {
                    if (dialog.HasChange)
                    {
                        // The current path is captured before CloseProject so the same project can
                        // be reopened after the list reloads, provided its file still exists.
                        string lastProjectPath = AppContext.CurrentOpenedProjectPath;
                        MessageBox.Show("工程列表有变动，重新加载工程列表。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this._projectManagerForm.CloseProject();
                        this._projectManagerForm.LoadUserProjectList(null);
                        if (!string.IsNullOrEmpty(lastProjectPath) && File.Exists(lastProjectPath))
                        {
                            this._projectManagerForm.OpenProject(lastProjectPath);
                        }
                    }
                }
            }
        }
        public void SaveCurrentProject()
        {
            if (string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                return;
            }
            // The project is backed up through BackCurrentOpendProject first, then an open project
            // cell is written back. The backup dialog is offered only after both.
            AppContext.BackCurrentOpendProject();
            SaveCellIfProjectInfoOpend();
            //备份提示
            if (MessageBox.Show("工程保存成功！是否备份?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                using (var backDialog = new BackDialog())
                {
                    backDialog.StartPosition = FormStartPosition.CenterScreen;
                    backDialog.ShowDialog(this);
                }
            }
        }
        public bool CheckProjectInfoIsOpend(string projectInfoId)
        {
            // Id match is case-insensitive; with no tracked project info the result is false.
            return _currentOpenCellProjectInfo != null && _currentOpenCellProjectInfo.Id.Equals(projectInfoId, StringComparison.OrdinalIgnoreCase);
        }

        public void SaveCurrentProjectAs()
        {
            if (string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                return;
            }
            using (var d = new SaveFileDialog())
            {
                d.Filter = Configs.ProjectFileFilter;
                d.InitialDirectory = AppContext.FolderOfCurrentUserProjects;
                if (d.ShowDialog(this) == DialogResult.OK)
                {
                    // Both paths have leading and trailing backslashes trimmed and are compared
                    // case-insensitively. For example "C:\p\a.prj" and "c:\P\A.PRJ" match, so that
                    // target is rejected.
                    if (d.FileName.Trim("\\".ToCharArray()).Equals(AppContext.CurrentOpenedProjectPath.Trim("\\".ToCharArray()), StringComparison.OrdinalIgnoreCase))
                    {
                        throw new BizException("另存为目标文件不能是当前工程文件");
                    }
                    AppContext.BackCurrentOpendProject();
                    SaveCellIfProjectInfoOpend();
                    // The copy runs after the backup and cell save so it carries the current
                    // content; true overwrites an existing target. The list then reloads with the
                    // original path, not the copy.
                    IOUtils.CopyFile(AppContext.CurrentOpenedProjectPath, d.FileName, true);
                    this._projectManagerForm.LoadUserProjectList(AppContext.CurrentOpenedProjectPath) ;
                }
            }
        }
        public bool EditCurrentProjectAllSetting(bool showRefreshProjectIfSettingOk = true, string note = null)
        {
            return this._projectManagerForm.ShowEditProjectAllSetting(showRefreshProjectIfSettingOk, note);
        }
        
        public bool CheckTemplateInfoIsOpend(string templateInfoId)
        {
            // Same rule as for project infos: case-insensitive Id match, false when no template is
            // tracked.
            return _currentOpenCellTemplateInfo != null && _currentOpenCellTemplateInfo.Id.Equals(templateInfoId, StringComparison.OrdinalIgnoreCase);
        }
        public void CloseCurrentOpenedTemplateIfOpen()
        {
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                this._templateManagerForm.CloseTemplate();
            }
        }

        public void OpenTemplate(string templateFilePath)
        {
            this._templateManagerForm.OpenTemplate(templateFilePath);
        }
        /// <summary>
        /// 存为示例
        /// </summary>
        public void AddLiToCurrentTemplate(string jianParentId, string name, byte[] cellContent)
        {
            // Saving as an example needs an open template path and throws BizException otherwise.
            if (string.IsNullOrEmpty(AppContext.CurrentOpenedTemplatePath))
            {
                throw new BizException("当前未打开模板!");
            }
            // The bool from the template tree decides which message appears; false is shown as the
            // table not belonging to this template.
            bool result = _templateManagerForm.AddLi(jianParentId, name, cellContent);
            if (result)
            {
                MessageBox.Show("存为示例成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("存为示例失败！此表格不在该模板中。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 更新最近工程的菜单信息
        /// </summary>
        /// <param name="showSize"></param>
        public void UpdateNearestOpenProjectsMenu(int showSize = 10)
        {
            //清空
            this.TopMenuOfFileOfNewstProjects.DropDownItems.Clear();
            // History paths are read in stored order. Paths whose file no longer exists are
            // skipped and not counted. For example, with showSize 3 and five paths where the
            // second is missing, items 1, 3 and 4 are shown.
            List<string> nearest = AppContext.AppHistory.NearestOpenProjects;
            if (nearest != null)
            {
                int showSizedTime = 0;
                foreach (string filePath in nearest)
                {
                    if (File.Exists(filePath))
                    {
                        ++showSizedTime;
                        var toolStripMenuItem = new ToolStripMenuItem(filePath);
                        toolStripMenuItem.Click += TopMenuOfFileOfNewstProjectsItem_Click;
                        this.TopMenuOfFileOfNewstProjects.DropDownItems.Add(toolStripMenuItem);
                    }
                    // The limit is checked after each path. With showSize 0 or less, the first
                    // existing path is still added before the loop stops.
                    if (showSizedTime >= showSize)
                    {
                        break;
                    }
                }
            }
        }
        public void CaptureImage()
        {
            using (var dialog = new CaptureScreenDialog(this))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The edit check runs after the capture dialog closes with OK. On a read-only
                    // cell the capture is discarded and BizException is raised.
                    if (!IsCellAllowEdit)
                    {
                        throw new BizException("表格当前状态不允许编辑，所以不能插入截图。");
                    }
                    this._cellForm.AccessCell((cell) =>
                    {
                        // A new GUID file name in the temp folder keeps captures from overwriting
                        // each other. AddImage registers the JPEG and returns the index used to
                        // place it at the current sheet, column and row.
                        string imageFilePath = Path.Combine(AppContext.FolderOfTempFile, string.Format("{0}.jpg", Guid.NewGuid()));
                        dialog.Picture.Save(imageFilePath, ImageFormat.Jpeg);
                        int imageIndex = cell.AddImage(imageFilePath);
                        int sheet = cell.GetCurSheet();
                        int col = cell.GetCurrentCol();
                        int row = cell.GetCurrentRow();
                        if (dialog.FloatInsertImage)
                        {
                            // A floating image gets its own new GUID as its name. Otherwise the
                            // image is set into the cell with the fixed arguments 3, 2, 2.
                            cell.SetCellFloatImage(col, row, sheet, Guid.NewGuid().ToString(), imageIndex);
                        }
                        else
                        {
                            cell.SetCellImage(col, row, sheet, imageIndex, 3, 2, 2);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 更新标题等信息
        /// </summary>
        public void UpdateText()
        {
            // The province name is looked up by ProvinceId in Configs.ProvinceNames. The title
            // combines the product name, the province and the logged-in user's name.
            string provinceName = CollectionUtils.GetDictionaryValue(Configs.ProvinceNames, AppContext.AppSetting.ProvinceId);
            this.Text = string.Format("{0}({1}版)-当前登录用户：{2}", Configs.AssemblyProduct, provinceName, AppContext.CurrentLoginUser.GetUserName());
        }

        public ImageList NodeImageList
        {
            get { return this.TreeViewNodeImageList; }
        }
        /// <summary>
        /// 当前打开的 Cell【显示为工程信息的表格】
        /// </summary>
        public bool IsProjectCellOpened
        {
            get
            {
                // True only when a cell is open and a project info is tracked.
                // IsTemplateCellOpened applies the same test to the template field.
                return IsCellOpened && _currentOpenCellProjectInfo != null;
            }
        }
        /// <summary>
        /// 当前打开的 Cell【显示为工程模板的表格】
        /// </summary>
        public bool IsTemplateCellOpened
        {
            get
            {
                return IsCellOpened && _currentOpenCellTemplateInfo != null;
            }
        }
        /// <summary>
        /// 当前表格是否是打开了的
        /// </summary>
        public bool IsCellOpened
        {
            get
            {
                return this._cellForm != null && _cellForm.IsCellOpen;
            }
        }
        /// <summary>
        /// 当前表格是否是允许编辑的
        /// </summary>
        public bool IsCellAllowEdit
        {
            get
            {
                // IsCellOpened already ensures _cellForm is not null, so the second null test adds
                // nothing to the result.
                return IsCellOpened && this._cellForm != null && _cellForm.IsCellAllowEdit;
            }
        }
        /// <summary>
        /// 创建一个隐藏的 cell
        /// </summary>
        /// <param name="cellContent"></param>
        /// <returns></returns>
        public AxCell CreateHideCell(byte[] cellContent = null)
        {
            AxCell cell = null;
            // Control.Invoke runs the delegate on the form's UI thread and waits for it to finish,
            // so the cell is assigned before it is returned, whichever thread calls.
            this.Invoke(new NY.Common.Delegates.Action(() =>
            {
                cell = CellUtils.CreateHideCell(cellContent);
            }));
            return cell;
        }
        #region event handlers

        private void TopToolBaoYan_Click(object sender, EventArgs e)
        {
            // The BaoYan toolbar action applies only while a project cell is shown; otherwise the
            // click does nothing.
            if (IsProjectCellOpened)
            {
                _projectManagerForm.ShowBuildCurrentNodeBYD(true);
            }
        }

        private void TopToolCollect_Click(object sender, EventArgs e)
        {
            // Collecting needs an open project path; with none, the click does nothing.
            if (!string.IsNullOrEmpty(AppContext.CurrentOpenedProjectPath))
            {
                _projectManagerForm.CollectionCurrentNode();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on explicit disposal, before the
            // base Form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
