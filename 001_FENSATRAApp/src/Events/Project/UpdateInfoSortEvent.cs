using NY.Common.Bus;

namespace FENSATRA.App.Events.Project
{
    /// <summary>
    /// Announces a reordering of an item among its siblings; only the sort number changes, the
    /// parent stays.
    /// </summary>
    public class UpdateInfoSortEvent : Event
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
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }
    }
}
