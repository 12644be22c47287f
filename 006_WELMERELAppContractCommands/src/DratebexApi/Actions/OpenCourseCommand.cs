/*
 * Request without inputs whose CommandInfo reply lands in ReturnCommandInfo.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    public class OpenCourseCommand : NY.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
