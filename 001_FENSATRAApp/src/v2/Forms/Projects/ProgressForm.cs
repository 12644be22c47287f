using System;
using System.Threading;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 模态进度窗体：显示后在后台线程执行 RunWorkerHandler，结束后以 OK 关闭（取消后为 Cancel）。
    /// 进度 -1 只显示文字，文字为 null 时保留原文字
    /// </summary>
    public partial class ProgressForm : Form
    {
        /// <summary>
        /// Written on the UI thread and read by the worker through the checkCancel callback.
        /// </summary>
        private volatile bool _cancelled;
        /// <summary>
        /// Only touched on the UI thread, so it needs no volatile.
        /// </summary>
        private bool _finished;

        public ProgressForm()
        {
            InitializeComponent();
        }

        public XAction<XAction<int, string>, XFunc<bool>, Form> RunWorkerHandler { get; set; }

        private void ProgressForm_Shown(object sender, EventArgs e)
        {
            // Started on Shown so the window handle exists before the worker's BeginInvoke calls.
            var thread = new Thread(() =>
            {
                Exception exception = null;
                try
                {
                    RunWorkerHandler?.Invoke(Report, () => _cancelled, this);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                // _finished is set before DialogResult so FormClosing lets this close go through.
                // An exception still ends with OK unless cancelled.
                this.BeginInvoke(new XAction(() =>
                {
                    _finished = true;
                    if (exception != null)
                    {
                        MessageBox.Show(this, exception.Message, "错误提示");
                    }
                    this.DialogResult = _cancelled ? DialogResult.Cancel : DialogResult.OK;
                }));
            });
            // A background thread does not keep the process alive if the app exits mid-task.
            thread.IsBackground = true;
            thread.Start();
        }

        private void Report(int percent, string text)
        {
            this.BeginInvoke(new XAction(() =>
            {
                if (text != null)
                {
                    TextLabel.Text = text;
                }
                if (percent < 0)
                {
                    ProgressBar.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    ProgressBar.Style = ProgressBarStyle.Continuous;
                    // Values above 100 are clamped; for example, 120 shows as 100.
                    ProgressBar.Value = Math.Min(100, percent);
                }
            }));
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            _cancelled = true;
            CloseButton.Enabled = false;
            TextLabel.Text = "正在取消...";
        }

        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 任务未结束时不关闭，当作取消
            if (!_finished)
            {
                e.Cancel = true;
                CloseButton_Click(sender, e);
            }
        }
    }
}
