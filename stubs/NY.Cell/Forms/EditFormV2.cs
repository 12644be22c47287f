// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Forms.EditFormV2): written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AxCELL50Lib;
using NY.Cell.Model;

namespace NY.Cell.Forms
{
    /// <summary>
    /// 表格编辑窗体（v2）：承载一个 Cell 控件，转发它的事件，提供编辑、图片、工作表和导出操作
    /// </summary>
    public partial class EditFormV2 : Form
    {
        private readonly Stack<byte[]> _undoContents = new Stack<byte[]>();
        private readonly Stack<byte[]> _redoContents = new Stack<byte[]>();
        private ContextMenuStrip _menu;
        private bool _menuEnabled = true;
        private bool _sheetBarUpdating;

        public event Action<EditFormV2, AxCell> OnCellOpend;
        public event Action<EditFormV2, AxCell> OnCellFormatChanged;
        public event Action<EditFormV2, AxCell, int> OnCellSheetDeleted;
        public event Action<EditFormV2, AxCell, int, int?> OnCellSheetAdded;
        public event Action<EditFormV2, AxCell, _DCell2000Events_SheetChangedEvent> OnCellSheetChanged;
        public event Action<EditFormV2, AxCell, _DCell2000Events_SelChangedEvent> OnCellSelectChanged;
        public event Action<EditFormV2, AxCell, _DCell2000Events_CheckCellChangedEvent> OnCellCheckCellChanged;
        public event Action<EditFormV2, AxCell, _DCell2000Events_EditFinishEvent> OnCellEditFinish;
        public event Action<EditFormV2, AxCell, _DCell2000Events_MouseLClickEvent> OnCellMouseLClick;
        public event Action<EditFormV2, AxCell, _DCell2000Events_MouseDClickEvent> OnCellMouseDClick;
        public event Action<EditFormV2, AxCell, _DCell2000Events_AllowMoveEvent> OnCellCellMove;

        public EditFormV2()
        {
            InitializeComponent();
            Cell.SheetChanged += (sender, e) =>
            {
                UpdateSheetBar();
                OnCellSheetChanged?.Invoke(this, Cell, e);
            };
            Cell.SelChanged += (sender, e) => OnCellSelectChanged?.Invoke(this, Cell, e);
            Cell.CheckCellChanged += (sender, e) => OnCellCheckCellChanged?.Invoke(this, Cell, e);
            Cell.EditFinish += (sender, e) =>
            {
                SaveUndo();
                OnCellEditFinish?.Invoke(this, Cell, e);
            };
            Cell.MouseLClick += (sender, e) => OnCellMouseLClick?.Invoke(this, Cell, e);
            Cell.MouseDClick += (sender, e) => OnCellMouseDClick?.Invoke(this, Cell, e);
            Cell.AllowMove += (sender, e) => OnCellCellMove?.Invoke(this, Cell, e);
            Cell.AllowDelCell += (sender, e) => SaveUndo();
            SetDefaultMenu();
            UpdateSheetBar();
        }

        /// <summary>
        /// 在承载的 Cell 控件上同步执行操作
        /// </summary>
        public void AccessCell(Action<AxCell> action)
        {
            if (InvokeRequired)
            {
                Invoke(action, Cell);
            }
            else
            {
                action(Cell);
            }
        }

        /// <summary>
        /// 打开表格内容（null 为空白表格）
        /// </summary>
        public void OpenCell(byte[] content)
        {
            CellUtils.SetContent(Cell, content);
            _undoContents.Clear();
            _redoContents.Clear();
            UpdateSheetBar();
            OnCellOpend?.Invoke(this, Cell);
        }

        /// <summary>
        /// 在下方打开2级表格（只读参照）
        /// </summary>
        public void OpenCell2(byte[] content)
        {
            CellUtils.SetContent(Cell2, content);
            Cell2.Enabled = false;
            CellSplitContainer.Panel2Collapsed = false;
        }

        public void CloseCell2()
        {
            CellSplitContainer.Panel2Collapsed = true;
            Cell2.ResetContent();
        }

        #region 编辑

        public void UnDo()
        {
            if (_undoContents.Count > 0)
            {
                _redoContents.Push(CellUtils.GetContent(Cell));
                CellUtils.SetContent(Cell, _undoContents.Pop());
                UpdateSheetBar();
            }
        }

        public void ReDo()
        {
            if (_redoContents.Count > 0)
            {
                _undoContents.Push(CellUtils.GetContent(Cell));
                CellUtils.SetContent(Cell, _redoContents.Pop());
                UpdateSheetBar();
            }
        }

