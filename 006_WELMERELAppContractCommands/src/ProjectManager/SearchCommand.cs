using System;
using NY.Common.Delegates;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 在当前工程中搜索；每找到一个表格调用 ReceiveSearchedInfoCallback，CheckContinueFunc 返回 false 时停止
    /// </summary>
    public class SearchCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Both flags below default to false, so a sender must set the ones it wants.
        /// </summary>
        public string Keywords { get; set; }

        public bool SearchOnTitle { get; set; }

        public bool SearchOnCell { get; set; }

        public Action<Info> ReceiveSearchedInfoCallback { get; set; }

        public XFunc<bool> CheckContinueFunc { get; set; }
    }
}
