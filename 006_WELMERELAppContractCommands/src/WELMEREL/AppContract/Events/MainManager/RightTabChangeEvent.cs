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
            TreeView,
            SystemTemplate,
            Relation,
        设计者主页
        }

        public Page VisiblePage { get; set; }
    }
}
