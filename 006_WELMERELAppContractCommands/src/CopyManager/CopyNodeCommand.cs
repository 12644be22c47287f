/*
 * Carries the NodeModel list to copy and an XAction CutAction, both null unless set.
 */
using NY.Common.Bus;
using NY.Common.Delegates;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 复制结点命令（为了解决多窗口场景下复制源不一致问题）
    /// </summary>
    public class CopyNodeCommand : NY.Common.Bus.Command
    {
        public List<NodeModel> Nodes { get; set; }

        public XAction CutAction { get; set; }
    }
}
