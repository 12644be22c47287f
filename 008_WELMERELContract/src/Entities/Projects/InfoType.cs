using System.ComponentModel;

namespace WELMEREL.Contract.Entities.Projects
{
    /// <summary>
    /// Kinds of project tree items. Values start at 1, so a default of 0 matches no member; names
    /// and numbers equal both other InfoType enums.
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
        Ggys = 9,

        /// <summary>
        /// Members the forms use, numbered on from 10. Names are read (image keys, copy by name), so each kind has one name.
        /// </summary>
        WholeProject = 10,
        Table,
        Stat1,
        Stat2,
        JianV3,
        JianV4,
        RelationTable,
        Info,
        Text,
        TableHeaderInfo,
        BackupInfo,
        TjbInfo,
        OrdinaryInfo,
        CoverInfo,
        JszagInfo,
        JszagTableInfo,
        SpecialTableInfo,
        XiangInfo
    }
}
