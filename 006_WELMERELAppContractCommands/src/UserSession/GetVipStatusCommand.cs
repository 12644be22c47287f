/*
 * Bus command with no input; ReturnIsVip carries the VIP check back.
 */
namespace WELMEREL.AppContract.Commands.UserSession
{
    public class GetVipStatusCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// true表示为Vip版本
        /// </summary>
        public bool ReturnIsVip { get; set; }
    }
}
