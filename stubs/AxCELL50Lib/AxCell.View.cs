// Stand-in for the spreadsheet ActiveX control AxCELL50Lib.AxCell: drawing, mouse and keyboard, in-place editing and printing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        private const int ColWidth = 80, RowHeight = 24, SideWidth = 40;

        private readonly Dictionary<int, Image> _images = new Dictionary<int, Image>();
        private TextBox _editor;
        private bool _editing, _finishing;
        private int _editCol, _editRow, _editSheet;
        private string _printer;
        private PageSettings _pageSettings;

        public AxCell()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>重画</summary>
        public void ReDraw() => Changed();

        private void Changed()
        {
            if (IsHandleCreated)
            {
                var size = SheetSize(GetSheet(_book.CurSheet), true);
                if (AutoScrollMinSize != size)
                {
                    AutoScrollMinSize = size;
                }
                Invalidate();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Changed();
        }

        #region 绘制
        private static int Side(Sheet s, bool labels) => labels && s.ShowSide ? SideWidth : 0;
        private static int Top(Sheet s, bool labels) => labels && s.ShowTop ? RowHeight : 0;

        private static Size SheetSize(Sheet s, bool labels) =>
            s == null ? Size.Empty : new Size(Side(s, labels) + (s.Cols - 1) * ColWidth + 1, Top(s, labels) + (s.Rows - 1) * RowHeight + 1);

        private static Rectangle CellRect(Sheet s, bool labels, int col1, int row1, int col2, int row2) =>
            new Rectangle(Side(s, labels) + (col1 - 1) * ColWidth, Top(s, labels) + (row1 - 1) * RowHeight, (col2 - col1 + 1) * ColWidth, (row2 - row1 + 1) * RowHeight);

        private Color PaletteColor(int index, Color otherwise)
        {
            if (index < 0 || index >= _book.Palette.Count)
            {
                return otherwise;
            }
            var rgb = _book.Palette[index];
            return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }

        private Image GetImage(int index)
        {
            if (index < 0 || index >= _book.Images.Count)
            {
                return null;
            }
            if (!_images.TryGetValue(index, out var image))
            {
                try { image = Image.FromStream(new MemoryStream(_book.Images[index])); } catch (ArgumentException) { }
                _images[index] = image;
            }
            return image;
        }

        /// <summary>画一个表页：网格、背景色、文字、图片、检查框、画线；labels 为 true 时画行列标题</summary>
        private void DrawSheet(Graphics g, Sheet s, bool labels, bool color)
        {
            var clip = Rectangle.Truncate(g.ClipBounds);
            var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
            for (int row = 1; row < s.Rows; row++)
            {
                for (int col = 1; col < s.Cols; col++)
                {
                    var m = MergeAt(s, col, row);
                    if (m != null && (m.Col1 != col || m.Row1 != row))
                    {
                        continue;
                    }
                    var rect = m == null ? CellRect(s, labels, col, row, col, row) : CellRect(s, labels, m.Col1, m.Row1, m.Col2, m.Row2);
                    if (!rect.IntersectsWith(clip))
                    {
                        continue;
                    }
                    s.Cells.TryGetValue(Sheet.Key(col, row), out var data);
                    if (color && data != null && data.BackColor >= 0)
                    {
                        using (var brush = new SolidBrush(PaletteColor(data.BackColor, Color.White))) g.FillRectangle(brush, rect);
                    }
                    g.DrawRectangle(Pens.Silver, rect);
                    if (data == null)
                    {
                        continue;
                    }
                    var image = GetImage(data.Image);
                    if (image != null)
                    {
                        var scale = Math.Min(1f, Math.Min((float)rect.Width / image.Width, (float)rect.Height / image.Height));
                        var w = image.Width * scale;
                        var h = image.Height * scale;
                        g.DrawImage(image, rect.X + (rect.Width - w) / 2, rect.Y + (rect.Height - h) / 2, w, h);
                    }
                    var textRect = Rectangle.Inflate(rect, -2, 0);
                    if (data.Type == 4)
                    {
                        var box = new Rectangle(rect.X + 3, rect.Y + (rect.Height - 12) / 2, 12, 12);
                        g.DrawRectangle(Pens.Black, box);
                        if (data.Number == 1)
                        {
                            g.DrawLines(Pens.Black, new[] { new Point(box.X + 2, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 10, box.Y + 3) });
                        }
                        textRect = new Rectangle(box.Right + 2, rect.Y, rect.Right - box.Right - 2, rect.Height);
                    }
                    using (var brush = new SolidBrush(color ? PaletteColor(data.TextColor, Color.Black) : Color.Black))
                    {
                        g.DrawString(CellText(data), Font, brush, textRect, format);
                    }
                }
            }
            foreach (var line in s.Lines)
            {
                g.DrawRectangle(Pens.Black, CellRect(s, labels, line.Col1, line.Row1, line.Col2, line.Row2));
            }
            foreach (var f in s.FloatImages)
            {
                var image = GetImage(f.Image);
                if (image != null)
                {
                    g.DrawImage(image, CellRect(s, labels, f.Col, f.Row, f.Col, f.Row).Location);
                }
            }
            if (!labels)
            {
                return;
            }
            var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            for (int col = 1; col < s.Cols && s.ShowTop; col++)
            {
                var rect = new Rectangle(Side(s, true) + (col - 1) * ColWidth, 0, ColWidth, RowHeight);
                g.FillRectangle(SystemBrushes.Control, rect);
                g.DrawRectangle(Pens.Gray, rect);
                g.DrawString(ColumnName(col), Font, Brushes.Black, rect, center);
            }
            for (int row = 1; row < s.Rows && s.ShowSide; row++)
            {
                var rect = new Rectangle(0, Top(s, true) + (row - 1) * RowHeight, SideWidth, RowHeight);
                g.FillRectangle(SystemBrushes.Control, rect);
                g.DrawRectangle(Pens.Gray, rect);
                g.DrawString(row.ToString(), Font, Brushes.Black, rect, center);
            }
        }

        private static string ColumnName(int col)
        {
            var name = "";
            for (; col > 0; col = (col - 1) / 26)
            {
                name = (char)('A' + (col - 1) % 26) + name;
            }
            return name;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var s = GetSheet(_book.CurSheet);
            if (s == null)
            {
                return;
            }
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            DrawSheet(e.Graphics, s, true, true);
            using (var pen = new Pen(Color.RoyalBlue, 2))
            {
                e.Graphics.DrawRectangle(pen, CellRect(s, true, _selCol1, _selRow1, _selCol2, _selRow2));
            }
        }
        #endregion

        #region 鼠标、键盘、编辑
        private bool HitTest(Point point, out int col, out int row)
        {
            var s = GetSheet(_book.CurSheet);
            col = row = 0;
            if (s == null)
            {
                return false;
            }
            int x = point.X - AutoScrollPosition.X - Side(s, true), y = point.Y - AutoScrollPosition.Y - Top(s, true);
            col = x < 0 ? 0 : x / ColWidth + 1;
            row = y < 0 ? 0 : y / RowHeight + 1;
            var m = MergeAt(s, col, row);
            if (m != null)
            {
                col = m.Col1;
                row = m.Row1;
            }
            return col >= 1 && row >= 1 && col < s.Cols && row < s.Rows;
        }

        // 用户移动当前单元格：先 AllowMove，再选择
        private void UserMoveTo(int col, int row)
        {
            var s = GetSheet(_book.CurSheet);
            if (s == null || col < 1 || row < 1 || col >= s.Cols || row >= s.Rows)
            {
                return;
            }
            AllowMove?.Invoke(this, new _DCell2000Events_AllowMoveEvent(_book.CurCol, _book.CurRow, col, row));
            var m = MergeAt(s, col, row);
            SelectRange(col, row, m?.Col2 ?? col, m?.Row2 ?? row);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left || !HitTest(e.Location, out var col, out var row))
            {
                return;
            }
            UserMoveTo(col, row);
            MouseLClick?.Invoke(this, new _DCell2000Events_MouseLClickEvent(col, row));
            var data = GetData(col, row, _book.CurSheet);
            if (data != null && data.Type == 4)
            {
                var allow = new _DCell2000Events_AllowEditCellEvent(col, row, 1);
                AllowEditCell?.Invoke(this, allow);
                if (allow.approve != 0)
                {
                    data.Number = data.Number == 1 ? 0 : 1;
                    Changed();
                    CheckCellChanged?.Invoke(this, new _DCell2000Events_CheckCellChangedEvent(col, row));
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && !_editing && HitTest(e.Location, out var col, out var row))
            {
                _selCol1 = Math.Min(_book.CurCol, col);
                _selRow1 = Math.Min(_book.CurRow, row);
                _selCol2 = Math.Max(_book.CurCol, col);
                _selRow2 = Math.Max(_book.CurRow, row);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && !_editing && (_selCol1 != _selCol2 || _selRow1 != _selRow2))
            {
                SelChanged?.Invoke(this, new _DCell2000Events_SelChangedEvent(_selCol1, _selRow1, _selCol2, _selRow2));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && HitTest(e.Location, out var col, out var row))
            {
                MouseDClick?.Invoke(this, new _DCell2000Events_MouseDClickEvent(col, row));
                if (GetCellType(col, row, _book.CurSheet) != 4)
                {
                    StartEdit(col, row);
                }
            }
        }

        protected override bool IsInputKey(Keys keyData) =>
            keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int col = _book.CurCol, row = _book.CurRow;
            switch (e.KeyCode)
            {
                case Keys.Left: UserMoveTo(MergeStart(col - 1, row, true), row); break;
                case Keys.Up: UserMoveTo(col, MergeStart(col, row - 1, false)); break;
                case Keys.Right: UserMoveTo(_selCol2 + 1, row); break;
                case Keys.Down: UserMoveTo(col, _selRow2 + 1); break;
                case Keys.Enter:
                case Keys.F2: StartEdit(col, row); break;
                case Keys.Delete: DeleteSelection(); break;
            }
        }

        private int MergeStart(int col, int row, bool left)
        {
            var m = MergeAt(GetSheet(_book.CurSheet), col, row);
            return m == null ? (left ? col : row) : (left ? m.Col1 : m.Row1);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar))
            {
                StartEdit(_book.CurCol, _book.CurRow);
                if (_editing)
                {
                    _editor.Text = e.KeyChar.ToString();
                    _editor.SelectionStart = 1;
                }
            }
        }

        // 删除选中单元格的内容：每个单元格先 AllowDelCell，锁定（输入类型为 1）的单元格不删
        private void DeleteSelection()
        {
            for (int row = _selRow1; row <= _selRow2; row++)
            {
                for (int col = _selCol1; col <= _selCol2; col++)
                {
                    var allow = new _DCell2000Events_AllowDelCellEvent(col, row, 1);
                    AllowDelCell?.Invoke(this, allow);
                    if (allow.approve != 0 && GetCellType(col, row, _book.CurSheet) != 4 && GetCellInput(col, row, _book.CurSheet) != 1)
                    {
                        SetCellString(col, row, _book.CurSheet, "");
                    }
                }
            }
        }

        /// <summary>打开单元格编辑框（输入类型为 1 即锁定、或 AllowEditCell 的 approve 为 0 时不打开）</summary>
        public void StartEdit(int col, int row)
        {
            SaveEdit();
            var s = GetSheet(_book.CurSheet);
            if (s == null || col < 1 || row < 1 || col >= s.Cols || row >= s.Rows || GetCellInput(col, row, _book.CurSheet) == 1)
            {
                return;
            }
            var allow = new _DCell2000Events_AllowEditCellEvent(col, row, 1);
            AllowEditCell?.Invoke(this, allow);
            if (allow.approve == 0)
            {
                return;
            }
            if (_editor == null)
            {
                _editor = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
                _editor.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter) { SaveEdit(); Focus(); }
                    else if (e.KeyCode == Keys.Escape) { CancelEdit(); Focus(); }
                };
                _editor.Leave += (sender, e) => SaveEdit();
                Controls.Add(_editor);
            }
            _editCol = col;
            _editRow = row;
            _editSheet = _book.CurSheet;
            var m = MergeAt(s, col, row);
            var rect = CellRect(s, true, col, row, m?.Col2 ?? col, m?.Row2 ?? row);
            rect.Offset(AutoScrollPosition);
            _editor.Bounds = rect;
            _editor.Text = GetCellString(col, row, _editSheet);
            _editing = true;
            _editor.Visible = true;
            _editor.Focus();
            _editor.SelectAll();
        }

        /// <summary>提交编辑框中的文字：先 EditFinish（处理者可改写 text），再写入单元格</summary>
        public void SaveEdit()
        {
            if (!_editing || _finishing)
            {
                return;
            }
            var e = new _DCell2000Events_EditFinishEvent(_editor.Text);
            _finishing = true;
            try
            {
                EditFinish?.Invoke(this, e);
            }
            finally
            {
                _finishing = false;
            }
            _editing = false;
            _editor.Visible = false;
            SetCellString(_editCol, _editRow, _editSheet, e.text);
        }

        private void CancelEdit()
        {
            _editing = false;
            if (_editor != null)
            {
                _editor.Visible = false;
            }
        }
        #endregion

        #region 打印与对话框
        /// <summary>打印参数位：8 双面，4 r，2 h，1 f</summary>
        public int GetPrintPara() => _book.PrintMask;

        public void PrintPara(int f, int singleColor, int r, int db)
        {
            _book.PrintMask = (f != 0 ? 1 : 0) | (_book.PrintMask & 2) | (r != 0 ? 4 : 0) | (db != 0 ? 8 : 0);
            _book.SingleColor = singleColor;
        }

        public void PrintSetPrintCopies(short copies) => _book.PrintCopies = copies;

        public void SetPrinter(string printerName) => _printer = printerName;

        /// <summary>打印一个表页（每个表页缩放到一页纸）</summary>
        public void PrintSheet(int showDialog, int sheet)
        {
            if (GetSheet(sheet) == null)
            {
                return;
            }
            SaveEdit();
            using (var doc = MakeDocument(sheet, sheet, _book.SingleColor == 0))
            using (var dialog = new PrintDialog { Document = doc })
            {
                if (showDialog == 0 || dialog.ShowDialog(this) == DialogResult.OK)
                {
                    doc.Print();
                }
            }
        }

        /// <summary>全部表页的打印预览</summary>
        public void PrintPreview(int singleColor)
        {
            SaveEdit();
            using (var doc = MakeDocument(0, _book.Sheets.Count - 1, singleColor == 0))
            using (var dialog = new PrintPreviewDialog { Document = doc })
            {
                dialog.ShowDialog(this);
            }
        }

        public void PrintPageSetup()
        {
            using (var dialog = new PageSetupDialog { PageSettings = _pageSettings ?? new PageSettings() })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _pageSettings = dialog.PageSettings;
                }
            }
        }

        private PrintDocument MakeDocument(int from, int to, bool color)
        {
            var doc = new PrintDocument();
            if (!string.IsNullOrEmpty(_printer))
            {
                doc.PrinterSettings.PrinterName = _printer;
            }
            doc.PrinterSettings.Copies = (short)_book.PrintCopies;
            if (_pageSettings != null)
            {
                doc.DefaultPageSettings = _pageSettings;
            }
            var sheet = from;
            doc.BeginPrint += (sender, e) => sheet = from;
            doc.PrintPage += (sender, e) =>
            {
                DrawPage(e.Graphics, e.MarginBounds, _book.Sheets[sheet], color);
                e.HasMorePages = ++sheet <= to;
            };
            return doc;
        }

        // 表页缩放到 bounds 中（只缩小）
        private void DrawPage(Graphics g, Rectangle bounds, Sheet s, bool color)
        {
            var size = SheetSize(s, false);
            var scale = Math.Min(1f, Math.Min((float)bounds.Width / size.Width, (float)bounds.Height / size.Height));
            g.TranslateTransform(bounds.X, bounds.Y);
            g.ScaleTransform(scale, scale);
            DrawSheet(g, s, false, color);
        }

        /// <summary>单元格格式对话框：设置选中单元格的文字颜色</summary>
        public void CellPropertyDlg()
        {
            using (var dialog = new ColorDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    var index = FindColorIndex(dialog.Color.R | dialog.Color.G << 8 | dialog.Color.B << 16, 1);
                    for (int row = _selRow1; row <= _selRow2; row++)
                    {
                        for (int col = _selCol1; col <= _selCol2; col++)
                        {
                            SetCellTextColor(col, row, _book.CurSheet, index);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
