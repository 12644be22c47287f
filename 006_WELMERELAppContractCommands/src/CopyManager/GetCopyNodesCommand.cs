/*
 * Query whose ReturnNodes output has the same NodeModel list type as CopyNodeCommand's Nodes
 * input.
 */
using NY.Common.Bus;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 获取复制结点命令（为了解决多窗口场景下复制源不一致问题）
    /// </summary>
    public class GetCopyNodesCommand : NY.Common.Bus.Command
    {
        public List<NodeModel> ReturnNodes { get; set; }
    }
}
