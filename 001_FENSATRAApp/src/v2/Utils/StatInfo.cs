using System.Collections.Generic;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 统计表里一个统计项：GUID 与各行（子表）的序号。
    /// </summary>
    class StatInfo
    {
        /// <summary>
        /// “应有数”一格的单元格变量名前缀，后面接统计项 GUID
        /// </summary>
        public const string ItemGuidPrefixForTuShouldShu = "TuShouldShu_";

        public string ItemGuid { get; set; }

        /// <summary>
        /// 子表的 SortNo，依统计行顺序
        /// </summary>
        public List<int> SortNos { get; set; } = new List<int>();

        /// <summary>
        /// 下拉所选的统计行号（从 1 起）转为子表 SortNo；无效时为 int.MaxValue（不选）
        /// </summary>
        public int QueryNoLinesStatIndexToSortNo(string statIndex)
        {
            return int.TryParse(statIndex, out var index) && index >= 1 && index <= SortNos.Count ? SortNos[index - 1] : int.MaxValue;
        }
    }
}
