using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.PopUpTips
{
    /// <summary>
    /// 消息提示（右下角弹出）：标题、图片、摘要，可打开详情网址
    /// </summary>
    public partial class TipsForm : Form
    {
        /// <summary>
        /// 提示内容；宽高为 null 时用默认大小
        /// </summary>
        public class Info
        {
            public int? Width { get; set; }

            public int? Height { get; set; }

            public string Title { get; set; }

            public string Summary { get; set; }

            public string Url { get; set; }

            public string ImageUrl { get; set; }
        }

        private readonly Info _info;

        public TipsForm(Info info)
        {
            _info = info;
            InitializeComponent();

            Text = info.Title;
            SummaryLabel.Text = info.Summary;
            // After InitializeComponent, so a null side keeps the designer size: Width 400, Height
            // null gives 400 by 200.
            ClientSize = new Size(info.Width ?? ClientSize.Width, info.Height ?? ClientSize.Height);
            if (string.IsNullOrEmpty(info.ImageUrl))
            {
                // Frees the docked top area for the summary.
                ImagePictureBox.Visible = false;
            }
            else
            {
                // Does not block the constructor on the download.
                ImagePictureBox.LoadAsync(info.ImageUrl);
            }
            DetailLinkLabel.Visible = !string.IsNullOrEmpty(info.Url);
        }

        private void DetailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 只打开 http/https 网址，不启动本机文件或程序
            Uri uri;
            if (Uri.TryCreate(_info.Url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }
    }
}
