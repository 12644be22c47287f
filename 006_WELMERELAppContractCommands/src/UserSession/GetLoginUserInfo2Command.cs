using WELMEREL.AppContract.Models;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取登录用户信息；未登录时 ReturnUserInfo 为 null
    /// </summary>
    public class GetLoginUserInfo2Command : NY.Common.Bus.Command
    {
        public class UserInfo
        {
            /// <summary>
            /// 登录类型
            /// </summary>
            public LoginType LoginType { get; set; }
            /// <summary>
            /// 登录帐号（Dog2 为狗号）
            /// </summary>
            public string LoginName { get; set; }
            public string UserName { get; set; }
            /// <summary>
            /// 当前设备标记
            /// </summary>
            public string HardwareId { get; set; }
        }

        public UserInfo ReturnUserInfo { get; set; }
    }
}
