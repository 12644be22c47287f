/*
 * Payload-free bus command; sending the type itself is the whole request.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    public class ShowBuildingCommand : Command
    {
    }
}
