/*
 * Show request carrying Content as a byte array, null unless set.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 显示Cell2命令
    /// </summary>
    public class ShowCell2Command : NY.Common.Bus.Command
    {
        public byte[] Content { get; set; }
    }
}
