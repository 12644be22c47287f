using LANRIVEX.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    /// <summary>
    /// The handler returns a command info for opening the course page.
    /// </summary>
    public class OpenCourseCommand : LANRIVEX.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
