/*
 * Bus command whose only member is a finish callback, marked Obsolete so every use raises a
 * compiler warning.
 */
using System;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    [Obsolete("有没有在用?")]
    public class BuildBydForAllCommand : Command
    {
        /// <summary>
        /// Written in full because a bare Action would be ambiguous between System and
        /// NY.Common.Delegates.
        /// </summary>
        public NY.Common.Delegates.Action FinishAction { get; set; }
    }
}
