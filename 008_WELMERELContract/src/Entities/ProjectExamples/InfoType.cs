/*
 * Enumerates nine info kinds for project examples, numbered 1 through 9, each tagged with a
 * DescriptionAttribute label that can be read through reflection.
 */
namespace WELMEREL.Contract.Entities.ProjectExamples
{
    using System.ComponentModel;

    /// <summary>
    /// 信息类型（1:目录；2：检验批；3：施工；4：分部；5：子分部；6：分项；7：质控核查资料；8：安全和功能检测；9：观感检查）
    /// </summary>
    public enum InfoType
    {
        /// <summary>
        /// Numbering starts at 1, so default(InfoType), which is 0, matches no member and fails
        /// Enum.IsDefined.
        /// </summary>
        [Description("目录")]
        Folder = 1,

        [Description("检验批")]
        Jian = 2,

        [Description("施工")]
        Shi = 3,

        [Description("分部")]
        Bu = 4,

        [Description("子分部")]
        Zi =  5,

        [Description("分项")]
        Xiang = 6,

        /// <summary>
        /// 质控核查资料（质量验收记录）
        /// </summary>
        [Description("质控")]
        Zlkz = 7,

        /// <summary>
        /// 安全和功能检测资料（安全和功能检验）
        /// </summary>
        [Description("安全")]
        Aqgn = 8,

        [Description("观感")]
        Ggys = 9

    }
}
