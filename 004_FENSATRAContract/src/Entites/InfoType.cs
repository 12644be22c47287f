/*
 * Lists the node types used by project and template rows, each with a Description attribute that
 * can be read through reflection. No explicit values are given, so the members take 0 through 12
 * in declaration order, and inserting or reordering a member shifts every later number.
 */
using System.ComponentModel;
namespace FENSATRA.Contract.Entites
{
    /// <summary>
    /// 项目表或模版表中的列类型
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
