using WELMEREL.Contract.Entities.Projects;
using System.Collections.Generic;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 统计表（分部、子分部、分项，由下级汇总）与非统计表（检验批、施工、质控、安全、观感）。
    /// </summary>
    class ProjectInfoTypes
    {
        public static readonly List<InfoType> StatTable = new List<InfoType>() { InfoType.Bu, InfoType.Zi, InfoType.Xiang };

        public static readonly List<InfoType> UnStatTable = new List<InfoType>() { InfoType.Jian, InfoType.Shi, InfoType.Zlkz, InfoType.Aqgn, InfoType.Ggys };

        /// <summary>
        /// This has the same members as UnStatTable but is a separate list instance, so changing
        /// one does not change the other.
        /// </summary>
        public static readonly List<InfoType> JSZAG = new List<InfoType>() { InfoType.Jian, InfoType.Shi, InfoType.Zlkz, InfoType.Aqgn, InfoType.Ggys };

        // 模板与工程的表格类型 1..9 同名同值。
        public static InfoType GetProjectInfoType(WELMEREL.Contract.Entities.Templates.InfoType infoType)
        {
            // The numeric cast is unchecked, so a value with no matching member passes through as
            // it is.
            return (InfoType)(int)infoType;
        }
    }
}
