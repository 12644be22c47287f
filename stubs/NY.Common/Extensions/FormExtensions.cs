// Stand-in for NY.Common.Extensions.FormExtensions (in-house framework): written from its callers.
using System.Windows.Forms;
using NY.Common.Delegates;

namespace NY.Common.Extensions
{
    /// <summary>
    /// 在控件的界面线程上执行：需要时用 Control.Invoke 封送，否则直接执行
    /// </summary>
    public static class FormExtensions
    {
        public static void Invoke(this Control control, XAction action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        public static TResult Invoke<TResult>(this Control control, XFunc<TResult> func)
        {
            return control.InvokeRequired ? (TResult)control.Invoke(func) : func();
        }
    }
}
