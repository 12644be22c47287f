/*
 * Bus command for editing an existing relation, identified by RelationId, with a FinishAction
 * callback.
 */
using System;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 修改一个关联信息
    /// </summary>
    public class ShowEditRelationCommand : Command
    {
        /// <summary>
        /// 需要修改的关联的InnerId
        /// </summary>
        public string RelationId { get; set; }

        /// <summary>
        /// Written in full because System and NY.Common.Delegates both bring an Action into scope.
        /// </summary>
        public NY.Common.Delegates.Action FinishAction { get; set; }
    }
}
