/*
 * Bus command with no input; ReturnTimes holds the login count.
 */
namespace WELMEREL.AppContract.Commands.UserSession
{
    public class GetLoginTimesCommand : NY.Common.Bus.Command
    {
        public int ReturnTimes { get; set; }
    }
}
