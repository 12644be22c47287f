/*
 * Bus command that opens relation creation and calls FinishAction when it is done.
 */
using System;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 打开创建一个信息的关联属性
    /// </summary>
    public class ShowCreateRelationCommand : Command
    {
        /// <summary>
        /// Library delegate type, qualified so it does not clash with System.Action.
        /// </summary>
        public NY.Common.Delegates.Action FinishAction { get; set; }
    }
}
