/*
 * Keeps fixed lists of ProjectExamples.InfoType values that sort the project-example table types
 * into groups, and converts the Templates and UserTables InfoType enums into
 * ProjectExamples.InfoType. StatTable and UnStatTable split the eight values of Table between
 * them, with each value in exactly one of the two. BuZiXiang, JianShi and JSZAG are further
 * groupings drawn from those same values. The two GetProjectInfoType overloads match by member
 * name, so a conversion does not depend on how each enum numbers its members, and a source value
 * with no case throws.
 */
using System.Collections.Generic;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// Declared without an access modifier, so it is visible only inside its own assembly.
    /// </summary>
    class ProjectExampleInfoTypes
    {
        /// <summary>
        /// The field is readonly, but that only fixes the reference. Add or Remove on the list
        /// changes it for every caller sharing this static instance.
        /// </summary>
        public static readonly List<WELMEREL.Contract.Entities.ProjectExamples.InfoType> StatTable = new List<WELMEREL.Contract.Entities.ProjectExamples.InfoType>() { WELMEREL.Contract.Entities.ProjectExamples.InfoType.上部结构主体, WELMEREL.Contract.Entities.ProjectExamples.InfoType.基础及上部主体结构, WELMEREL.Contract.Entities.ProjectExamples.InfoType.基坑工程周边环境现场情况记录 };

        /// <summary>
        /// The five values of Table that StatTable leaves out, in the same order that JSZAG lists
        /// them.
        /// </summary>
        public static readonly List<WELMEREL.Contract.Entities.ProjectExamples.InfoType> UnStatTable = new List<WELMEREL.Contract.Entities.ProjectExamples.InfoType>() { WELMEREL.Contract.Entities.ProjectExamples.InfoType.安全生产文件控制资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.建筑工程安全评估管理资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.桩基础分部工程质量验收记录, WELMEREL.Contract.Entities.ProjectExamples.InfoType.监理公司质量评估报告, WELMEREL.Contract.Entities.ProjectExamples.InfoType.周转使用材料清单 };
        
        /// <summary>
        /// The order is not StatTable followed by UnStatTable. The first two UnStatTable entries
        /// come first, then the three StatTable entries, then the remaining three UnStatTable
        /// entries.
        /// </summary>
        public static readonly List<WELMEREL.Contract.Entities.ProjectExamples.InfoType> Table = new List<WELMEREL.Contract.Entities.ProjectExamples.InfoType>() {
            WELMEREL.Contract.Entities.ProjectExamples.InfoType.安全生产文件控制资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.建筑工程安全评估管理资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.上部结构主体, WELMEREL.Contract.Entities.ProjectExamples.InfoType.基础及上部主体结构, WELMEREL.Contract.Entities.ProjectExamples.InfoType.基坑工程周边环境现场情况记录, WELMEREL.Contract.Entities.ProjectExamples.InfoType.桩基础分部工程质量验收记录, WELMEREL.Contract.Entities.ProjectExamples.InfoType.监理公司质量评估报告, WELMEREL.Contract.Entities.ProjectExamples.InfoType.周转使用材料清单 
        };

        /// <summary>
        /// Marked Obsolete, and holds the same three values in the same order as StatTable.
        /// </summary>
        [System.Obsolete]
        public static readonly List<WELMEREL.Contract.Entities.ProjectExamples.InfoType> BuZiXiang = new List<WELMEREL.Contract.Entities.ProjectExamples.InfoType>() { WELMEREL.Contract.Entities.ProjectExamples.InfoType.上部结构主体, WELMEREL.Contract.Entities.ProjectExamples.InfoType.基础及上部主体结构, WELMEREL.Contract.Entities.ProjectExamples.InfoType.基坑工程周边环境现场情况记录 };

        /// <summary>
        /// The first two entries of UnStatTable, which also makes it a subset of JSZAG.
        /// </summary>
        public static readonly List<WELMEREL.Contract.Entities.ProjectExamples.InfoType> JianShi = new List<WELMEREL.Contract.Entities.ProjectExamples.InfoType>() { WELMEREL.Contract.Entities.ProjectExamples.InfoType.安全生产文件控制资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.建筑工程安全评估管理资料 };

        /// <summary>
        /// Same five values in the same order as UnStatTable, but held in a separate list instance,
        /// so changing one list does not change the other.
        /// </summary>
        public static readonly List<WELMEREL.Contract.Entities.ProjectExamples.InfoType> JSZAG = new List<WELMEREL.Contract.Entities.ProjectExamples.InfoType>() { WELMEREL.Contract.Entities.ProjectExamples.InfoType.安全生产文件控制资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.建筑工程安全评估管理资料, WELMEREL.Contract.Entities.ProjectExamples.InfoType.桩基础分部工程质量验收记录, WELMEREL.Contract.Entities.ProjectExamples.InfoType.监理公司质量评估报告, WELMEREL.Contract.Entities.ProjectExamples.InfoType.周转使用材料清单 };

        /// <summary>
        /// Nine name-for-name cases; for example, Templates.InfoType.上部结构主体 returns
        /// ProjectExamples.InfoType.上部结构主体. 单位工程施工组织设计及专项施工方案 converts here even though it appears
        /// in none of the lists above.
        /// </summary>
        public static WELMEREL.Contract.Entities.ProjectExamples.InfoType GetProjectInfoType(WELMEREL.Contract.Entities.Templates.InfoType infoType)
        {
            switch (infoType)
            {
                case WELMEREL.Contract.Entities.Templates.InfoType.监理公司质量评估报告:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.监理公司质量评估报告;
                case WELMEREL.Contract.Entities.Templates.InfoType.上部结构主体:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.上部结构主体;
                case WELMEREL.Contract.Entities.Templates.InfoType.单位工程施工组织设计及专项施工方案:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.单位工程施工组织设计及专项施工方案;
                case WELMEREL.Contract.Entities.Templates.InfoType.周转使用材料清单:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.周转使用材料清单;
                case WELMEREL.Contract.Entities.Templates.InfoType.安全生产文件控制资料:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.安全生产文件控制资料;
                case WELMEREL.Contract.Entities.Templates.InfoType.建筑工程安全评估管理资料:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.建筑工程安全评估管理资料;
                case WELMEREL.Contract.Entities.Templates.InfoType.基坑工程周边环境现场情况记录:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.基坑工程周边环境现场情况记录;
                case WELMEREL.Contract.Entities.Templates.InfoType.基础及上部主体结构:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.基础及上部主体结构;
                case WELMEREL.Contract.Entities.Templates.InfoType.桩基础分部工程质量验收记录:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.桩基础分部工程质量验收记录;
                // Any value without a case, including an integer cast to the enum that names no
                // member, throws ArgumentOutOfRangeException naming the infoType parameter instead
                // of returning a default.
                default: throw new System.ArgumentOutOfRangeException("infoType");
            }
        }
        /// <summary>
        /// Mirrors the Templates overload case for case, and the argument's enum type decides which
        /// overload runs, so both must list the same members for the two enums to convert alike.
        /// </summary>
        public static WELMEREL.Contract.Entities.ProjectExamples.InfoType GetProjectInfoType(WELMEREL.Contract.Entities.UserTables.InfoType infoType)
        {
            switch (infoType)
            {
                case WELMEREL.Contract.Entities.UserTables.InfoType.监理公司质量评估报告:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.监理公司质量评估报告;
                case WELMEREL.Contract.Entities.UserTables.InfoType.上部结构主体:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.上部结构主体;
                case WELMEREL.Contract.Entities.UserTables.InfoType.单位工程施工组织设计及专项施工方案:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.单位工程施工组织设计及专项施工方案;
                case WELMEREL.Contract.Entities.UserTables.InfoType.周转使用材料清单:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.周转使用材料清单;
                case WELMEREL.Contract.Entities.UserTables.InfoType.安全生产文件控制资料:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.安全生产文件控制资料;
                case WELMEREL.Contract.Entities.UserTables.InfoType.建筑工程安全评估管理资料:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.建筑工程安全评估管理资料;
                case WELMEREL.Contract.Entities.UserTables.InfoType.基坑工程周边环境现场情况记录:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.基坑工程周边环境现场情况记录;
                case WELMEREL.Contract.Entities.UserTables.InfoType.基础及上部主体结构:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.基础及上部主体结构;
                case WELMEREL.Contract.Entities.UserTables.InfoType.桩基础分部工程质量验收记录:
                    return WELMEREL.Contract.Entities.ProjectExamples.InfoType.桩基础分部工程质量验收记录;
                default: throw new System.ArgumentOutOfRangeException("infoType");
            }
        }

    }
}
