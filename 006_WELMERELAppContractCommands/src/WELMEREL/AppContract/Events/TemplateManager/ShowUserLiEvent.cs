namespace WELMEREL.AppContract.Events.TemplateManager
{
    /// <summary>
    /// 显示模板表格下的个人理由
    /// </summary>
    public class ShowUserLiEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the personal reason under the template table, along with its name.
        /// </summary>
        public string LiId { get; set; }

        public string LiName { get; set; }
    }
}
