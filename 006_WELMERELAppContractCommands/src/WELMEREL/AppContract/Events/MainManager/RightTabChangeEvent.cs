namespace WELMEREL.AppContract.Events.MainManager
{
    /// <summary>
    /// 右侧页签改变
    /// </summary>
    public class RightTabChangeEvent : NY.Common.Bus.Event
    {
        public RightTabChangeEvent(Page visiblePage)
        {
            this.VisiblePage = visiblePage;
        }

        public enum Page
        {
            Right1,
            Right2,
            Right3,
            Right4,
            Right5,
            /// <summary>
            /// TreeView and Relation take the values 5 and 6, so they differ from every positional
            /// Right entry.
            /// </summary>
            TreeView,
            Relation,
            // 主窗体按位置发布：系统模板页是 Right3，我的表格（设计者主页）是 Right4
            SystemTemplate = Right3,
            设计者主页 = Right4
        }

        public Page VisiblePage { get; set; }
    }
}
