using System;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 显示工程管理；打开工程后以工程文件路径调用 OpenProjectAction
    /// </summary>
    public class ShowProjectManagerCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Defaults to false, so deletion stays off unless a sender turns it on.
        /// </summary>
        public bool DeleteEnabled { get; set; }

        public Action<string> OpenProjectAction { get; set; }
    }
}
