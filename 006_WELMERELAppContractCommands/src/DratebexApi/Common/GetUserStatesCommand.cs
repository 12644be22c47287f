/*
 * Query whose ReturnUserStates output is a string-to-string dictionary, null until set.
 */
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    /// <summary>
    /// 用户状态列表获取命令
    /// </summary>
    public class GetUserStatesCommand : NY.Common.Bus.Command
    {
        public Dictionary<string, string> ReturnUserStates { get; set; }
    }
}
