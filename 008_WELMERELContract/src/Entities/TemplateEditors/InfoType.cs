using System.ComponentModel;

namespace WELMEREL.Contract.Entities.TemplateEditors
{
    /// <summary>
    /// Kinds of Templet rows. The Type column holds the member name (read ignoring case), so the
    /// names are those the template files were written with.
    /// </summary>
    public enum InfoType
    {
        [Description("目录")]
        folder,
        [Description("检验批")]
        jian,
        [Description("施工")]
        shi,
        [Description("示例")]
        li,
        [Description("分部（子分部）汇总")]
        bu,
        [Description("子分部汇总")]
        zi,
        [Description("分项汇总")]
        xiang,
        [Description("其他")]
        other,
        [Description("质量控制")]
        zlkz,
        [Description("安全功能")]
        aqgn,
        [Description("观感验收")]
        ggys,
        [Description("附件")]
        otherFile,
        [Description("原始记录")]
        yuan
    }
}
