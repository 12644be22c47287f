namespace WELMEREL.AppContract.Events.ProjectExampleManager
{
    /// <summary>
    /// 显示工程实例表格
    /// </summary>
    public class ShowInfoEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the project example table to show; InfoName is its display name.
        /// </summary>
        public string InfoId { get; set; }

        public string InfoName { get; set; }
    }
}
