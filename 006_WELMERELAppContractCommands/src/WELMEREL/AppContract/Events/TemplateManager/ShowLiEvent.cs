/*
 * Bus event that carries a Li's id and display name together.
 */
namespace WELMEREL.AppContract.Events.TemplateManager
{
    public class ShowLiEvent : NY.Common.Bus.Event
    {
        public string LiId { get; set; }

        public string LiName { get; set; }
    }
}
