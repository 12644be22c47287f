namespace WELMEREL.AppContract.Commands.UserSession.Authentications
{
    /// <summary>
    /// 网络登录
    /// </summary>
    public class NetAuthenticationCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// LoginName and UserName match the fields of GetLoginUserInfoCommand.NetLoginUserInfo.
        /// </summary>
        public string LoginName { get; set; }

        public string UserName { get; set; }
    }
}
