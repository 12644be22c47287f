// Stand-in for the spreadsheet ActiveX control AxCELL50Lib.AxCell: the control and its raw members over the in-memory workbook.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AxCELL50Lib
{
    /// <summary>
    /// 表格控件。坐标一律 (col, row, sheet)：表页从 0 起，数据行列从 1 起，第 0 行/列是标题。
    /// 读写不存在的表页或区域外的单元格时返回空值、不做任何事。
    /// 变量类型：1 单元格变量，2 字符串变量，3 区域变量。颜色序号 -1 表示默认/无。
    /// </summary>
    public partial class AxCell : ScrollableControl, ISupportInitialize
    {
        private Workbook _book = Workbook.Blank();
        private int _selCol1 = 1, _selRow1 = 1, _selCol2 = 1, _selRow2 = 1;

        public event _DCell2000Events_AllowEditCellEventHandler AllowEditCell;
        public event _DCell2000Events_AllowDelCellEventHandler AllowDelCell;
        public event _DCell2000Events_MouseDClickEventHandler MouseDClick;
        public event _DCell2000Events_MouseLClickEventHandler MouseLClick;
        public event _DCell2000Events_SheetChangedEventHandler SheetChanged;
        public event _DCell2000Events_SelChangedEventHandler SelChanged;
        public event _DCell2000Events_CheckCellChangedEventHandler CheckCellChanged;
        public event _DCell2000Events_EditFinishEventHandler EditFinish;
        public event _DCell2000Events_AllowMoveEventHandler AllowMove;

        /// <summary>设计器写入的 ActiveX 状态，只保存不使用</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// 锁定格式：为 true 时不能改单元格的下拉项（InsertItem 由调用者先解锁）
        /// </summary>
        public bool FormatLock { get; set; }

        /// <summary>
        /// Only stored in this stub. In AxHost, setting OcxState loads that saved state into the
        /// hosted ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub. In AxHost, EndInit finishes setting up
        /// the hosted ActiveX control.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        #region 内部取值
        private Sheet GetSheet(int sheet) => sheet >= 0 && sheet < _book.Sheets.Count ? _book.Sheets[sheet] : null;

        private CellData GetData(int col, int row, int sheet)
        {
            CellData data = null;
            GetSheet(sheet)?.Cells.TryGetValue(Sheet.Key(col, row), out data);
            return data;
        }

        // 写入用：区域外返回 null，调用者用 ?. 忽略写入
        private CellData PutData(int col, int row, int sheet)
        {
            var s = GetSheet(sheet);
            if (s == null || col < 0 || row < 0 || col >= s.Cols || row >= s.Rows)
            {
                return null;
            }
            var key = Sheet.Key(col, row);
            if (!s.Cells.TryGetValue(key, out var data))
            {
                s.Cells[key] = data = new CellData();
            }
            Changed();
            return data;
        }

        private static Range MergeAt(Sheet s, int col, int row) => s?.Merges.FirstOrDefault(m => m.Contains(col, row));
        #endregion

        #region 文件与内容
        /// <summary>用内容字节替换整个工作簿（null 或空为空白工作簿）</summary>
        public void ReadFromBuffer(byte[] buffer)
        {
            Load(buffer == null || buffer.Length == 0 ? Workbook.Blank() : Workbook.FromBytes(buffer));
        }

        /// <summary>整个工作簿的内容字节（ReadFromBuffer 的逆操作）</summary>
        public byte[] SaveToBuffer()
        {
            SaveEdit();
            return _book.ToBytes();
        }

        /// <summary>空白工作簿（一个表页）</summary>
        public void ResetContent() => Load(Workbook.Blank());

        private void Load(Workbook book)
        {
            CancelEdit();
            _book = book;
            _images.Clear();
            _book.CurSheet = Math.Max(0, Math.Min(_book.CurSheet, _book.Sheets.Count - 1));
            _selCol1 = _selCol2 = _book.CurCol;
            _selRow1 = _selRow2 = _book.CurRow;
            Changed();
        }

        /// <summary>保存为文件；只有类型 0（本控件格式）</summary>
        public int SaveFile(string path, int fileType)
        {
            File.WriteAllBytes(path, SaveToBuffer());
            return 1;
        }

        /// <summary>把文件中从 srcSheet 起的 count 个表页插入到 insertAt（不带变量）</summary>
        public int InsertSheetFromFile(string path, int srcSheet, int count, int insertAt)
        {
            var from = Workbook.FromBytes(File.ReadAllBytes(path));
            var sheets = from.Sheets.Skip(srcSheet).Take(count).Select(s => s.Clone(s.Label)).ToList();
            foreach (var data in sheets.SelectMany(s => s.Cells.Values))
            {
                // 图片和颜色序号换成本工作簿的序号
                data.Image = data.Image >= 0 && data.Image < from.Images.Count ? AddImageBuffer(from.Images[data.Image]) : -1;
                data.TextColor = data.TextColor >= 0 && data.TextColor < from.Palette.Count ? FindColorIndex(from.Palette[data.TextColor], 1) : -1;
                data.BackColor = data.BackColor >= 0 && data.BackColor < from.Palette.Count ? FindColorIndex(from.Palette[data.BackColor], 1) : -1;
            }
            foreach (var f in sheets.SelectMany(s => s.FloatImages))
            {
                f.Image = f.Image >= 0 && f.Image < from.Images.Count ? AddImageBuffer(from.Images[f.Image]) : -1;
            }
            insertAt = Math.Max(0, Math.Min(insertAt, _book.Sheets.Count));
            ShiftSheetVars(insertAt, sheets.Count);
            _book.Sheets.InsertRange(insertAt, sheets);
            Changed();
            return sheets.Count;
        }
        #endregion

        #region 表页
        public int GetTotalSheets() => _book.Sheets.Count;

        public int GetCurSheet() => _book.CurSheet;

        public void SetCurSheet(int sheet)
        {
            if (GetSheet(sheet) == null)
            {
                return;
            }
            SaveEdit();
            var old = _book.CurSheet;
            _book.CurSheet = sheet;
            Changed();
            if (old != sheet)
            {
                SheetChanged?.Invoke(this, new _DCell2000Events_SheetChangedEvent(old, sheet));
            }
        }

        public string GetSheetLabel(int sheet) => GetSheet(sheet)?.Label ?? "";

        public void SetSheetLabel(int sheet, string label)
        {
            var s = GetSheet(sheet);
            if (s != null)
            {
                s.Label = label;
                Changed();
            }
        }

        /// <summary>在 index 处插入 count 个空表页；后面表页上的单元格/区域变量随表页后移</summary>
        public void InsertSheet(int index, int count)
        {
            index = Math.Max(0, Math.Min(index, _book.Sheets.Count));
            ShiftSheetVars(index, count);
            for (int i = 0; i < count; i++)
            {
                _book.Sheets.Insert(index + i, new Sheet { Label = "第" + (_book.Sheets.Count + 1) + "页" });
            }
            Changed();
        }

        /// <summary>删除从 index 起的 count 个表页；其上的单元格/区域变量一并删除，后面的随表页前移。字符串变量不动。</summary>
        public void DeleteSheet(int index, int count)
        {
            if (GetSheet(index) == null || count <= 0)
            {
                return;
            }
            count = Math.Min(count, _book.Sheets.Count - index);
            CancelEdit();
            _book.Sheets.RemoveRange(index, count);
            _book.Vars.RemoveAll(v => v.Type != CellVar.StringType && v.Sheet >= index && v.Sheet < index + count);
            ShiftSheetVars(index + count, -count);
            if (_book.CurSheet >= _book.Sheets.Count)
            {
                _book.CurSheet = Math.Max(0, _book.Sheets.Count - 1);
            }
            Changed();
        }

        private void ShiftSheetVars(int fromSheet, int by)
        {
            foreach (var v in _book.Vars.Where(v => v.Type != CellVar.StringType && v.Sheet >= fromSheet))
            {
                v.Sheet += by;
            }
        }

        /// <summary>把 srcSheet 的内容、格式和合并复制到已有的 destSheet（目标在前）</summary>
        public void CopySheet(int destSheet, int srcSheet)
        {
            var dest = GetSheet(destSheet);
            var src = GetSheet(srcSheet);
            if (dest != null && src != null && dest != src)
            {
                _book.Sheets[destSheet] = src.Clone(dest.Label);
                Changed();
            }
        }

        /// <summary>列数，含第 0 列标题</summary>
        public int GetCols(int sheet) => GetSheet(sheet)?.Cols ?? 0;

        /// <summary>行数，含第 0 行标题</summary>
        public int GetRows(int sheet) => GetSheet(sheet)?.Rows ?? 0;

        public void ShowTopLabel(int show, int sheet)
        {
            var s = GetSheet(sheet);
            if (s != null)
            {
                s.ShowTop = show != 0;
                Changed();
            }
        }

        public void ShowSideLabel(int show, int sheet)
        {
            var s = GetSheet(sheet);
            if (s != null)
            {
                s.ShowSide = show != 0;
                Changed();
            }
        }
        #endregion

        #region 单元格值
        /// <summary>单元格内容；数值按常规格式成文字；从不返回 null</summary>
        public string GetCellString(int col, int row, int sheet) => CellText(GetData(col, row, sheet));

        private static string CellText(CellData data)
        {
            if (data != null && data.Type != 4 && string.IsNullOrEmpty(data.Text) && data.Number.HasValue)
            {
                return data.Number.Value.ToString(CultureInfo.InvariantCulture);
            }
            return data?.Text ?? "";
        }

        /// <summary>显示的文字：正在编辑的单元格显示编辑框中的文字（尚未提交）</summary>
        public string GetCellString2(int col, int row, int sheet)
        {
            if (_editor != null && _editor.Visible && col == _editCol && row == _editRow && sheet == _editSheet)
            {
                return _editor.Text;
            }
            return GetCellString(col, row, sheet);
        }

        public void SetCellString(int col, int row, int sheet, string text)
        {
            var data = PutData(col, row, sheet);
            if (data != null)
            {
                data.Text = text;
                if (data.Type != 4)
                {
                    data.Number = null;
                }
            }
        }

        /// <summary>数值；文字能转成数值时取其数值，否则 0；检查框勾选为 1</summary>
        public double GetCellDouble(int col, int row, int sheet)
        {
            var data = GetData(col, row, sheet);
            if (data?.Number != null)
            {
                return data.Number.Value;
            }
            return data != null && data.Type != 4 && double.TryParse(data.Text, out var value) ? value : 0;
        }

        public void SetCellDouble(int col, int row, int sheet, double value)
        {
            var data = PutData(col, row, sheet);
            if (data != null)
            {
                if (data.Type != 4)
                {
                    data.Text = null;
                }
                data.Number = value;
            }
        }

        /// <summary>单元格类型：4 检查框，0 普通</summary>
        public int GetCellType(int col, int row, int sheet) => GetData(col, row, sheet)?.Type ?? 0;

        /// <summary>设为检查框（未勾选），caption 为显示文字</summary>
        public void SetCheckCell(int col, int row, int sheet, string caption, int style)
        {
            var data = PutData(col, row, sheet);
            if (data != null)
            {
                data.Type = 4;
                data.CheckStyle = style;
                data.Text = caption;
                data.Number = 0;
            }
        }

        public void SetNormalCell(int col, int row, int sheet)
        {
            var data = PutData(col, row, sheet);
            if (data != null && data.Type == 4)
            {
                data.Type = 0;
                data.CheckStyle = 0;
                data.Number = null;
            }
        }
        #endregion

        #region 格式、颜色、注释
        /// <summary>在调色板中找颜色 (0x00BBGGRR)，找不到时 add 为 1 则加入；返回序号，找不到为 -1</summary>
        public int FindColorIndex(int rgb, int add)
        {
            var index = _book.Palette.IndexOf(rgb);
            if (index < 0 && add == 1)
            {
                _book.Palette.Add(rgb);
                index = _book.Palette.Count - 1;
            }
            return index;
        }

        public void SetCellTextColor(int col, int row, int sheet, int colorIndex) { var d = PutData(col, row, sheet); if (d != null) d.TextColor = colorIndex; }

        public void SetCellBackColor(int col, int row, int sheet, int colorIndex) { var d = PutData(col, row, sheet); if (d != null) d.BackColor = colorIndex; }

        public int GetCellDateStyle(int col, int row, int sheet) => GetData(col, row, sheet)?.DateStyle ?? 0;

        public void SetCellDateStyle(int col, int row, int sheet, int style) { var d = PutData(col, row, sheet); if (d != null) d.DateStyle = style; }

        public int GetCellNumType(int col, int row, int sheet) => GetData(col, row, sheet)?.NumType ?? 0;

        public void SetCellNumType(int col, int row, int sheet, int type) { var d = PutData(col, row, sheet); if (d != null) d.NumType = type; }

        public int GetCellInput(int col, int row, int sheet) => GetData(col, row, sheet)?.Input ?? 0;

        public void SetCellInput(int col, int row, int sheet, int type) { var d = PutData(col, row, sheet); if (d != null) d.Input = type; }

        public void SetCellFontAutoZoom(int col, int row, int sheet, int mode) { var d = PutData(col, row, sheet); if (d != null) d.AutoZoom = mode; }

        public string GetCellTip(int col, int row, int sheet) => GetData(col, row, sheet)?.Tip ?? "";

        public void SetCellTip(int col, int row, int sheet, string tip) { var d = PutData(col, row, sheet); if (d != null) d.Tip = tip; }

        public void SetCellNote(int col, int row, int sheet, string note) { var d = PutData(col, row, sheet); if (d != null) d.Note = note; }

        /// <summary>在当前表页的区域上画线（lineType 和 style 原样保存，color -1 为默认）</summary>
        public void DrawGridLine(int col1, int row1, int col2, int row2, int lineType, int style, int color)
        {
            GetSheet(_book.CurSheet)?.Lines.Add(new Range { Col1 = col1, Row1 = row1, Col2 = col2, Row2 = row2, Kind = lineType, Style = style, Color = color });
            Changed();
        }
        #endregion

        #region 图片
        /// <summary>设置单元格图片；imageIndex 为 -1 时去掉图片</summary>
        public void SetCellImage(int col, int row, int sheet, int imageIndex, int style, int hAlign, int vAlign)
        {
            var data = PutData(col, row, sheet);
            if (data != null)
            {
                data.Image = imageIndex;
                data.ImageStyle = style;
                data.ImageHAlign = hAlign;
                data.ImageVAlign = vAlign;
            }
        }

        /// <summary>单元格图片序号；无图片为 -1</summary>
        public int GetCellImageIndex(int col, int row, int sheet) => GetData(col, row, sheet)?.Image ?? -1;

        /// <summary>把图片文件加入工作簿图片列表，返回序号</summary>
        public int AddImage(string filePath) => AddImageBuffer(File.ReadAllBytes(filePath));

        /// <summary>把图片字节加入图片列表（相同的图片只存一份），返回序号</summary>
        public int AddImageBuffer(byte[] image)
        {
            var index = _book.Images.FindIndex(i => i.SequenceEqual(image));
            if (index < 0)
            {
                _book.Images.Add(image);
                index = _book.Images.Count - 1;
            }
            return index;
        }

        public void SetCellFloatImage(int col, int row, int sheet, string name, int imageIndex)
        {
            GetSheet(sheet)?.FloatImages.Add(new FloatImage { Name = name, Col = col, Row = row, Image = imageIndex });
            Changed();
        }
        #endregion

        #region 合并单元格（当前表页）
        public void MergeCells(int col1, int row1, int col2, int row2)
        {
            var s = GetSheet(_book.CurSheet);
            if (s == null)
            {
                return;
            }
            var range = new Range { Col1 = Math.Min(col1, col2), Row1 = Math.Min(row1, row2), Col2 = Math.Max(col1, col2), Row2 = Math.Max(row1, row2) };
            s.Merges.RemoveAll(m => m.Overlaps(range));
            if (range.Col1 != range.Col2 || range.Row1 != range.Row2)
            {
                s.Merges.Add(range);
            }
            Changed();
        }

        public void UnmergeCells(int col1, int row1, int col2, int row2)
        {
            var range = new Range { Col1 = Math.Min(col1, col2), Row1 = Math.Min(row1, row2), Col2 = Math.Max(col1, col2), Row2 = Math.Max(row1, row2) };
            GetSheet(_book.CurSheet)?.Merges.RemoveAll(m => m.Overlaps(range));
            Changed();
        }

        /// <summary>当前表页上包含 (col, row) 的合并区域；未合并时为该单元格本身</summary>
        public void GetMergeRange(int col, int row, ref int col1, ref int row1, ref int col2, ref int row2)
        {
            GetMergeRange(col, row, _book.CurSheet, ref col1, ref row1, ref col2, ref row2);
        }

        /// <summary>指定表页上包含 (col, row) 的合并区域；未合并时为该单元格本身</summary>
        public void GetMergeRange(int col, int row, int sheet, ref int col1, ref int row1, ref int col2, ref int row2)
        {
            var m = MergeAt(GetSheet(sheet), col, row);
            col1 = m?.Col1 ?? col;
            row1 = m?.Row1 ?? row;
            col2 = m?.Col2 ?? col;
            row2 = m?.Row2 ?? row;
        }
        #endregion

        #region 选择与定位
        public int GetCurrentCol() => _book.CurCol;

        public int GetCurrentRow() => _book.CurRow;

        public void MoveToCell(int col, int row) => SelectRange(col, row, col, row);

        /// <summary>选择当前表页上的区域，当前单元格移到左上角</summary>
        public void SelectRange(int col1, int row1, int col2, int row2)
        {
            SaveEdit();
            _book.CurCol = col1;
            _book.CurRow = row1;
            _selCol1 = Math.Min(col1, col2);
            _selRow1 = Math.Min(row1, row2);
            _selCol2 = Math.Max(col1, col2);
            _selRow2 = Math.Max(row1, row2);
            Changed();
            SelChanged?.Invoke(this, new _DCell2000Events_SelChangedEvent(_selCol1, _selRow1, _selCol2, _selRow2));
        }

        public void GetSelectRange(ref int col1, ref int row1, ref int col2, ref int row2)
        {
            col1 = _selCol1;
            row1 = _selRow1;
            col2 = _selCol2;
            row2 = _selRow2;
        }

        /// <summary>在全部表页中查找包含 text 的单元格，找到则选中它并返回 1，否则返回 0</summary>
        public int Find(string text, int p1, int p2, int p3, int p4)
        {
            for (int sheet = 0; sheet < _book.Sheets.Count && !string.IsNullOrEmpty(text); sheet++)
            {
                foreach (var key in _book.Sheets[sheet].Cells.Keys.OrderBy(k => k).ToList())
                {
                    if (GetCellString((int)key, (int)(key >> 32), sheet).Contains(text))
                    {
                        SetCurSheet(sheet);
                        MoveToCell((int)key, (int)(key >> 32));
                        return 1;
                    }
                }
            }
            return 0;
        }
        #endregion

        #region 变量
        /// <summary>定义（或覆盖）字符串变量</summary>
        public void DefineStringVar(string name, string value) => DefineVar(new CellVar { Name = name, Type = CellVar.StringType, Value = value });

        /// <summary>定义（或覆盖）单元格变量</summary>
        public void DefineCellVar(string name, int col, int row, int sheet) =>
            DefineVar(new CellVar { Name = name, Type = CellVar.CellType, Col1 = col, Row1 = row, Col2 = col, Row2 = row, Sheet = sheet });

        /// <summary>定义（或覆盖）区域变量</summary>
        public void DefineAreaVar(string name, int col1, int row1, int col2, int row2, int sheet) =>
            DefineVar(new CellVar { Name = name, Type = CellVar.AreaType, Col1 = col1, Row1 = row1, Col2 = col2, Row2 = row2, Sheet = sheet });

        // 同名变量原位替换，保持变量顺序
        private void DefineVar(CellVar v)
        {
            if (string.IsNullOrEmpty(v.Name))
            {
                return;
            }
            var index = GetIndex(v.Name);
            if (index >= 0)
            {
                _book.Vars[index] = v;
            }
            else
            {
                _book.Vars.Add(v);
            }
        }

        private CellVar GetVar(string name, int type)
        {
            var index = GetIndex(name);
            return index >= 0 && _book.Vars[index].Type == type ? _book.Vars[index] : null;
        }

        public bool GetStringVar(string name, ref string value)
        {
            var v = GetVar(name, CellVar.StringType);
            if (v != null)
            {
                value = v.Value;
            }
            return v != null;
        }

        public bool GetCellVar(string name, ref int col, ref int row, ref int sheet)
        {
            var v = GetVar(name, CellVar.CellType);
            if (v != null)
            {
                col = v.Col1;
                row = v.Row1;
                sheet = v.Sheet;
            }
            return v != null;
        }

        public bool GetAreaVar(string name, ref int col1, ref int row1, ref int col2, ref int row2, ref int sheet)
        {
            var v = GetVar(name, CellVar.AreaType);
            if (v != null)
            {
                col1 = v.Col1;
                row1 = v.Row1;
                col2 = v.Col2;
                row2 = v.Row2;
                sheet = v.Sheet;
            }
            return v != null;
        }

        public int GetVarCount() => _book.Vars.Count;

        /// <summary>按序号取变量名和类型（1 单元格，2 字符串，3 区域）</summary>
        public bool EnumVar(int index, ref string name, ref int type)
        {
            if (index < 0 || index >= _book.Vars.Count)
            {
                return false;
            }
            name = _book.Vars[index].Name;
            type = _book.Vars[index].Type;
            return true;
        }

        /// <summary>变量序号；没有时（含 null 和 ""）为 -1</summary>
        public int GetIndex(string name) => string.IsNullOrEmpty(name) ? -1 : _book.Vars.FindIndex(v => v.Name == name);

        /// <summary>按序号删除变量，序号无效时不做任何事</summary>
        public void DeleteVar(int index)
        {
            if (index >= 0 && index < _book.Vars.Count)
            {
                _book.Vars.RemoveAt(index);
            }
        }

        /// <summary>绑定到该单元格的单元格变量名，没有时为 ""</summary>
        public string FindCellVar(int col, int row, int sheet) =>
            _book.Vars.FirstOrDefault(v => v.Type == CellVar.CellType && v.Col1 == col && v.Row1 == row && v.Sheet == sheet)?.Name ?? "";
        #endregion
    }
}
