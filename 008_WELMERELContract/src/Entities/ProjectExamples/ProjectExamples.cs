/*
 * Row shapes for example data. An Example has Info items tied to it by ExampleId and arranged as a
 * tree by ParentId. The cell bytes of those items are held apart in InfoCellContent, text parts
 * are keyed by InfoId, and InfoRelation links one Info to another.
 */
using System;

namespace WELMEREL.Contract.Entities.ProjectExamples
{
    public class Example
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class InfoPart
    {
        public string InfoId { get; set; }
        public string Content { get; set; }

    }

    public class Info
    {
        public string Id { get; set; }
        public string ExampleId { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public string MbUri { get; set; }
        /// <summary>
        /// Deletion is a flag on the row, with an optional DeleteDateTime.
        /// </summary>
        public bool Deleted { get; set; }
        public DateTime? DeleteDateTime { get; set; }
    }

    public class InfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    public class InfoRelation
    {
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string RelationInfoId { get; set; }
        /// <summary>
        /// Marked Obsolete, so any use draws a compiler warning; Projects.InfoRelation has the same
        /// fields without it.
        /// </summary>
        [Obsolete]
        public string FolderName { get; set; }
        public int? DateDiffer { get; set; }
        public int SortNo { get; set; }
    }
}
