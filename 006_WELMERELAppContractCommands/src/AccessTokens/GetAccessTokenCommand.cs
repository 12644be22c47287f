using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.AccessTokens
{
    /// <summary>
    /// 设备和后台的访问令牌
    /// </summary>
    public class GetAccessTokenCommand : Command
    {
        /// <summary>
        /// 返回的结果
        /// </summary>
        public ResultInfo ReturnResult { get; set; }

        /// <summary>
        /// 返回的结果
        /// </summary>
        public class ResultInfo
        {
            /// <summary>
            /// 用于生成token的密钥
            /// </summary>
            public string TokenKey { get; set; }

            /// <summary>
            /// 用于验证token签名的密钥
            /// </summary>
            public string SignKey { get; set; }
        };
    }
}
