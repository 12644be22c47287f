/*
 * Carries two key strings as a bus command: one for generating tokens and one for verifying token
 * signatures.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.AccessTokens
{
    public class StoreAccessTokenCommand : Command
    {
        /// <summary>
        /// 用于生成token的密钥
        /// </summary>
        public string TokenKey { get; set; }

        /// <summary>
        /// 用于验证token签名的密钥
        /// </summary>
        public string SignKey { get; set; }
    }
}
