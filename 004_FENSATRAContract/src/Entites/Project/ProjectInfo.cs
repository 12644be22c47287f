using System;

namespace FENSATRA.Contract.Entites.Project
{
    /// <summary>
    /// One node of a project record tree, linked to its parent through ParentId.
    /// </summary>
    public class ProjectInfo
    {
        public string Id { get; set; }
        public byte[] Content { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Decides how the node is handled, for example whether it has Content or a FilePath.
        /// </summary>
        public InfoType Type { get; set; }
        /// <summary>
        /// 排序号，相同排序号按照名称排
        /// </summary>
        public int SortNo { get; set; }
        public string ParentId { get; set; }
        public string JianBu { get; set; }
        public string JianNo { get; set; }
        public string FilePath { get; set; }
    }
}
