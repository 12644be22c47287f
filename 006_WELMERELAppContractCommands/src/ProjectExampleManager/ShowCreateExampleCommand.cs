/*
 * Bus command that supplies a default name for a new example and a callback taking a string.
 */
using System;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    //创建一个新的实例
    public class ShowCreateExampleCommand : Command
    {
        public string DefaultExampleName { get; set; }

        /// <summary>
        /// Here Action is System.Action&lt;string&gt;, since only System provides Action in this
        /// file.
        /// </summary>
        public Action<string> CompletedAction { get; set; }
    }
}
