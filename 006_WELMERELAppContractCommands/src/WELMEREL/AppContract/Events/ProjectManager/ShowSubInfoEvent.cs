namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 显示工程子表
    /// </summary>
    public class ShowSubInfoEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the sub-table to show; SubInfoName is its display name.
        /// </summary>
        public string SubInfoId { get; set; }

        public string SubInfoName { get; set; }
    }
}
