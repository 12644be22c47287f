// Stand-in for NY.Common.WinForm.Forms.WorkWaitingForm (in-house framework): written from its callers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NY.Common.Logging;

namespace NY.Common.WinForm.Forms
{
    /// <summary>
    /// “请稍候”模态窗体：BackgroundWorker 执行工作，结束后调用完成回调并关闭
    /// </summary>
    public class WorkWaitingForm : Form
    {
        private WorkWaitingForm()
        {
            this.Text = "请稍候";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 70);
            this.Controls.Add(new Label { Location = new Point(12, 12), Size = new Size(276, 20), Text = "正在处理，请稍候..." });
            this.Controls.Add(new ProgressBar { Location = new Point(12, 38), Size = new Size(276, 20), Style = ProgressBarStyle.Marquee });
        }

        public static void ShowWaitingAndDoWork(DoWorkEventHandler work, RunWorkerCompletedEventHandler completed, object argument, bool supportsCancellation, ILog log)
        {
            using (var form = new WorkWaitingForm())
            using (var worker = new BackgroundWorker { WorkerSupportsCancellation = supportsCancellation })
            {
                worker.DoWork += work;
                worker.RunWorkerCompleted += (s, e) =>
                {
                    if (e.Error != null)
                    {
                        log?.Error(e.Error);
                        MessageBox.Show(form, e.Error.Message, "错误提示");
                    }
                    completed?.Invoke(s, e);
                    form.Close();
                };
                form.Shown += (s, e) => worker.RunWorkerAsync(argument);
                form.ShowDialog();
            }
        }
    }
}
