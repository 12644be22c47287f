using WELMEREL.Contract.Entities.UserTables;
using System.Collections.Generic;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 个人表格的类型：目录、主页与各类表格
    /// </summary>
    static class UserMbInfoTypes
    {
        /// <summary>
        /// 可加入工程、可存示例的表格
        /// </summary>
        public static readonly List<InfoType> UnStatTable = new List<InfoType>() { InfoType.Table, InfoType.Table_Device, InfoType.Table_Test, InfoType.Table_Other, InfoType.Table_Inspection, InfoType.Table_Material, InfoType.Table_Record };

        /// <summary>
        /// 可导入、导出内容的表格
        /// </summary>
        public static readonly List<InfoType> Table = new List<InfoType>() { InfoType.Table, InfoType.Table_Device, InfoType.Table_Test, InfoType.Table_Other, InfoType.Table_Inspection, InfoType.Table_Material, InfoType.Table_Record };

        // 个人表格加入工程时：目录仍是目录，其余都是表格。
        public static WELMEREL.Contract.Entities.Projects.InfoType GetProjectInfoType(this InfoType infoType)
        {
            // Every value except Folder, including one with no defined member, becomes the project
            // Table type. The user subtypes such as Device or Test are not kept.
            return infoType == InfoType.Folder ? WELMEREL.Contract.Entities.Projects.InfoType.Folder : WELMEREL.Contract.Entities.Projects.InfoType.Table;
        }
    }
}
