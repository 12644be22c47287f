// Stand-in for the PDF renderer PdfiumViewer: pages of the right count and size, rendered blank (no renderer here).
using System;
using System.Collections.Generic;
using System.Drawing;
using iTextSharp.text.pdf;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private PdfDocument(IList<SizeF> pageSizes)
        {
            PageSizes = pageSizes;
        }

        public static PdfDocument Load(string path)
        {
            var reader = new PdfReader(path);
            try
            {
                var sizes = new List<SizeF>();
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    var box = reader.GetPageSizeWithRotation(page);
                    sizes.Add(new SizeF(box.Width, box.Height));
                }
                return new PdfDocument(sizes);
            }
            finally
            {
                reader.Close();
            }
        }

        public int PageCount => PageSizes.Count;

        /// <summary>
        /// 页面尺寸，单位为点
        /// </summary>
        public IList<SizeF> PageSizes { get; }

        /// <summary>
        /// 返回该页大小的白色图片（此处不绘制页面内容）
        /// </summary>
        public Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting)
        {
            if (page < 0 || page >= PageCount) throw new ArgumentOutOfRangeException(nameof(page));
            var image = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            image.SetResolution(dpiX, dpiY);
            using (var graphics = Graphics.FromImage(image))
                graphics.Clear(Color.White);
            return image;
        }

        /// <summary>
        /// Does nothing in this stub, unlike PdfiumViewer, whose Dispose releases the loaded native
        /// document.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
