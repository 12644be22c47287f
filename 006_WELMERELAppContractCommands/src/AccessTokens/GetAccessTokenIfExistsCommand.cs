using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.AccessTokens
{
    /// <summary>
    /// Same reply shape as GetAccessTokenCommand, but the keys come back only if already stored;
    /// the name suggests callers should not expect new keys to be created here.
    /// </summary>
    public class GetAccessTokenIfExistsCommand : Command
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
