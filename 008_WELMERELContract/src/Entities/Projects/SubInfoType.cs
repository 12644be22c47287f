using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Projects
{
    /// <summary>
    /// Bao, Yuan and File take implicit numbers 2, 3 and 4.
    /// </summary>
    public enum SubInfoType
    {
        [Description("施工")]
        Shi = 1,

        [Description("报验单")]
        Bao,

        [Description("原始记录")]
        Yuan,

        [Description("文件")]
        File,

        /// <summary>
        /// Members the handlers and forms use, numbered on from 5.
        /// </summary>
        MultimediaFile,
        YuanBiao,
        BeiZhu,
        BydOriginal,
        Inspect,
        Record,
        OtherFile,
        TuFx,
        YuanXhfsys,
        Waij,
        附图文件
    }
}
