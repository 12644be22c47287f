using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// The handler fills ReturnUserInfo; callers read it after sending, and it stays null if no
    /// handler sets it.
    /// </summary>
    public class GetUserInfoCommand : Command
    {
        /// <summary>
        /// Snapshot of the logged-in user: login type, account, user name and current device id.
        /// </summary>
        public class UserInfo
        {
            /// <summary>
            /// 登录类型，正式登录还是试用登录
            /// </summary>
            public Models.LoginType LoginType { get; set; }
            /// <summary>
            /// 登录帐号
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 用户名
            /// </summary>
            public string UserName { get; set; }
            /// <summary>
            /// 当前设备标记
            /// </summary>
            public string HardwareId { get; set; }
        }

        /// <summary>
        /// 返回用户信息
        /// </summary>
        public UserInfo ReturnUserInfo { get; set; }
    }
}
