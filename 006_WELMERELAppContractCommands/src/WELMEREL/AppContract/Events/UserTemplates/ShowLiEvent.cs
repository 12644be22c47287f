namespace WELMEREL.AppContract.Events.UserTemplates
{
    /// <summary>
    /// 显示个人理由
    /// </summary>
    public class ShowLiEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Id of the personal reason to show, along with its name.
        /// </summary>
        public string LiId { get; set; }

        public string LiName { get; set; }
    }
}
