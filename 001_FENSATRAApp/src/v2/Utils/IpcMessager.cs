/*
 * Remotable object, derived from MarshalByRefObject, through which another instance asks this
 * running program to open a file or show its window. The hosting code sets the static delegates
 * and the static State, which every proxy shares. Calls act only while State is Preparing;
 * otherwise they return false so the caller knows the request was not handled.
 */
using System;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// ipc消息通知器
    /// 不得修改本类的命名空间
    /// </summary>
    public class IpcMessager : MarshalByRefObject
    {
        public enum StateType
        {
            Wainting = 1,
            Preparing = 2,
            Closeing = 3
        }

        /// <summary>
        /// 打开文件行为
        /// </summary>
        public static Action<string> OpenFileAction { get; set; }
        /// <summary>
        /// 显示窗体的方法
        /// </summary>
        public static NY.Common.Delegates.XAction ShowWindowsAction { get; set; }

        public static StateType State { get; set; }


        /// <summary>
        /// 打开文件
        /// </summary>
        public bool OpenFile(string fileName)
        {
            // True is returned even when OpenFileAction is unset, because the delegate is invoked
            // with a null-conditional call.
            if (State == StateType.Preparing)
            {
                OpenFileAction?.Invoke(fileName);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public bool ShowWindows()
        {
            if (State == StateType.Preparing)
            {
                ShowWindowsAction?.Invoke();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 判断是否正在关闭
        /// </summary>
        public bool CheckIsCloseing()
        {
            // A remote caller can use this to learn that this instance is shutting down.
            return State == StateType.Closeing;
        }
    }
}
