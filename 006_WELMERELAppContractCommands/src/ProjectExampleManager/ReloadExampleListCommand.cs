/*
 * Bus command that asks for the example list to be reloaded, with an optional example to open and
 * a completion callback.
 */
using System;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    public class ReloadExampleListCommand : Command
    {
        /// <summary>
        /// 加载完成后将会打开此实例
        /// </summary>
        public string OpenExampleId { get; set; }

        /// <summary>
        /// This is the library's own delegate type, written in full because both System and
        /// NY.Common.Delegates are imported.
        /// </summary>
        public NY.Common.Delegates.Action CompletedAction { get; set; }
    }
}
