namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取登录账号名；未登录时处理者抛出异常
    /// </summary>
    public class GetUserAccountNameCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Set only when a user is logged in; otherwise the handler throws.
        /// </summary>
        public string ReturnAccountName { get; set; }
    }
}
