using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserSession.UserStates
{
    /// <summary>
    /// 更新用户状态（键值都是字符串）；已有键的值改变时广播 UserStateChangeEvent
    /// </summary>
    public class UpdateUserStateCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Sending a value that has not changed raises no UserStateChangeEvent.
        /// </summary>
        public Dictionary<string, string> UserStates { get; set; }
    }
}
