using System;

namespace WELMEREL.Contract.Entities.Projects
{
    /// <summary>
    /// A project tree node; Deleted marks it as removed instead of erasing it, and DeleteDateTime
    /// is null until then.
    /// </summary>
    public class Info
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public string MbUri { get; set; }
        public bool Deleted { get; set; }
        public DateTime? DeleteDateTime { get; set; }
    }

    /// <summary>
    /// Shares its Id with the project Info it belongs to.
    /// </summary>
    public class InfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    /// <summary>
    /// Links the Info named by InfoId to another Info; DateDiffer is nullable, so null is distinct
    /// from zero.
    /// </summary>
    public class InfoRelation
    {
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string RelationInfoId { get; set; }
        public int? DateDiffer { get; set; }
        public int SortNo { get; set; }
    }

    /// <summary>
    /// A file attached to a project Info; it is soft-deleted like Info.
    /// </summary>
    public class SubInfo
    {
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        public SubInfoType SubInfoType { get; set; }
        public string FilePath { get; set; }
        public int SortNo { get; set; }
        public bool Deleted { get; set; }
        public DateTime? DeleteDateTime { get; set; }
    }

    /// <summary>
    /// Shares its Id with the SubInfo it belongs to.
    /// </summary>
    public class SubInfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    public class TagValue
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
