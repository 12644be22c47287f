namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 显示工程表格
    /// </summary>
    public class ShowInfoEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the project table to show; InfoName is its display name.
        /// </summary>
        public string InfoId { get; set; }

        public string InfoName { get; set; }
    }
}
