// Stand-in for NY.Common.WinForm.Forms.ToastNotifications.Notification (in-house framework): written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace NY.Common.WinForm.Forms.ToastNotifications
{
    /// <summary>
    /// 屏幕右下角的提示窗，不抢焦点，数秒后（默认 3 秒）自动关闭，点击即关闭
    /// </summary>
    public class Notification : Form
    {
        private readonly global::System.Windows.Forms.Timer _closeTimer = new global::System.Windows.Forms.Timer();

        private Notification(string content, int durationSecond)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = SystemColors.Info;
            this.Size = new Size(300, 80);
            var area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width - 10, area.Bottom - this.Height - 10);
            var label = new Label { Dock = DockStyle.Fill, Padding = new Padding(10), Text = content, TextAlign = ContentAlignment.MiddleCenter };
            label.Click += (s, e) => this.Close();
            this.Controls.Add(label);
            _closeTimer.Interval = durationSecond * 1000;
            _closeTimer.Tick += (s, e) => this.Close();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public static void ShowNotify(string content, int? durationSecond)
        {
            var notification = new Notification(content, durationSecond > 0 ? durationSecond.Value : 3);
            notification._closeTimer.Start();
            notification.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
