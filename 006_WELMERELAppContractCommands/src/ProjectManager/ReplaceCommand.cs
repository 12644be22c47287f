using System;
using NY.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 在当前工程中替换；每替换一个表格调用 ReceiveReplacedInfoFunc，CheckContinueFunc 返回 false 时停止
    /// </summary>
    public class ReplaceCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 范围；替换对话框与工程页对同一范围用了两个名字，故成对同值
        /// </summary>
        public enum ScopeType
        {
            All,
            Brother,
            /// <summary>
            /// These aliases share numbers: Brother and Sibling are 1, Children and Child are 2,
            /// Selected and Current are 3.
            /// </summary>
            Sibling = Brother,
            Children,
            Child = Children,
            Selected,
            Current = Selected
        }

        /// <summary>
        /// Defaults to All (0) when never set.
        /// </summary>
        public ScopeType Scope { get; set; }

        public string Keywords { get; set; }

        public string ReplaceToWords { get; set; }

        /// <summary>
        /// 全字匹配
        /// </summary>
        public bool ExactMatch { get; set; }

        /// <summary>
        /// Both flags default to false, so the sender must set the places to replace in.
        /// </summary>
        public bool ReplaceOnTitle { get; set; }

        public bool ReplaceOnCell { get; set; }

        public Action<Info> ReceiveReplacedInfoFunc { get; set; }

        public XFunc<bool> CheckContinueFunc { get; set; }
    }
}
