using NY.Common.Bus;

namespace FENSATRA.App.Events.Project
{
    /// <summary>
    /// Announces a rename of an item; unlike UpdateInfoEvent it carries only the new name.
    /// </summary>
    public class UpdateInfoNameEvent : Event
    {
        /// <summary>
        /// 项目DB文件
        /// </summary>
        public string ProjectDBPath { get; set; }

        /// <summary>
        /// 信息id
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
