/*
 * Bus event that names, by InfoId, the info tree node to show.
 */
namespace WELMEREL.AppContract.Events.ProjectManager
{
    public class ShowInfoTreeNodeEvent : NY.Common.Bus.Event
    {
        public string InfoId { get; set; }
    }
}
