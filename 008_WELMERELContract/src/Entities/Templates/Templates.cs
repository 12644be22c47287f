/*
 * Row shapes for the template library: a Set keyed by Code, and Info items that name their set
 * through SetCode and form a tree through ParentId. Li rows sit under an Info, and the cell bytes
 * of both are kept apart in InfoCellContent and LiCellContent.
 */
using System;

namespace WELMEREL.Contract.Entities.Templates
{
    public class InfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    public class Info
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string OriginalId { get; set; }
        public string SetCode { get; set; }
        public string InfoUri { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public string XiangInfoUri { get; set; }
    }

    public class Set
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        public DateTime GetDateTime { get; set; }
        /// <summary>
        /// ProvinceId and ProfessionId are nullable here, unlike the int fields of the user
        /// settings rows, so a set need not belong to any one province or profession.
        /// </summary>
        public int? ProvinceId { get; set; }
        public int? ProfessionId { get; set; }
        public int SortNo { get; set; }
    }

    public class Li
    {
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string Path { get; set; }
        public string FolderName { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
    }

    public class LiCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
