using NY.Common.Bus;

namespace FENSATRA.App.Events.Project
{
    /// <summary>
    /// 删除项目信息事件
    /// </summary>
    public class DeleteInfoEvent : Event
    {
        /// <summary>
        /// 项目DB文件
        /// </summary>
        public string ProjectDBPath { get; set; }

        /// <summary>
        /// 信息id
        /// </summary>
        public string InfoId { get; set; }
    }
}
