using System;
using AxCELL50Lib;
using NY.Cell;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 分项表格里记的设置都在字符串变量中：数据库（工程文件）路径、文号所在路径的序号、表单页、是否覆盖。
    /// </summary>
    static class XiangCellUtils
    {
        /// <summary>
        /// 数据库路径（变量 DataBasePath，分号或换行分隔）；没有时为 null
        /// </summary>
        public static string[] GetDataBasePath(AxCell cell)
        {
            // Empty parts left by ";;" or CRLF pairs are dropped, e.g. "a.inyx;\r\nb.inyx" gives
            // two paths. An empty value gives an empty array.
            return CellUtils.GetStringVarContent(cell, "DataBasePath")?.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 文号所在的数据库路径序号（从 1 起，变量 DataBaseDocBhIndex）；没有时为 0
        /// </summary>
        public static int GetDateBaseDocBhIndex(AxCell cell)
        {
            // Unparsable text also gives 0, so 0 means either unset or invalid. Negative numbers
            // pass through.
            return int.TryParse(CellUtils.GetStringVarContent(cell, "DataBaseDocBhIndex"), out var index) ? index : 0;
        }

        /// <summary>
        /// 表单页模板路径（变量 FormPage）
        /// </summary>
        public static string GetFormPage(AxCell cell)
        {
            return CellUtils.GetStringVarContent(cell, "FormPage");
        }

        /// <summary>
        /// 覆盖式分项表（变量 Override 为 1 或 true）
        /// </summary>
        public static bool IsOVerride(AxCell cell)
        {
            var value = CellUtils.GetStringVarContent(cell, "Override");
            // Only exactly "1" counts, so " 1" or "yes" give false. The "true" check ignores case.
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
