/*
 * Shows a caller-supplied form as a tip in the lower-right corner of the primary screen's working
 * area. It animates the form in by sliding it up or fading it in, and can close it after a delay
 * by sliding it down or fading it out. Show places the form off-screen and hooks Load and
 * FormClosing. Load starts a background thread for the opening, an optional thread that waits and
 * then closes, and an optional monitor that cancels the close while the mouse is over the form and
 * restarts it when the mouse leaves. The worker threads change the form through Invoke, and
 * FormClosing aborts whichever threads are still referenced.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace FENSATRA.App.Forms.Shared.PopUpTips
{
    /// <summary>
    /// 弹出式对话框
    /// </summary>
    public class RightBottomTip
    {
        #region 线程委托声明
        /// <summary>
        /// Signatures for the helper methods below, so worker threads can pass them to
        /// Control.Invoke and run them on the thread that owns the form.
        /// </summary>
        private delegate void SetFormLocationEventHandle(int x, int y);
        private delegate void SetFormInvalidateEventHandle(bool bInvalidateChildren);
        private delegate void SetFormOpacityEventHandle(bool isOpening, int timeOffset);
        private delegate void SetFormCloseEventHandle();
        #endregion

        #region 私有成员
        /// <summary>
        /// Set by Show and read by every worker thread, so none of the thread methods can run
        /// before Show.
        /// </summary>
        private Form _form = null;
        private RightBottomTipParameter _rightBottomTipParameter = null;
        /// <summary>
        /// openThread runs OpenForm; CloseForm and InterruptCloseForm both spin until it reaches
        /// Stopped before doing anything.
        /// </summary>
        private Thread openThread;
        private Thread closeThread;
        /// <summary>
        /// The monitor thread also aborts closeThread, replaces it and clears it, so closeThread
        /// may be null or a restarted thread at any time.
        /// </summary>
        private Thread interuptCloseThread;

        /// <summary>
        /// Captured in Show before a Style1 open sets opacity to 0, so a fade-in climbs back to the
        /// form's own level rather than to full opacity.
        /// </summary>
        private double _baseOpacity = 1.0; //窗体的基础透明度
        #endregion

        #region 弹出式方式
        /// <summary>
        /// 初始化弹出式消息框
        /// 1.openThread （动作），正常只存在一个
        /// 2.CloseThread（动作），正常存在0或1个 ；0个的情况为主动打断动作 ，未执行openThread之前，值为null
        /// 3.interuptCloseThread（监控），正常存在0或1个； 0个的情况为 系统参数不监控或者传入的_rightBottomTipParameter为空 ，值为null
        /// </summary>
        /// <param name="rightBottomTipParameter"></param>
        public void Show(RightBottomTipParameter rightBottomTipParameter)
        {
            // A null parameter object throws here, when .Form is read, before the form check below
            // runs.
            _rightBottomTipParameter = rightBottomTipParameter;
            _form = _rightBottomTipParameter.Form;

            if (_form == null)
            {
                throw new Exception("Form is not initialize!");
            }
            _form.ShowInTaskbar = false;
            int scWidth = Screen.PrimaryScreen.WorkingArea.Width;
            int scHeight = Screen.PrimaryScreen.WorkingArea.Height;

            _form.MaximizeBox = false;
            _form.MinimizeBox = false;
            _form.StartPosition = FormStartPosition.Manual;

            // Puts the form 10 pixels inside the working area's right edge, with its top at the
            // bottom edge, so it is out of view until OpenForm moves it; a 1920x1040 working area
            // gives (1910, 1040).
            _form.Location = new Point(scWidth - 10, scHeight);
            // An opacity of exactly 1 becomes 0.9999 and any other value is kept; the result
            // becomes the target for fade-ins.
            _form.Opacity = _form.Opacity == 1 ? 0.9999 : _form.Opacity;
            this._baseOpacity = this._form.Opacity;

            // Style1 opens by fading, so the form starts fully transparent; other styles appear at
            // the base opacity.
            if (_rightBottomTipParameter.OpenStyle == RightBottomTipEffective.Style1)
            {
                _form.Opacity = 0.0;
            }

            // The handlers are attached before Show so that Load, which starts the worker threads,
            // fires with them in place.
            _form.FormClosing += new FormClosingEventHandler(form_FormClosing);
            _form.Load += new EventHandler(form_Load);
            _form.Show();
        }

        /// <summary>
        /// 窗体关闭 关闭所有线程
        /// 1.openThread （动作），正常只存在一个
        /// 2.CloseThread（动作），正常存在0或1个 ；0个的情况为主动打断动作 ，未执行openThread之前，值为null
        /// 3.interuptCloseThread（监控），正常存在0或1个； 0个的情况为 系统参数不监控或者传入的_rightBottomTipParameter为空 ，值为null
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each thread is aborted, given up to 100 ms to end, and cleared. An exception in one
            // step skips the remaining steps and is swallowed, so the close still goes ahead.
            try
            {
                if (openThread != null)
                {
                    openThread.Abort();
                    openThread.Join(100);
                    openThread = null;
                }

                if (closeThread != null)
                {
                    closeThread.Abort();
                    closeThread.Join(100);
                    closeThread = null;
                }

                if (interuptCloseThread != null)
                {
                    interuptCloseThread.Abort();
                    interuptCloseThread.Join(100);
                    interuptCloseThread = null;
                }
            }
            catch
            {
            }

        }
        /// <summary>
        ///  1.OpenThread 正常只存在一个 继续执行 ：OpenForm 负责弹出窗体
        ///  2.closeThrea 如果存在则执行，如果不存在（主动打断的情况） 则不执行
        ///  3.interuptCloseThread  如果存在系统参数，并且传入了正确的参数_rightBottomTipParameter，则继续执行，InterruptCloseForm负责监控窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Load(object sender, EventArgs e)
        {
            //打开form在新线程中 
            this.openThread = new Thread(new ThreadStart(OpenForm));
            // Background threads do not keep the process alive if the application exits while a
            // tip is showing.
            this.openThread.IsBackground = true;
            //弹出窗体优先级需要提高
            this.openThread.Priority = ThreadPriority.Highest;
            this.openThread.Start();


            //弹出框自动关闭 
            if (_rightBottomTipParameter.AutoClose)
            {
                //关闭form在新线程中
                this.closeThread = new Thread(new ThreadStart(this.CloseForm));
                this.closeThread.IsBackground = true;
                // CloseForm starts at once but waits for openThread to stop, so the
                // MillisecondClose delay counts from the end of the opening animation.
                this.closeThread.Start();

                //当鼠标指针放置在弹出框上打断关闭线程
                if (_rightBottomTipParameter.InteruptAutoClose)
                {
                    //监控线程
                    //interupt in new thread
                    this.interuptCloseThread = new Thread(new ThreadStart(InterruptCloseForm));
                    this.interuptCloseThread.IsBackground = true;
                    this.interuptCloseThread.Priority = ThreadPriority.Lowest;
                    this.interuptCloseThread.Start();
                }
            }
        }

        #region 关闭方式

        /// <summary>
        /// 判断关闭线程是否为null
        /// 1.如果不为null，进行监控，判断鼠标上是否存在form范围，如果范围内，结束closeform线程
        /// 2.如果为null，防止鼠标位置改动后，移出来再次启动closeform线程
        /// 1.openThread （动作），正常只存在一个
        /// 2.closeThread closeForm线程（动作）正常存在0或1个 ；0个的情况  1.为主动打断动作 （OpenForm） 
        /// </summary>
        private void InterruptCloseForm()
        {
            // Spins without sleeping until OpenForm ends, so the monitor does not abort
            // closeThread or test the cursor during the opening animation.
            if (this.openThread != null)
            {
                while ((this.openThread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                {

                }
            }


            // Polls every 500 ms. closeThreadRunStatus records whether a close countdown counts as
            // active, so hovering aborts it once rather than on every poll.
            int monitoringInveral = 500;
            bool closeThreadRunStatus = true;
            // The loop has no exit; it ends only when FormClosing aborts this thread.
            while (true)
            {
                Point p = Control.MousePosition;
                // Bounds in screen coordinates: for a 300x120 form at (1620, 920), a cursor at
                // (1700, 1000) is inside.
                Rectangle formArea = new Rectangle(_form.Location.X, _form.Location.Y, _form.Width, _form.Height);

                if (formArea.Contains(p))
                {
                    if (closeThreadRunStatus)
                    {
                        try
                        {
                            if (this.closeThread != null)
                            {
                                #region interupt CloseForm Thread
                                // This cancels either the countdown or a close animation already
                                // under way. The field is cleared so the else branch knows to
                                // start a fresh CloseForm when the mouse leaves.
                                closeThread.Abort();
                                closeThread.Join(100);
                                closeThread = null;
                                closeThreadRunStatus = false;
                                // An interrupted fade-out may have left the form partly
                                // transparent, so it is faded back up to _baseOpacity.
                                if (_rightBottomTipParameter.CloseStyle == RightBottomTipEffective.Style1)
                                {
                                    if (_form.InvokeRequired)
                                    {
                                        SetFormOpacityEventHandle _SetFormOpacityEventHandle = new SetFormOpacityEventHandle(this.FormOpacity);
                                        // Invoke blocks the monitor until the whole fade-in has
                                        // run on the UI thread.
                                        _form.Invoke(_SetFormOpacityEventHandle, true, _rightBottomTipParameter.TimeOffsetShowEffectiveStyle);
                                    }
                                    else
                                    {
                                        this.FormOpacity(true, _rightBottomTipParameter.TimeOffsetShowEffectiveStyle);
                                    }
                                }
                                #endregion
                            }
                        }
                        catch
                        {
                            // If the abort or the restore throws, the countdown is still marked
                            // inactive, so later hovers do not retry it.
                            closeThreadRunStatus = false;
                        }

                    }
                }
                else
                {
                    // A new CloseForm starts only when none is referenced, so leaving the form
                    // restarts the full delay. While the original countdown is still set, this
                    // branch does nothing.
                    if (this.closeThread == null)
                    {
                        #region redo CloseForm Thread 
                        closeThread = new Thread(new ThreadStart(CloseForm));
                        closeThread.IsBackground = true;
                        closeThread.Start();
                        closeThreadRunStatus = true;
                        #endregion
                    }
                }
                Thread.Sleep(monitoringInveral);
            }

        }

        /// <summary>
        /// 主线程中执行UI代码用Invoke
        /// </summary>
        private void OpenForm()
        {
            // 设置窗体初始化位置
            int staX = Screen.PrimaryScreen.WorkingArea.Width - _form.Width;
            // staY is 5 pixels above the working area's bottom, and the form ends with its top at
            // staY minus its height, which leaves a 5-pixel gap below it.
            int staY = Screen.PrimaryScreen.WorkingArea.Height - 5;
            SetFormLocationEventHandle _SetFormLocationEventHandle = new SetFormLocationEventHandle(this.SetFormLocation);
            SetFormInvalidateEventHandle _SetFormInvalidateEventHandle = new SetFormInvalidateEventHandle(this.SetFormInvalidate);

            //显示指定子控件，必须刷新主窗体
            _form.Invoke(_SetFormInvalidateEventHandle, true);
            // Gives the UI thread time to repaint the form and its children before the animation
            // starts to move it.
            Thread.Sleep(100);
            switch (_rightBottomTipParameter.OpenStyle)
            {
                case RightBottomTipEffective.Style2:

                    _form.Invoke(_SetFormLocationEventHandle, staX, staY);
                    // Moves one pixel per step with no sleep, each step a blocking Invoke, so the
                    // slide speed depends on those round trips. For a 120-pixel form, j runs from
                    // 0 to 119 and the top ends at staY - 119.
                    for (int i = 1, j = 0; j < _form.Height; j += i)
                    {
                        // On this worker thread InvokeRequired is true; the direct branches here
                        // and in CloseForm run only when the method is called on the UI thread.
                        if (_form.InvokeRequired)
                        {
                            _form.Invoke(_SetFormLocationEventHandle, staX, staY - j);
                        }
                        else
                        {
                            _form.Location = new Point(staX, staY - j);
                        }
                    }

                    break;

                case RightBottomTipEffective.Style1:

                    // The form is placed at its final position first, then faded from 0 up to the
                    // base opacity.
                    if (_form.InvokeRequired)
                    {
                        _form.Invoke(_SetFormLocationEventHandle, staX, staY - _form.Height);
                        SetFormOpacityEventHandle _SetFormOpacityEventHandle = new SetFormOpacityEventHandle(this.FormOpacity);
                        // The fade runs on the UI thread inside Invoke, and FormOpacity's DoEvents
                        // keeps messages flowing while it sleeps between steps.
                        _form.Invoke(_SetFormOpacityEventHandle, true, _rightBottomTipParameter.TimeOffsetShowEffectiveStyle);
                    }
                    else
                    {
                        _form.Location = new Point(staX, staY - _form.Height);
                        this.FormOpacity(true, _rightBottomTipParameter.TimeOffsetShowEffectiveStyle);
                    }

                    break;

                default:

                    // Any other style places the form without animation.
                    if (_form.InvokeRequired)
                    {
                        _form.Invoke(_SetFormLocationEventHandle, staX, staY - _form.Height);
                    }
                    else
                    {
                        _form.Location = new Point(staX, staY - _form.Height);
                    }

                    break;
            }
        }

        /// <summary>
        /// 延时后自动关闭窗体
        /// </summary>
        private void CloseForm()
        {
            if (this.openThread != null)
            {
                while ((this.openThread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                {

                }
            }

            // The countdown is a single sleep, and aborting this thread during it cancels the
            // close. A value of 0 closes right after the opening; -1 waits forever; other negative
            // values make Thread.Sleep throw.
            Thread.Sleep(_rightBottomTipParameter.MillisecondClose);

            SetFormLocationEventHandle _SetFormLocationEventHandle = new SetFormLocationEventHandle(this.SetFormLocation);
            SetFormCloseEventHandle _SetFormCloseEventHandle = new SetFormCloseEventHandle(this.SetFormClose);

            switch (_rightBottomTipParameter.CloseStyle)
            {
                case RightBottomTipEffective.Style2:
                    // 检查关闭窗口时Y坐标是否小于预设值
                    int restingTop = Screen.PrimaryScreen.WorkingArea.Height - _form.Height;
                    if (restingTop > _form.Location.Y)
                    {
                        _form.Invoke(_SetFormLocationEventHandle, _form.Location.X, restingTop);
                    }

                    // 关闭窗体时将窗体向下移动
                    int x = _form.Location.X;
                    int y = _form.Location.Y;
                    int i = 1;
                    // Moves down one pixel per step until the form has dropped by its own height;
                    // from 920 with height 120 the last position is 1039.
                    for (int j = 0; j < _form.Height; j += i)
                    {
                        if (_form.InvokeRequired)
                        {
                            _form.Invoke(_SetFormLocationEventHandle, x, y + j);
                        }
                        else
                        {
                            _form.Location = new Point(x, y + j);
                        }
                    }

                    break;

                // A fade-out; any style other than Style1 or Style2 closes with no animation.
                case RightBottomTipEffective.Style1:
                    if (_form.InvokeRequired)
                    {
                        SetFormOpacityEventHandle _SetFormOpacityEventHandle = new SetFormOpacityEventHandle(this.FormOpacity);
                        _form.Invoke(_SetFormOpacityEventHandle, false, _rightBottomTipParameter.TimeOffsetShowEffectiveStyle);
                    }
                    else
                    {
                        this.FormOpacity(false, _rightBottomTipParameter.TimeOffsetShowEffectiveStyle);
                    }
                    break;
            }

            // Close runs on the UI thread and raises FormClosing, which aborts the worker threads
            // that are still referenced.
            if (_form.InvokeRequired)
            {
                _form.Invoke(_SetFormCloseEventHandle);
            }
            else
            {
                _form.Close();
            }
        }

        #endregion

        #region 窗体效果辅助代理

        /// <summary>
        /// This helper and the two after it each wrap a single form call so they match the delegate
        /// types used with Invoke.
        /// </summary>
        private void SetFormLocation(int x, int y)
        {
            _form.Location = new Point(x, y);
        }

        /// <summary>
        /// 是否刷新窗体
        /// </summary>
        /// <param name="bInvalidateChildren"></param>
        private void SetFormInvalidate(bool bInvalidateChildren)
        {
            _form.Invalidate(bInvalidateChildren);
        }

        private void SetFormClose()
        {
            _form.Close();
        }

        /// <summary>
        /// 窗体透明度
        /// </summary>
        /// <param name="isOpening"></param>
        /// <param name="timeOffset"></param>
        private void FormOpacity(bool isOpening, int timeOffset)
        {
            try
            {
                double subValue;
                double tmpValue;
                // On fade-in it copies the _baseOpacity field; on fade-out it holds the lower
                // limit of 0.1.
                double opacityLimit;
                // Opacity changes by 0.05 each timeOffset ms. Fading from 0 to 0.9999 sets 0
                // through about 0.95 (20 steps) and then the base directly, so a 200 ms offset
                // takes about 4 s. If the form is already at the base, it takes a single step.
                if (isOpening)
                {
                    tmpValue = _form.Opacity;
                    subValue = 0.05;
                    opacityLimit = this._baseOpacity;

                    while (tmpValue <= opacityLimit)
                    {
                        _form.Opacity = tmpValue;
                        Thread.Sleep(timeOffset);
                        // This method runs on the UI thread through Invoke, so DoEvents is what
                        // lets the form repaint between sleeps.
                        System.Windows.Forms.Application.DoEvents();
                        tmpValue += subValue;
                    }
                    _form.Opacity = opacityLimit;
                }
                else
                {
                    tmpValue = _form.Opacity;
                    subValue = -0.05;
                    // The fade stops below 0.1 without setting a final value, so the form stays
                    // faintly visible until Close. From 0.9999 it takes 18 steps and ends near
                    // 0.15.
                    opacityLimit = 0.1;
                    while (tmpValue >= opacityLimit)
                    {
                        _form.Opacity = tmpValue;
                        Thread.Sleep(timeOffset);
                        System.Windows.Forms.Application.DoEvents();
                        tmpValue += subValue;
                        // Ends the fade early once closeThread has reached Stopped.
                        if ((closeThread.ThreadState & System.Threading.ThreadState.Stopped) != 0)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// 右下角弹出参数
    /// </summary>
    public class RightBottomTipParameter
    {
        private Form form;
        private RightBottomTipEffective openStyle;
        private RightBottomTipEffective closeStyle;
        private int timeOffsetShowEffectiveStyle;
        private bool autoClose;
        private int millisecondClose;
        private bool interuptAutoClose;

        /// <summary>
        /// Milliseconds that CloseForm sleeps after the opening finishes, before the close effect.
        /// </summary>
        public int MillisecondClose
        {
            get { return millisecondClose; }
            set { millisecondClose = value; }
        }
        /// <summary>
        /// 是否自动关闭 ： ture
        /// </summary>
        public bool AutoClose
        {
            // When false, Load starts neither closeThread nor the monitor, so the tip stays until
            // it is closed some other way.
            get { return autoClose; }
            set { autoClose = value; }
        }
        /// <summary>
        /// 弹出式窗体展现效果 动画间隔时间
        /// 系统参数（后期配置）
        /// </summary>
        public int TimeOffsetShowEffectiveStyle
        {
            // Milliseconds slept per 0.05 opacity step in Style1 fades; the slides do not use it.
            get { return timeOffsetShowEffectiveStyle; }
            set { timeOffsetShowEffectiveStyle = value; }
        }

        /// <summary>
        /// 关闭后的效果
        /// </summary>
        public RightBottomTipEffective CloseStyle
        {
            // Style2 slides down, Style1 fades out, and any other value closes with no effect.
            get { return closeStyle; }
            set { closeStyle = value; }
        }

        /// <summary>
        /// 展现后时候
        /// </summary>
        public RightBottomTipEffective OpenStyle
        {
            // Style2 slides up, Style1 fades in, and any other value just places the form.
            get { return openStyle; }
            set { openStyle = value; }
        }

        /// <summary>
        /// 对应的窗口
        /// </summary>
        public Form Form
        {
            // Read-only and set only by the constructors; Show throws if it is null.
            get { return form; }
        }

        /// <summary>
        /// 鼠标指针是否移出form后，自动关闭弹出窗口 ：  true
        /// </summary>
        public bool InteruptAutoClose
        {
            // Takes effect only when AutoClose is true; it starts the hover monitor.
            get { return interuptAutoClose; }
            set { interuptAutoClose = value; }
        }

        /// <summary>
        /// 基本效果，展开时渐变至closestyle2,主动关闭后后消失closestyle1
        /// </summary>
        /// <param name="_form">对应的窗口</param>
        public RightBottomTipParameter(Form _form)
        {
            // Defaults: slide up, close by fading after 5000 ms with 200 ms steps, and pause the
            // close while the mouse is over the form.
            form = _form;
            openStyle = RightBottomTipEffective.Style2;
            closeStyle = RightBottomTipEffective.Style1;
            timeOffsetShowEffectiveStyle = 200;
            autoClose = true;
            millisecondClose = 5000;
            interuptAutoClose = true;
        }

        /// <summary>
        /// 自定义效果
        /// </summary>
        /// <param name="_form">对应的窗口</param>
        /// <param name="_openStyle">展开的效果</param>
        /// <param name="_closeStyle">正常关闭的效果</param>
        /// <param name="_timeOffsetShowEffectiveStyle">显示效果动画像素间隔时间</param>
        /// <param name="_autoClose">是否仅仅手动关闭</param>
        /// <param name="_millisecondClose">多少毫秒后自动关闭</param>
        /// <param name="_interuptAutoClose">鼠标指针是否移出form后，自动关闭弹出窗口</param>
        public RightBottomTipParameter(Form _form, RightBottomTipEffective _openStyle, RightBottomTipEffective _closeStyle, int _timeOffsetShowEffectiveStyle, bool _autoClose, int _millisecondClose, bool _interuptAutoClose)
        {
            // Stores the values as given, without any range checks.
            form = _form;
            openStyle = _openStyle;
            closeStyle = _closeStyle;
            timeOffsetShowEffectiveStyle = _timeOffsetShowEffectiveStyle;
            autoClose = _autoClose;
            millisecondClose = _millisecondClose;
            interuptAutoClose = _interuptAutoClose;
        }
    }
}
