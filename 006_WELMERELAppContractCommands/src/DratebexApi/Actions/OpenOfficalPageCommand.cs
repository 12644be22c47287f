/*
 * Single output field ReturnCommandInfo, null until set, and no inputs.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    public class OpenOfficalPageCommand : NY.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
