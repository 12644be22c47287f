/*
 * Command with one output, ReturnCommandInfo, which reads null until assigned.
 */
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Actions
{
    public class BuyCommand : NY.Common.Bus.Command
    {
        public CommandInfo ReturnCommandInfo { get; set; }
    }
}
