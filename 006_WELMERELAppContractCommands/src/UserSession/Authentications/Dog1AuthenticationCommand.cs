namespace WELMEREL.AppContract.Commands.UserSession.Authentications
{
    /// <summary>
    /// 数据狗1登录
    /// </summary>
    public class Dog1AuthenticationCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// LoginName and HardwareId match the fields of GetLoginUserInfoCommand.Dog1LoginUserInfo.
        /// </summary>
        public string LoginName { get; set; }

        public string HardwareId { get; set; }
    }
}
