using LANRIVEX.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    /// <summary>
    /// The handler returns a command info for the service action.
    /// </summary>
    public class AskServiceCommand : LANRIVEX.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
