/*
 * Gathers link codes as constants and one shared list, AutoFillTagIds, which mixes literal codes
 * with the BYD and SpecialSNotes constants defined below.
 */
using System.Collections.Generic;
using NY.Cell;

namespace WELMEREL.Cell
{
    /// <summary>
    /// AutoFillTagIds is static readonly, so its reference is fixed, but the List itself can still
    /// be changed by any caller, and every user then sees the change.
    /// </summary>
    public class LinkCodes
    {
        // 会自动刷新的编码。
        public static readonly List<string> AutoFillTagIds = new List<string>()
        {
            "e60101",
            "e12",
            "e60207",
            "e40101",
            "e40102",
            "e40301",
            "e40302",
            "e40303",
            "e40304",
            "e40305",
            "e40306",
            "e40307",
            "e40308",
            "e40401",
            "e40402",
            LinkCodes.BYD.SPECIALNOTE_BYD_TITLE,
            LinkCodes.BYD.SPECIALNOTE_WORK_NAME,
            LinkCodes.SpecialSNotes.E3,
        };

        /// <summary>
        /// 报验单相关的编码定义。
        /// </summary>
        public class BYD
        {
            /// <summary>
            /// These two codes have the same text as CellVars.BaoYanVars.WORK_NAME and TABLE_NAME.
            /// </summary>
            public const string SPECIALNOTE_WORK_NAME = "e902";
            public const string SPECIALNOTE_BYD_TITLE = "e901";
        }

        /// <summary>
        /// 单元格编码
        /// </summary>
        public class SpecialSNotes
        {
            public const string E1 = "e1";
            public const string E3 = "e3";
            public const string E13 = "e13";
        }
    }
}
