/*
 * Lists tag kinds, each with display text in a Description attribute; None is zero, so an unset
 * TagType reads as None.
 */
using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Tags
{
    public enum TagType
    {
        [Description("空节点")]
        None = 0,

        [Description("链接")]
        Link = 1,

        [Description("单元格变量")]
        Cell = 2,

        [Description("区域变量")]
        Area = 3,

        [Description("公式")]
        Formula = 4,

        /// <summary>
        /// A value of its own, not Link | Cell, which would be 3, the value of Area.
        /// </summary>
        [Description("链接和单元格变量")]
        LinkAndCell = 5
    }
}
