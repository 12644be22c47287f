// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Models.CellPosition): written from its callers.
using Newtonsoft.Json;

namespace NY.Cell.Models
{
    /// <summary>
    /// 单元格位置（列、行、工作表；工作表从0开始，数据行列从1开始）
    /// </summary>
    public class CellPosition
    {
        public int Col { get; set; }

        public int Row { get; set; }

        public int Sheet { get; set; }

        /// <summary>
        /// 列（Col的别名）
        /// </summary>
        [JsonIgnore]
        public int Column => Col;

        /// <summary>
        /// 是否同一位置
        /// </summary>
        public bool EqualPosition(CellPosition other)
        {
            return other != null && other.Col == Col && other.Row == Row && other.Sheet == Sheet;
        }
    }
}
