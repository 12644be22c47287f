// Stand-in for NY.Common.WinForm.Forms.DoubleProgressTaskForm (in-house framework): written from its callers.
using System;
using System.Windows.Forms;
using NY.Common.Delegates;
using NY.Common.Logging;

namespace NY.Common.WinForm.Forms
{
    /// <summary>
    /// 双进度条任务窗体（两个进度条的 ProgressTaskForm）：进度报告为 (总进度, 当前进度, 文字)，其余同 ProgressTaskForm
    /// </summary>
    public static class DoubleProgressTaskForm
    {
        public static void Start(string title, bool canCancel, XAction<XAction<int, int, string>, XFunc<bool>, Form> work, XAction<Form> completed,
            XAction<Exception, Form> error = null, XAction<Form> cancelled = null, ILog log = null, int delay = 0)
        {
            Start(title, canCancel, (progressReport, checkCancel, form) =>
            {
                work(progressReport, checkCancel, form);
                return null;
            }, (result, form) => completed?.Invoke(form), error, cancelled, log, delay);
        }

        public static void Start(string title, bool canCancel, XFunc<object, XAction<int, int, string>, XFunc<bool>, Form> work, XAction<object, Form> completed,
            XAction<Exception, Form> error = null, XAction<Form> cancelled = null, ILog log = null, int delay = 0)
        {
            ProgressTaskForm.Run(() => new ProgressTaskForm(title, canCancel, 2),
                form => work((totalPercent, currentPercent, text) => form.Report(text, totalPercent, currentPercent), form.IsCancelled, form),
                completed, error, cancelled, log, delay);
        }
    }
}
