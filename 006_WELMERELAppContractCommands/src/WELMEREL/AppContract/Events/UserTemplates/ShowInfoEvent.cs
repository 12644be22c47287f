namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 显示个人表格
    /// </summary>
    public class ShowInfoEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the personal table to show, along with its name.
        /// </summary>
        public string InfoId { get; set; }

        public string InfoName { get; set; }
    }
}
