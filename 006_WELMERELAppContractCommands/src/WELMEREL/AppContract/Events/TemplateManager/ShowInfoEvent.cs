namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 显示模板表格
    /// </summary>
    public class ShowInfoEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the template table to show, along with its name.
        /// </summary>
        public string InfoId { get; set; }

        public string InfoName { get; set; }
    }
}
