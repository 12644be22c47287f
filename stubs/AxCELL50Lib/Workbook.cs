// Stand-in for the spreadsheet ActiveX control AxCELL50Lib.AxCell: the in-memory workbook and its byte format.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace AxCELL50Lib
{
    /// <summary>一个单元格：值、类型和格式（默认值不写入内容字节）</summary>
    internal class CellData
    {
        public string Text;
        public double? Number;
        public int Type;            // 0 普通, 4 检查框（勾选状态在 Number：1 勾选）
        public int CheckStyle;
        public int Input;
        public int NumType;
        public int DateStyle;
        public int TextColor = -1;  // 调色板序号, -1 默认
        public int BackColor = -1;
        public int Image = -1;      // 图片列表序号, -1 无图片
        public int ImageStyle;
        public int ImageHAlign;
        public int ImageVAlign;
        public string Tip;
        public string Note;
        public int AutoZoom;

        public CellData Clone() => (CellData)MemberwiseClone();
    }

    /// <summary>浮动图片</summary>
    internal class FloatImage
    {
        public string Name;
        public int Col, Row, Image;
    }

    /// <summary>区域 (Col1, Row1)-(Col2, Row2)，含边界；也用于合并单元格和画线</summary>
    internal class Range
    {
        public int Col1, Row1, Col2, Row2, Kind, Style, Color;
        public bool Contains(int col, int row) => col >= Col1 && col <= Col2 && row >= Row1 && row <= Row2;
        public bool Overlaps(Range o) => o.Col1 <= Col2 && o.Col2 >= Col1 && o.Row1 <= Row2 && o.Row2 >= Row1;
        public Range Clone() => (Range)MemberwiseClone();
    }

    internal class Sheet
    {
        public string Label;
        public int Cols = Workbook.DefaultCols, Rows = Workbook.DefaultRows;
        public bool ShowTop = true, ShowSide = true;
        public Dictionary<long, CellData> Cells = new Dictionary<long, CellData>();
        public List<Range> Merges = new List<Range>();
        public List<Range> Lines = new List<Range>();
        public List<FloatImage> FloatImages = new List<FloatImage>();

        public static long Key(int col, int row) => ((long)row << 32) | (uint)col;

        public Sheet Clone(string label)
        {
            return new Sheet
            {
                Label = label, Cols = Cols, Rows = Rows, ShowTop = ShowTop, ShowSide = ShowSide,
                Cells = Cells.ToDictionary(p => p.Key, p => p.Value.Clone()),
                Merges = Merges.Select(m => m.Clone()).ToList(),
                Lines = Lines.Select(m => m.Clone()).ToList(),
                FloatImages = FloatImages.Select(m => new FloatImage { Name = m.Name, Col = m.Col, Row = m.Row, Image = m.Image }).ToList(),
            };
        }
    }

    /// <summary>变量：单元格变量 (1)、字符串变量 (2)、区域变量 (3)</summary>
    internal class CellVar
    {
        public const int CellType = 1, StringType = 2, AreaType = 3;
        public string Name;
        public int Type, Sheet, Col1, Row1, Col2, Row2;
        public string Value;
    }

    internal class Workbook
    {
        public const int DefaultCols = 11, DefaultRows = 21;
        private static readonly byte[] Magic = Encoding.ASCII.GetBytes("AXCELL1");

        public List<Sheet> Sheets = new List<Sheet>();
        public List<CellVar> Vars = new List<CellVar>();
        public List<byte[]> Images = new List<byte[]>();
        public List<int> Palette = new List<int> { 0x000000, 0xFFFFFF };
        public int PrintMask, PrintCopies = 1, SingleColor;
        public int CurSheet, CurCol = 1, CurRow = 1;

        public static Workbook Blank()
        {
            var book = new Workbook();
            book.Sheets.Add(new Sheet { Label = "第1页" });
            return book;
        }

        public byte[] ToBytes()
        {
            var stream = new MemoryStream();
            stream.Write(Magic, 0, Magic.Length);
            using (var w = new BinaryWriter(new DeflateStream(stream, CompressionLevel.Optimal, true), Encoding.UTF8))
            {
                w.Write(PrintMask); w.Write(PrintCopies); w.Write(SingleColor);
                w.Write(CurSheet); w.Write(CurCol); w.Write(CurRow);
                w.Write(Palette.Count);
                Palette.ForEach(w.Write);
                w.Write(Images.Count);
                Images.ForEach(i => { w.Write(i.Length); w.Write(i); });
                w.Write(Vars.Count);
                foreach (var v in Vars)
                {
                    w.Write(v.Name); w.Write(v.Type); w.Write(v.Sheet);
                    w.Write(v.Col1); w.Write(v.Row1); w.Write(v.Col2); w.Write(v.Row2); w.Write(v.Value ?? "");
                }
                w.Write(Sheets.Count);
                foreach (var s in Sheets)
                {
                    w.Write(s.Label ?? ""); w.Write(s.Cols); w.Write(s.Rows); w.Write(s.ShowTop); w.Write(s.ShowSide);
                    WriteRanges(w, s.Merges);
                    WriteRanges(w, s.Lines);
                    w.Write(s.FloatImages.Count);
                    s.FloatImages.ForEach(f => { w.Write(f.Name ?? ""); w.Write(f.Col); w.Write(f.Row); w.Write(f.Image); });
                    foreach (var pair in s.Cells.OrderBy(p => p.Key))
                    {
                        WriteCell(w, pair.Key, pair.Value);
                    }
                    w.Write(-1L);
                }
            }
            return stream.ToArray();
        }

        public static Workbook FromBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length < Magic.Length || !bytes.Take(Magic.Length).SequenceEqual(Magic))
            {
                throw new InvalidDataException("不是本表格控件保存的内容（无法读取其他格式的表格）");
            }
            var book = new Workbook { Palette = new List<int>() };
            using (var r = new BinaryReader(new DeflateStream(new MemoryStream(bytes, Magic.Length, bytes.Length - Magic.Length), CompressionMode.Decompress), Encoding.UTF8))
            {
                book.PrintMask = r.ReadInt32(); book.PrintCopies = r.ReadInt32(); book.SingleColor = r.ReadInt32();
                book.CurSheet = r.ReadInt32(); book.CurCol = r.ReadInt32(); book.CurRow = r.ReadInt32();
                for (int n = r.ReadInt32(); n > 0; n--) book.Palette.Add(r.ReadInt32());
                for (int n = r.ReadInt32(); n > 0; n--) book.Images.Add(r.ReadBytes(r.ReadInt32()));
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    book.Vars.Add(new CellVar
                    {
                        Name = r.ReadString(), Type = r.ReadInt32(), Sheet = r.ReadInt32(),
                        Col1 = r.ReadInt32(), Row1 = r.ReadInt32(), Col2 = r.ReadInt32(), Row2 = r.ReadInt32(), Value = r.ReadString(),
                    });
                }
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    var s = new Sheet { Label = r.ReadString(), Cols = r.ReadInt32(), Rows = r.ReadInt32(), ShowTop = r.ReadBoolean(), ShowSide = r.ReadBoolean() };
                    s.Merges = ReadRanges(r);
                    s.Lines = ReadRanges(r);
                    for (int f = r.ReadInt32(); f > 0; f--) s.FloatImages.Add(new FloatImage { Name = r.ReadString(), Col = r.ReadInt32(), Row = r.ReadInt32(), Image = r.ReadInt32() });
                    for (long key = r.ReadInt64(); key != -1; key = r.ReadInt64()) s.Cells[key] = ReadCell(r);
                    book.Sheets.Add(s);
                }
            }
            return book;
        }

        private static void WriteRanges(BinaryWriter w, List<Range> ranges)
        {
            w.Write(ranges.Count);
            ranges.ForEach(m => { w.Write(m.Col1); w.Write(m.Row1); w.Write(m.Col2); w.Write(m.Row2); w.Write(m.Kind); w.Write(m.Style); w.Write(m.Color); });
        }

        private static List<Range> ReadRanges(BinaryReader r)
        {
            var list = new List<Range>();
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                list.Add(new Range { Col1 = r.ReadInt32(), Row1 = r.ReadInt32(), Col2 = r.ReadInt32(), Row2 = r.ReadInt32(), Kind = r.ReadInt32(), Style = r.ReadInt32(), Color = r.ReadInt32() });
            }
            return list;
        }

        // 单元格按字段写：标记 + 值，只写非默认的字段，0 结束；空单元格不写
        private static void WriteCell(BinaryWriter w, long key, CellData c)
        {
            var d = new CellData();
            var body = new MemoryStream();
            var b = new BinaryWriter(body, Encoding.UTF8);
            void Str(byte tag, string v) { if (!string.IsNullOrEmpty(v)) { b.Write(tag); b.Write(v); } }
            void Int(byte tag, int v, int def) { if (v != def) { b.Write(tag); b.Write(v); } }
            Str(1, c.Text);
            if (c.Number.HasValue) { b.Write((byte)2); b.Write(c.Number.Value); }
            Int(3, c.Type, d.Type); Int(4, c.CheckStyle, d.CheckStyle); Int(5, c.Input, d.Input);
            Int(6, c.NumType, d.NumType); Int(7, c.DateStyle, d.DateStyle);
            Int(8, c.TextColor, d.TextColor); Int(9, c.BackColor, d.BackColor);
            Int(10, c.Image, d.Image); Int(11, c.ImageStyle, d.ImageStyle); Int(12, c.ImageHAlign, d.ImageHAlign); Int(13, c.ImageVAlign, d.ImageVAlign);
            Str(14, c.Tip); Str(15, c.Note); Int(16, c.AutoZoom, d.AutoZoom);
            b.Flush();
            if (body.Length == 0)
            {
                return;
            }
            w.Write(key);
            w.Write(body.ToArray());
            w.Write((byte)0);
        }

        private static CellData ReadCell(BinaryReader r)
        {
            var c = new CellData();
            for (byte tag = r.ReadByte(); tag != 0; tag = r.ReadByte())
            {
                switch (tag)
                {
                    case 1: c.Text = r.ReadString(); break;
                    case 2: c.Number = r.ReadDouble(); break;
                    case 3: c.Type = r.ReadInt32(); break;
                    case 4: c.CheckStyle = r.ReadInt32(); break;
                    case 5: c.Input = r.ReadInt32(); break;
                    case 6: c.NumType = r.ReadInt32(); break;
                    case 7: c.DateStyle = r.ReadInt32(); break;
                    case 8: c.TextColor = r.ReadInt32(); break;
                    case 9: c.BackColor = r.ReadInt32(); break;
                    case 10: c.Image = r.ReadInt32(); break;
                    case 11: c.ImageStyle = r.ReadInt32(); break;
                    case 12: c.ImageHAlign = r.ReadInt32(); break;
                    case 13: c.ImageVAlign = r.ReadInt32(); break;
                    case 14: c.Tip = r.ReadString(); break;
                    case 15: c.Note = r.ReadString(); break;
                    case 16: c.AutoZoom = r.ReadInt32(); break;
                    default: throw new InvalidDataException("表格内容已损坏");
                }
            }
            return c;
        }
    }
}
