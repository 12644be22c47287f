namespace WELMEREL.AppContract.Commands.AppData
{
    /// <summary>
    /// 记录一次登录的用户名和密码码
    /// </summary>
    public class SaveLoginUserDataCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Both properties are null unless the sender sets them.
        /// </summary>
        public string UserName { get; set; }

        public string PasswordCode { get; set; }
    }
}
