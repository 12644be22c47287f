namespace WELMEREL.AppContract.Events.MainManager
{
    /// <summary>
    /// 左侧页签改变
    /// </summary>
    public class LeftTabChangeEvent : NY.Common.Bus.Event
    {
        public LeftTabChangeEvent(Page visiblePage)
        {
            this.VisiblePage = visiblePage;
        }

        public enum Page
        {
            Left1,
            Left2,
            Left3,
            /// <summary>
            /// The aliases share the values 0 to 2 with Left1 to Left3, so Tree equals Left1.
            /// </summary>
            Tree = Left1,
            ProjectTrashForm = Left2,
            UserManual = Left3
        }

        public Page VisiblePage { get; set; }
    }
}
