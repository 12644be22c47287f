namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    /// <summary>
    /// 获取用户主页地址命令
    /// </summary>
    public class GetUserHomePageUrlCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 获取的地址
        /// </summary>
        public string ReturnUrl { get; set; }
    }
}
