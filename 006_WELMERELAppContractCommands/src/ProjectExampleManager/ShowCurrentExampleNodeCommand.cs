using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectExampleManager
{
    /// <summary>
    /// 在当前实例管理树根据信息项id定位到节点
    /// </summary>
    public class ShowCurrentExampleNodeCommand : Command
    {
        /// <summary>
        /// 需要定位的信息项节点的id
        /// </summary>
        public string InfoId { get; set; }
    }
}
