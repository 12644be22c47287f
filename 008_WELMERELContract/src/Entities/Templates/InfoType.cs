/*
 * Lists template node kinds 1 to 9 with Description display text, matching the other InfoType
 * enums by name and value.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Templates
{
    /// <summary>
    /// No member is zero, so a default value names no kind.
    /// </summary>
    public enum InfoType
    {
        [Description("目录")]
        Folder = 1,

        [Description("检验批")]
        Jian = 2,

        [Description("施工")]
        Shi = 3,

        [Description("分部")]
        Bu = 4,

        [Description("子分部")]
        Zi = 5,

        [Description("分项")]
        Xiang = 6,

        [Description("质控")]
        Zlkz = 7,

        [Description("安全")]
        Aqgn = 8,

        [Description("观感")]
        Ggys = 9
    }
}
