/*
 * Output-only command: ReturnCommandInfo stays null until something assigns it.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    public class OpenGcYunCommand : NY.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
