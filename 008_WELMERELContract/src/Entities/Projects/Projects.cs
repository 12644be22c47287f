/*
 * Row shapes for a project: a tree of Info items linked by ParentId, with their cell bytes kept in
 * InfoCellContent and links between them in InfoRelation. SubInfo items sit under an Info and keep
 * their own bytes, and tag values pair a TagId with content. Info and SubInfo both mark deletion
 * with a flag and an optional time.
 */
using System;

namespace WELMEREL.Contract.Entities.Projects
{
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

        /// <summary>
        /// 创建人；二次表单类型；关联来源的表格内容；所在工程文件（都不存库）
        /// </summary>
        public string CjrId { get; set; }
        /// <summary>
        /// Left at its default, SecondFormType is None, because that member is 0.
        /// </summary>
        public SecondFormType SecondFormType { get; set; }
        public byte[] LinkedFromContent { get; set; }
        public string ProjectFilePath { get; set; }

        /// <summary>
        /// 类型的中文名（[Description]）
        /// </summary>
        public static string InfoType2Name(InfoType infoType) => NY.Common.Utils.EnumUtils.GetDisplay(infoType);
    }

    /// <summary>
    /// 二次表单类型：QianZhuangJian 的数量接着前一张同类表自动计算
    /// </summary>
    public enum SecondFormType
    {
        /// <summary>
        /// Casts between int and this enum depend on these explicit values, so renumbering changes
        /// what an existing 0 or 1 means.
        /// </summary>
        None = 0,
        QianZhuangJian = 1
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
        public int? DateDiffer { get; set; }
        public int SortNo { get; set; }
    }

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

    public class SubInfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    /// <summary>
    /// Same TagId and Content shape as the TagValue classes in Tags and UserSettings, but a
    /// distinct type, so values must be copied across field by field.
    /// </summary>
    public class TagValue
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
