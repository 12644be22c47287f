/*
 * Bus command that opens the example manager with delete and rename each switched on or off, plus
 * a string callback.
 */
using System;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    /// <summary>
    /// 打开实例管理器
    /// </summary>
    public class ShowManagerCommand : Command
    {
        public bool DeleteEnabled { get; set; }
        public bool RenameEnabled { get; set; }

        /// <summary>
        /// System.Action&lt;string&gt;, and its argument is whatever string the handler passes
        /// back.
        /// </summary>
        public Action<string> CompletedAction { get; set; }
    }
}
