/*
 * Lists login modes as fixed integer values; each *Login member equals its base member, such as
 * Dog1Login and Dog1, so ToString may return either name.
 */
namespace WELMEREL.AppContract.Models
{
    public enum LoginType
    {
        Network = 0,
        Dog1 = 1,
        Dog2 = 2,
        // 会话处理者使用的名称
        NetLogin = Network,
        Dog1Login = Dog1,
        Dog2Login = Dog2,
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
