using NY.Common.Bus;

namespace FENSATRA.App.Events.Project
{
    /// <summary>
    /// Announces that an item's stored content was replaced; Content holds the new bytes as one
    /// array.
    /// </summary>
    public class UpdateInfoContentEvent : Event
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
        /// 内容
        /// </summary>
        public byte[] Content { get; set; }
    }
}
