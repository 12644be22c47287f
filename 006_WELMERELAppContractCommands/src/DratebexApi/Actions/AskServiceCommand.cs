/*
 * Request whose only member, ReturnCommandInfo, is an output slot, null until set.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    public class AskServiceCommand : NY.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
