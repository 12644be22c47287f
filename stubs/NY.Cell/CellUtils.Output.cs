// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.CellUtils: default images, export, print): written from its callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using AxCELL50Lib;

namespace NY.Cell
{
    public static partial class CellUtils
    {
        private static byte[][] _defaultImages;

        /// <summary>
        /// 系统图片：0 圈（超差标记），1 箭头，2 一箭射日，3 铁道部公章
        /// </summary>
        internal static byte[][] DefaultImages
        {
            get
            {
                if (_defaultImages == null)
                {
                    _defaultImages = new[]
                    {
                        DrawImage(g => g.DrawEllipse(RedPen, 4, 8, 56, 48)),
                        DrawImage(DrawArrow),
                        DrawImage(g =>
                        {
                            g.DrawEllipse(RedPen, 16, 16, 32, 32);
                            DrawArrow(g);
                        }),
                        DrawImage(g =>
                        {
                            g.DrawEllipse(RedPen, 2, 2, 60, 60);
                            g.FillPolygon(Brushes.Red, new[] { new PointF(32, 14), new PointF(36, 27), new PointF(50, 27), new PointF(39, 35), new PointF(43, 48), new PointF(32, 40), new PointF(21, 48), new PointF(25, 35), new PointF(14, 27), new PointF(28, 27) });
                        }),
                    };
                }
                return _defaultImages;
            }
        }

        private static Pen RedPen => new Pen(Color.Red, 3);

        private static void DrawArrow(Graphics g)
        {
            using (var pen = new Pen(Color.Black, 3) { CustomEndCap = new AdjustableArrowCap(4, 4) })
            {
                g.DrawLine(pen, 4, 60, 60, 4);
            }
        }

        private static byte[] DrawImage(Action<Graphics> draw)
        {
            using (var bitmap = new Bitmap(64, 64))
            using (var stream = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    draw(g);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// 设置当前打开文件的默认系统印章和图片（已有的不重复加入；空图片列表时圈为0号图片）
        /// </summary>
        public static void SetDefaultImage(AxCell cell)
        {
            foreach (var image in DefaultImages)
            {
                cell.AddImageBuffer(image);
            }
        }

        /// <summary>
        /// 全部工作表导出为 PDF；color 为 false 时单色
        /// </summary>
        public static void ExportPdf(AxCell cell, string pdfPath, bool color)
        {
            cell.ExportPdfFile(pdfPath, color ? 1 : 0);
        }

        /// <summary>
        /// 全部工作表导出为 Excel(.xls)
        /// </summary>
        public static void ExportExcel(AxCell cell, string xlsPath)
        {
            cell.ExportExcelFile(xlsPath);
        }

        /// <summary>
        /// 打印预览（替身控件总是预览全部工作表，allSheets 和 owner 不起作用）
        /// </summary>
        public static void PrintView(AxCell cell, bool color, bool allSheets, object owner)
        {
            cell.PrintPreview(color ? 0 : 1);
        }
    }
}
