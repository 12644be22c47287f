// Stand-in for the spreadsheet ActiveX control AxCELL50Lib.AxCell: .xls import and export (NPOI) and PDF export (iTextSharp).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Pdf = iTextSharp.text;
using iTextSharp.text.pdf;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        /// <summary>导入 Excel 文件，替换全部表页（变量、图片、调色板保留）；Excel 的第 1 行/列对应第 1 行/列</summary>
        public void ImportExcelFile(string path)
        {
            IWorkbook excel;
            using (var stream = File.OpenRead(path))
            {
                excel = WorkbookFactory.Create(stream);
            }
            CancelEdit();
            _book.Sheets.Clear();
            for (int i = 0; i < excel.NumberOfSheets; i++)
            {
                var from = excel.GetSheetAt(i);
                var s = new Sheet { Label = from.SheetName, Rows = Math.Max(Workbook.DefaultRows, from.LastRowNum + 2), Cols = Workbook.DefaultCols };
                foreach (IRow row in from)
                {
                    s.Cols = Math.Max(s.Cols, row.LastCellNum + 1);
                    foreach (var cell in row.Cells)
                    {
                        var data = new CellData();
                        var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        if (type == CellType.Numeric && DateUtil.IsCellDateFormatted(cell))
                            data.Text = cell.DateCellValue?.ToString("yyyy-MM-dd");
                        else if (type == CellType.Numeric)
                            data.Number = cell.NumericCellValue;
                        else if (type == CellType.String)
                            data.Text = cell.StringCellValue;
                        else if (type == CellType.Boolean)
                            data.Text = cell.BooleanCellValue.ToString();
                        s.Cells[Sheet.Key(cell.ColumnIndex + 1, cell.RowIndex + 1)] = data;
                    }
                }
                for (int m = 0; m < from.NumMergedRegions; m++)
                {
                    var range = from.GetMergedRegion(m);
                    s.Merges.Add(new Range { Col1 = range.FirstColumn + 1, Row1 = range.FirstRow + 1, Col2 = range.LastColumn + 1, Row2 = range.LastRow + 1 });
                    s.Cols = Math.Max(s.Cols, range.LastColumn + 2);
                    s.Rows = Math.Max(s.Rows, range.LastRow + 2);
                }
                _book.Sheets.Add(s);
            }
            if (_book.Sheets.Count == 0)
            {
                _book.Sheets.Add(new Sheet { Label = "第1页" });
            }
            _book.CurSheet = 0;
            Changed();
        }

        /// <summary>全部表页导出为 .xls：文字、数值、合并单元格和单元格图片</summary>
        public void ExportExcelFile(string path)
        {
            SaveEdit();
            var excel = new HSSFWorkbook();
            foreach (var s in _book.Sheets)
            {
                var name = WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(s.Label) ? "Sheet" : s.Label);
                for (int n = 2; excel.GetSheet(name) != null; n++)
                {
                    name = WorkbookUtil.CreateSafeSheetName(s.Label + n);
                }
                var to = excel.CreateSheet(name);
                var drawing = to.CreateDrawingPatriarch();
                for (int col = 1; col < s.Cols; col++)
                {
                    to.SetColumnWidth(col - 1, 11 * 256);
                }
                foreach (var pair in s.Cells.OrderBy(p => p.Key))
                {
                    int col = (int)pair.Key - 1, row = (int)(pair.Key >> 32) - 1;
                    var data = pair.Value;
                    if (col < 0 || row < 0)
                    {
                        continue;
                    }
                    var cell = (to.GetRow(row) ?? to.CreateRow(row)).CreateCell(col);
                    if (data.Type != 4 && string.IsNullOrEmpty(data.Text) && data.Number.HasValue)
                        cell.SetCellValue(data.Number.Value);
                    else
                        cell.SetCellValue(CellText(data));
                    if (data.Image >= 0 && data.Image < _book.Images.Count)
                    {
                        var bytes = _book.Images[data.Image];
                        var picture = excel.AddPicture(bytes, bytes.Length > 3 && bytes[1] == 'P' && bytes[2] == 'N' ? PictureType.PNG : PictureType.JPEG);
                        var m = MergeAt(s, col + 1, row + 1);
                        drawing.CreatePicture(new HSSFClientAnchor(0, 0, 0, 0, col, row, m?.Col2 ?? col + 1, m?.Row2 ?? row + 1), picture);
                    }
                }
                foreach (var m in s.Merges.Where(m => m.Col1 >= 1 && m.Row1 >= 1))
                {
                    to.AddMergedRegion(new CellRangeAddress(m.Row1 - 1, m.Row2 - 1, m.Col1 - 1, m.Col2 - 1));
                }
            }
            if (excel.NumberOfSheets == 0)
            {
                excel.CreateSheet();
            }
            using (var stream = File.Create(path))
            {
                excel.Write(stream);
            }
        }

        /// <summary>全部表页导出为 PDF：每个表页画成一页图片（color 为 0 时单色）</summary>
        public void ExportPdfFile(string path, int color)
        {
            SaveEdit();
            using (var stream = File.Create(path))
            {
                var doc = new Pdf.Document(Pdf.PageSize.A4, 20, 20, 20, 20);
                PdfWriter.GetInstance(doc, stream);
                foreach (var s in _book.Sheets)
                {
                    var size = SheetSize(s, false);
                    doc.SetPageSize(size.Width > size.Height ? Pdf.PageSize.A4.Rotate() : Pdf.PageSize.A4);
                    if (doc.IsOpen()) doc.NewPage(); else doc.Open();
                    using (var bitmap = new Bitmap(size.Width * 2, size.Height * 2))
                    using (var png = new MemoryStream())
                    {
                        using (var g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            g.ScaleTransform(2, 2);
                            DrawSheet(g, s, false, color != 0);
                        }
                        bitmap.Save(png, ImageFormat.Png);
                        var image = Pdf.Image.GetInstance(png.ToArray());
                        image.ScaleToFit(doc.PageSize.Width - 40, doc.PageSize.Height - 40);
                        doc.Add(image);
                    }
                }
                if (!doc.IsOpen())
                {
                    doc.Open();
                    doc.Add(new Pdf.Paragraph(" "));
                }
                doc.Close();
            }
        }
    }
}
