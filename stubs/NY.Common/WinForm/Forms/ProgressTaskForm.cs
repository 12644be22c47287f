// Stand-in for NY.Common.WinForm.Forms.ProgressTaskForm (in-house framework): written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NY.Common.Delegates;
using NY.Common.Logging;

namespace NY.Common.WinForm.Forms
{
    /// <summary>
    /// 进度任务窗体：Start 立即返回。窗体在自己的界面线程上，工作在后台线程上执行；
    /// 结束后在窗体线程上回调（出错 error / 已取消 cancelled / 否则 completed），然后关闭窗体。
    /// 进度 -1 表示只显示文字；delay 毫秒内结束的任务不显示窗体。
    /// </summary>
    public class ProgressTaskForm : Form
    {
        private readonly Label _textLabel;
        private readonly Button _cancelButton;
        private readonly List<ProgressBar> _bars = new List<ProgressBar>();
        private readonly bool _canCancel;
        private volatile bool _cancelled;
        private bool _finished;

        internal ProgressTaskForm(string title, bool canCancel, int barCount)
        {
            _canCancel = canCancel;
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 50 + barCount * 28 + (canCancel ? 34 : 0));

            _textLabel = new Label { AutoEllipsis = true, Location = new Point(12, 12), Size = new Size(376, 20) };
            this.Controls.Add(_textLabel);
            for (var i = 0; i < barCount; i++)
            {
                var bar = new ProgressBar { Location = new Point(12, 38 + i * 28), Size = new Size(376, 20), Style = ProgressBarStyle.Marquee };
                _bars.Add(bar);
                this.Controls.Add(bar);
            }
            _cancelButton = new Button { Location = new Point(313, 44 + barCount * 28), Size = new Size(75, 25), Text = "取消", Visible = canCancel };
            _cancelButton.Click += (s, e) => Cancel();
            this.Controls.Add(_cancelButton);
        }

        public static void Start(string title, bool canCancel, XAction<XAction<int, string>, XFunc<bool>, Form> work, XAction<Form> completed,
            XAction<Exception, Form> error = null, XAction<Form> cancelled = null, ILog log = null, int delay = 0)
        {
            Start(title, canCancel, (progressReport, checkCancel, form) =>
            {
                work(progressReport, checkCancel, form);
                return null;
            }, (result, form) => completed?.Invoke(form), error, cancelled, log, delay);
        }

        /// <summary>
        /// 工作返回结果（object），完成回调收到该结果
        /// </summary>
        public static void Start(string title, bool canCancel, XFunc<object, XAction<int, string>, XFunc<bool>, Form> work, XAction<object, Form> completed,
            XAction<Exception, Form> error = null, XAction<Form> cancelled = null, ILog log = null, int delay = 0)
        {
            Run(() => new ProgressTaskForm(title, canCancel, 1),
                form => work((percent, text) => form.Report(text, percent), form.IsCancelled, form),
                completed, error, cancelled, log, delay);
        }

        /// <summary>
        /// 旧调用形式：进度 (进度, 次进度, 文字)，回调不带窗体
        /// </summary>
        public static void Start(string title, bool canCancel, XAction<XAction<int, int, string>> work, XAction completed,
            XAction<Exception> error, XAction cancelled, ILog log, int delay)
        {
            Start(title, canCancel, (progressReport, checkCancel, form) =>
            {
                work((percent, subPercent, text) => progressReport(percent, text));
                return null;
            }, (result, form) => completed?.Invoke(),
                error == null ? null : new XAction<Exception, Form>((exception, form) => error(exception)),
                cancelled == null ? null : new XAction<Form>(form => cancelled()), log, delay);
        }

        /// <summary>
        /// 旧调用形式：无进度报告
        /// </summary>
        public static void Start(string title, bool canCancel, XAction work, XAction completed,
            XAction<Exception> error, XAction cancelled, ILog log, int delay)
        {
            Start(title, canCancel, progressReport => work(), completed, error, cancelled, log, delay);
        }

        internal static void Run(XFunc<ProgressTaskForm> createForm, XFunc<object, ProgressTaskForm> work, XAction<object, Form> completed,
            XAction<Exception, Form> error, XAction<Form> cancelled, ILog log, int delay)
        {
            var uiThread = new Thread(() =>
            {
                var ended = false;
                using (var form = createForm())
                using (var showTimer = new global::System.Windows.Forms.Timer { Interval = Math.Max(1, delay) })
                {
                    // 先建句柄，工作线程才能 Invoke 到本窗体
                    form.CreateHandle();
                    showTimer.Tick += (s, e) =>
                    {
                        showTimer.Stop();
                        if (!form._finished) form.Show();
                    };
                    showTimer.Start();
                    var workThread = new Thread(() =>
                    {
                        object result = null;
                        Exception exception = null;
                        try
                        {
                            result = work(form);
                        }
                        catch (Exception ex)
                        {
                            exception = ex;
                        }
                        form.BeginInvoke(new XAction(() =>
                        {
                            form._finished = true;
                            showTimer.Stop();
                            try
                            {
                                if (exception != null)
                                {
                                    log?.Error(exception);
                                    if (error != null)
                                        error(exception, form);
                                    else
                                        MessageBox.Show(form, exception.Message, "错误提示");
                                }
                                else if (form._cancelled)
                                    cancelled?.Invoke(form);
                                else
                                    completed?.Invoke(result, form);
                            }
                            finally
                            {
                                if (!form.IsDisposed) form.Close();
                                ended = true;
                            }
                        }));
                    });
                    workThread.IsBackground = true;
                    workThread.Start();
                    // 本线程自己取消息直到结束（不用 Application.ExitThread：Mono 下它会结束别的线程的模态窗体）
                    while (!ended)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
        }

        internal bool IsCancelled()
        {
            return _cancelled;
        }

        /// <summary>
        /// 从工作线程报告进度：text 为 null 时保留原文字，进度 -1 为滚动条
        /// </summary>
        internal void Report(string text, params int[] percents)
        {
            this.BeginInvoke(new XAction(() =>
            {
                if (text != null) _textLabel.Text = text;
                for (var i = 0; i < _bars.Count && i < percents.Length; i++)
                {
                    if (percents[i] < 0)
                    {
                        _bars[i].Style = ProgressBarStyle.Marquee;
                    }
                    else
                    {
                        _bars[i].Style = ProgressBarStyle.Continuous;
                        _bars[i].Value = Math.Min(100, percents[i]);
                    }
                }
            }));
        }

        private void Cancel()
        {
            _cancelled = true;
            _cancelButton.Enabled = false;
            _textLabel.Text = "正在取消...";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 任务未结束时不关闭窗体（可取消时当作取消）
            if (!_finished)
            {
                e.Cancel = true;
                if (_canCancel) Cancel();
            }
            base.OnFormClosing(e);
        }
    }
}
