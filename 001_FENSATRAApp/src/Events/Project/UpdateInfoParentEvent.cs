using NY.Common.Bus;

namespace FENSATRA.App.Events.Project
{
    /// <summary>
    /// Announces that an item moved under another parent; carries the new parent id and the item's
    /// sort number there.
    /// </summary>
    public class UpdateInfoParentEvent : Event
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
        /// 父节点Id
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }
    }
}
