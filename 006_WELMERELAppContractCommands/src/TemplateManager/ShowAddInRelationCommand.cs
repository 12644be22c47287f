/*
 * Bus command carrying only the id of the relation to change.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 在主版信息项中修改关联主体
    /// </summary>
    public class ShowAddInRelationCommand : Command
    {
        public string RelationId { get; set; }
    }
}
