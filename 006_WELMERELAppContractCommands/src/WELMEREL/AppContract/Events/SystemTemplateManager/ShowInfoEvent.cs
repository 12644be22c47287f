namespace WELMEREL.AppContract.Events.SystemTemplateManager
{
    /// <summary>
    /// 显示系统模板表格
    /// </summary>
    public class ShowInfoEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the system template table to show, along with its name.
        /// </summary>
        public string InfoId { get; set; }

        public string InfoName { get; set; }
    }
}
