using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Tags
{
    public enum TagCategory
    {
        [Description("工程概况")]
        A = 1,

        [Description("验收结论")]
        B,

        /// <summary>
        /// No C member exists, so D is 3 and E is 4.
        /// </summary>
        [Description("分部信息")]
        D,

        [Description("其他设置")]
        E,

        /// <summary>
        /// Members the forms use, numbered on from 5.
        /// </summary>
        LingTi,
        LieBiao
    }
}
