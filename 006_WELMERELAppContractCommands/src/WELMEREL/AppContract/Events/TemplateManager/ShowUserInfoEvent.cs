/*
 * Bus event that names an info by InfoId, where InfoName matters only on the create path.
 */
namespace WELMEREL.AppContract.Events.TemplateManager
{
    public class ShowUserInfoEvent : NY.Common.Bus.Event
    {
        public string InfoId { get; set; }

        /// <summary>
        /// 当是创建新的信息的时候此节点才会起作用
        /// </summary>
        public string InfoName { get; set; }
    }
}
