/*
 * Sends a Token and SignKey and receives a list of CommandInfo in ReturnCommandInfos.
 */
using System.Collections.Generic;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    public class Report2Command : NY.Common.Bus.Command
    {
        public string Token { get; set; }

        public string SignKey { get; set; }

        public List<CommandInfo> ReturnCommandInfos { get; set; }
    }
}
