using System.Drawing;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Forms.PopUpTips
{
    /// <summary>
    /// 弹出网页窗口：按给定标题、大小和位置显示网址
    /// </summary>
    public partial class PopUpWindows : Form
    {
        /// <summary>
        /// 窗口在屏幕工作区中的位置
        /// </summary>
        public enum Position
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center
        }

        /// <summary>
        /// position 为 null 时居中显示；resizeable 为 false 时不能改变大小
        /// </summary>
        public PopUpWindows(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            string url, string title, int width, int height, bool resizeable, Position? position)
        {
            InitializeComponent();

            Text = title;
            ClientSize = new Size(width, height);
            if (!resizeable)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
            }

            // Uses the primary screen's working area, which excludes the taskbar, so corner
            // positions never sit under it; other monitors are not considered.
            var area = Screen.PrimaryScreen.WorkingArea;
            switch (position)
            {
                case Position.TopLeft:
                    Location = new Point(area.Left, area.Top);
                    break;
                case Position.TopRight:
                    // Width and Height are the outer size, border included, so this runs after
                    // ClientSize and the border style are set.
                    Location = new Point(area.Right - Width, area.Top);
                    break;
                case Position.BottomLeft:
                    Location = new Point(area.Left, area.Bottom - Height);
                    break;
                case Position.BottomRight:
                    Location = new Point(area.Right - Width, area.Bottom - Height);
                    break;
                // Covers both null and Center.
                default:
                    StartPosition = FormStartPosition.CenterScreen;
                    break;
            }

            // Navigation starts before the form is shown.
            WebBrowser.Navigate(url);
        }
    }
}
