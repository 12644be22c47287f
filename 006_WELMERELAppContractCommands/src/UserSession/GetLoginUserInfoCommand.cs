using WELMEREL.AppContract.Models;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取登录信息；未登录时 ReturnResult 为 null
    /// </summary>
    public class GetLoginUserInfoCommand : NY.Common.Bus.Command
    {
        public class NetLoginUserInfo
        {
            public string LoginName { get; set; }
            public string UserName { get; set; }
        }

        public class Dog1LoginUserInfo
        {
            public string LoginName { get; set; }
            public string HardwareId { get; set; }
        }

        public class Dog2LoginUserInfo
        {
            public string DogNumber { get; set; }
            public string HardwareId { get; set; }
            public string ApiSignKey { get; set; }
        }

        /// <summary>
        /// 按 LoginType 只有对应的一项有值
        /// </summary>
        public class ResultInfo
        {
            /// <summary>
            /// Decides which of the three info properties below is set; the other two are null.
            /// </summary>
            public LoginType LoginType { get; set; }
            public NetLoginUserInfo NetLoginUserInfo { get; set; }
            public Dog1LoginUserInfo Dog1LoginUserInfo { get; set; }
            public Dog2LoginUserInfo Dog2LoginUserInfo { get; set; }
        }

        /// <summary>
        /// Null when no one is logged in, so check it before reading LoginType.
        /// </summary>
        public ResultInfo ReturnResult { get; set; }
    }
}
