/*
 * Bus command with no inputs; ReturnCell holds the AxCell reply, null until set.
 */
using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    /// <summary>
    /// 访问Cell命令
    /// </summary>
    public class AccessCellCommand : NY.Common.Bus.Command
    {
        public AxCell ReturnCell { get; set; }
    }
}
