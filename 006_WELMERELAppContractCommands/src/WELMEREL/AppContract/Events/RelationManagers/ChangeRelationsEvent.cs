/*
 * Bus event with no data; its type alone signals that relations changed.
 */
namespace WELMEREL.AppContract.Events.RelationManagers
{
    public class ChangeRelationsEvent : NY.Common.Bus.Event
    {
       
    }
}