        /// <summary>
        /// 选中区域的文本以制表符分隔放入剪贴板
        /// </summary>
        public void Copy()
        {
            var area = CellUtils.GetSelectedArea(Cell);
            var lines = new List<string>();
            for (var row = area.StartRow; row <= area.EndRow; row++)
            {
                var texts = new List<string>();
                for (var col = area.StartCol; col <= area.EndCol; col++)
                {
                    texts.Add(Cell.GetCellString2(col, row, area.Sheet));
                }
                lines.Add(string.Join("\t", texts));
            }
            var text = string.Join("\r\n", lines);
            if (text.Length == 0)
            {
                Clipboard.Clear();
                return;
            }
            Clipboard.SetText(text);
        }

        public void Cut()
        {
            Copy();
            ClearCellText();
        }

        /// <summary>
        /// 剪贴板的文本从当前单元格起按行列粘贴
        /// </summary>
        public void Paste()
        {
            if (!Clipboard.ContainsText())
            {
                return;
            }
            SaveUndo();
            var sheet = Cell.GetCurSheet();
            var lines = Clipboard.GetText().TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            for (var i = 0; i < lines.Length; i++)
            {
                var texts = lines[i].Split('\t');
                for (var j = 0; j < texts.Length; j++)
                {
                    if (Cell.GetCellInput(Cell.GetCurrentCol() + j, Cell.GetCurrentRow() + i, sheet) != (int)InputType.Disabled)
                    {
                        Cell.SetCellString(Cell.GetCurrentCol() + j, Cell.GetCurrentRow() + i, sheet, texts[j]);
                    }
                }
            }
            Cell.ReDraw();
        }

        /// <summary>
        /// 选择性粘贴：剪贴板中只有文本，所以按值粘贴
        /// </summary>
        public void PasteWhat()
        {
            Paste();
        }

        public void SelectAllCell()
        {
            var sheet = Cell.GetCurSheet();
            Cell.SelectRange(1, 1, Cell.GetCols(sheet) - 1, Cell.GetRows(sheet) - 1);
        }

        public void ClearCellText()
        {
            ForEachSelectedCell((col, row, sheet) =>
            {
                if (Cell.GetCellInput(col, row, sheet) != (int)InputType.Disabled)
                {
                    Cell.SetCellString(col, row, sheet, "");
                }
            });
        }

        public void ClearCellImage()
        {
            ForEachSelectedCell((col, row, sheet) => Cell.SetCellImage(col, row, sheet, -1, 2, 2, 2));
        }

        /// <summary>
        /// 替身控件不保存公式，单元格里只有值，所以没有要清除的公式
        /// </summary>
        public void ClearCellFormula()
        {
        }

        public void ClearCellFormat()
        {
            ForEachSelectedCell((col, row, sheet) =>
            {
                Cell.SetCellTextColor(col, row, sheet, -1);
                Cell.SetCellBackColor(col, row, sheet, -1);
                Cell.SetCellNumType(col, row, sheet, 0);
                Cell.SetCellDateStyle(col, row, sheet, 0);
            });
            OnCellFormatChanged?.Invoke(this, Cell);
        }

        public void ClearCellAll()
        {
            ClearCellText();
            ClearCellImage();
            ClearCellFormat();
        }

        #endregion

        #region 图片

