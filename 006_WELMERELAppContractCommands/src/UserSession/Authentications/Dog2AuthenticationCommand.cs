namespace WELMEREL.AppContract.Commands.UserSession.Authentications
{
    /// <summary>
    /// 数据狗2登录；狗号前缀表示版本和省份
    /// </summary>
    public class Dog2AuthenticationCommand : NY.Common.Bus.Command
    {
        public string DogNumber { get; set; }

        /// <summary>
        /// The three fields match GetLoginUserInfoCommand.Dog2LoginUserInfo.
        /// </summary>
        public string HardwareId { get; set; }

        public string ApiSignKey { get; set; }
    }
}
