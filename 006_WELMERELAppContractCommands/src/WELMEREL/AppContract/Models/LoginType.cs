namespace WELMEREL.AppContract.Models
{
    /// <summary>
    /// Values are explicit, so the numbers stay stable if members are reordered.
    /// </summary>
    public enum LoginType
    {
        Network = 0,
        Dog1 = 1,
        Dog2 = 2,
        NetLogin = 3,
        Dog1Login = 4,
        Dog2Login = 5,
        /// <summary>
        /// 匿名（未登录）
        /// </summary>
        Anonymous = 6,
        /// <summary>
        /// 匿名，网络出错
        /// </summary>
        AnonymousErrorNetwork = 7
    };
}