        public void AddImageFromFile()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件(*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SetCurrentCellImage(Cell.AddImage(dialog.FileName));
                }
            }
        }

        /// <summary>
        /// 截取整个主屏幕，放入当前单元格
        /// </summary>
        public void AddImageFromCutScreen()
        {
            var bounds = Screen.PrimaryScreen.Bounds;
            var imageFilePath = Path.Combine(Path.GetTempPath(), string.Format("{0}.jpg", Guid.NewGuid()));
            using (var bitmap = new Bitmap(bounds.Width, bounds.Height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                bitmap.Save(imageFilePath, ImageFormat.Jpeg);
            }
            SetCurrentCellImage(Cell.AddImage(imageFilePath));
        }

        /// <summary>
        /// 箭头
        /// </summary>
        public void CellAddSjx()
        {
            CellUtils.SetDefaultImage(Cell);
            SetCurrentCellImage(Cell.AddImageBuffer(CellUtils.DefaultImages[1]));
        }

        /// <summary>
        /// 一箭射日
        /// </summary>
        public void CellAddYx()
        {
            CellUtils.SetDefaultImage(Cell);
            SetCurrentCellImage(Cell.AddImageBuffer(CellUtils.DefaultImages[2]));
        }

        /// <summary>
        /// 铁道部公章
        /// </summary>
        public void CellAddFx()
        {
            CellUtils.SetDefaultImage(Cell);
            SetCurrentCellImage(Cell.AddImageBuffer(CellUtils.DefaultImages[3]));
        }

        #endregion

        #region 导出

        public void ExportExcel(string path)
        {
            CellUtils.ExportExcel(Cell, path);
        }

        public void ExportPdf(string path, bool color)
        {
            CellUtils.ExportPdf(Cell, path, color);
        }

        #endregion

        #region 界面状态

        public void SetMenu(ContextMenuStrip menu)
        {
            _menu = menu;
            Cell.ContextMenuStrip = _menuEnabled ? _menu : null;
        }

        public void SetDefaultMenu()
        {
            SetMenu(DefaultContextMenuStrip);
        }

        public bool MenuEnabled
        {
            set
            {
                _menuEnabled = value;
                Cell.ContextMenuStrip = _menuEnabled ? _menu : null;
            }
        }

        /// <summary>
        /// 是否允许插入、复制、删除工作表
        /// </summary>
        public bool AllowEditSheet
        {
            set
            {
                InsertSheetButton.Enabled = value;
                CopySheetButton.Enabled = value;
                DeleteSheetButton.Enabled = value;
            }
        }

        public void SetTool1Enabled(bool enabled)
        {
            Tool1ToolStrip.Enabled = enabled;
        }

        public void SetTool2Visible(bool visible)
        {
            Tool2ToolStrip.Visible = visible;
        }

        public void SetColRowNumberVisible(bool visible)
        {
            CellUtils.SetRulerStatus(Cell, visible);
        }

        #endregion

        #region 工作表

        /// <summary>
        /// 新工作表加在最后，已有工作表的序号（链接变量名里的序号）不变
        /// </summary>
        private void InsertSheetButton_Click(object sender, EventArgs e)
        {
            SaveUndo();
            var index = Cell.GetTotalSheets();
            Cell.InsertSheet(index, 1);
            UpdateSheetBar();
            OnCellSheetAdded?.Invoke(this, Cell, index, null);
        }

        private void CopySheetButton_Click(object sender, EventArgs e)
        {
            SaveUndo();
            var fromIndex = Cell.GetCurSheet();
            var index = Cell.GetTotalSheets();
            Cell.InsertSheet(index, 1);
            Cell.CopySheet(index, fromIndex);
            UpdateSheetBar();
            OnCellSheetAdded?.Invoke(this, Cell, index, fromIndex);
        }

        /// <summary>
        /// 删除当前工作表；链接变量由 OnCellSheetDeleted 的订阅者修正
        /// </summary>
        private void DeleteSheetButton_Click(object sender, EventArgs e)
        {
            if (Cell.GetTotalSheets() <= 1 || MessageBox.Show(this, "确定删除当前工作表吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            SaveUndo();
            var index = Cell.GetCurSheet();
            Cell.DeleteSheet(index, 1);
            UpdateSheetBar();
            OnCellSheetDeleted?.Invoke(this, Cell, index);
        }

        private void SheetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_sheetBarUpdating && SheetComboBox.SelectedIndex >= 0)
            {
                Cell.SetCurSheet(SheetComboBox.SelectedIndex);
            }
        }

        private void UpdateSheetBar()
        {
            _sheetBarUpdating = true;
            SheetComboBox.Items.Clear();
            for (var sheet = 0; sheet < Cell.GetTotalSheets(); sheet++)
            {
                SheetComboBox.Items.Add(Cell.GetSheetLabel(sheet));
            }
            SheetComboBox.SelectedIndex = Math.Min(Cell.GetCurSheet(), SheetComboBox.Items.Count - 1);
            _sheetBarUpdating = false;
        }

        #endregion

        private void SetCurrentCellImage(int imageIndex)
        {
            SaveUndo();
            Cell.SetCellImage(Cell.GetCurrentCol(), Cell.GetCurrentRow(), Cell.GetCurSheet(), imageIndex, 3, 2, 2);
            Cell.ReDraw();
        }

        private void ForEachSelectedCell(Action<int, int, int> action)
        {
            SaveUndo();
            var area = CellUtils.GetSelectedArea(Cell);
            for (var row = area.StartRow; row <= area.EndRow; row++)
            {
                for (var col = area.StartCol; col <= area.EndCol; col++)
                {
                    action(col, row, area.Sheet);
                }
            }
            Cell.ReDraw();
        }

        /// <summary>
        /// 修改前记下内容，供撤销
        /// </summary>
        protected virtual void SaveUndo()
        {
            _undoContents.Push(CellUtils.GetContent(Cell));
            _redoContents.Clear();
        }
    }
}
