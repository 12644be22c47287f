using System.Collections.Generic;
using NY.Common.Bus;
using NY.Common.Delegates;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// 复制管理：各窗口共用一份复制数据；剪切时源结点的删除留到粘贴后执行
    /// </summary>
    class CopyManagerCommandHandlers :
        ICommandHandler<CopyNodeCommand>,
        ICommandHandler<GetCopyNodesCommand>,
        ICommandHandler<CheckHadCopyDataCommand>,
        ICommandHandler<CheckNeedCutCommand>,
        ICommandHandler<ClearCopyDataCommand>,
        ICommandHandler<DoCutIfNeedCommand>
    {
        /// <summary>
        /// One buffer per handler instance, shared by every window that sends these commands.
        /// </summary>
        private List<NodeModel> _nodes;
        private XAction _cutAction;

        public CopyManagerCommandHandlers()
        {
        }

        public void Handle(CopyNodeCommand command)
        {
            // A new copy replaces both fields, so copying without a CutAction drops any pending
            // cut.
            this._nodes = command.Nodes;
            this._cutAction = command.CutAction;
        }

        public void Handle(GetCopyNodesCommand command)
        {
            command.ReturnNodes = this._nodes;
        }

        public void Handle(CheckHadCopyDataCommand command)
        {
            // Gives false for both a null and an empty node list.
            command.ReturnStatus = this._nodes?.Count > 0;
        }

        public void Handle(CheckNeedCutCommand command)
        {
            command.ReturnStatus = this._cutAction != null;
        }

        /// <summary>
        /// 只清复制数据；待剪切的动作由 DoCutIfNeedCommand 执行
        /// </summary>
        public void Handle(ClearCopyDataCommand command)
        {
            this._nodes = null;
        }

        public void Handle(DoCutIfNeedCommand command)
        {
            // Cleared before invoking, so the cut runs at most once even if it throws or sends
            // DoCutIfNeedCommand again.
            var cutAction = this._cutAction;
            this._cutAction = null;
            cutAction?.Invoke();
        }
    }
}
