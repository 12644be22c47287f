/*
 * Payload-free bus command; sending it is the request to add a login count.
 */
namespace WELMEREL.AppContract.Commands.UserSession
{
    public class AddLoginTimesCommand : NY.Common.Bus.Command
    {

    }
}
