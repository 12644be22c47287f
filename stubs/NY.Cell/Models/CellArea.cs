// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Models.CellArea): written from its callers.
namespace NY.Cell.Models
{
    /// <summary>
    /// 单元格区域（起止行列都包含在内）
    /// </summary>
    public class CellArea
    {
        public int Sheet { get; set; }

        public int StartCol { get; set; }

        public int StartRow { get; set; }

        public int EndCol { get; set; }

        public int EndRow { get; set; }

        /// <summary>
        /// 左上角位置
        /// </summary>
        public CellPosition GetFistPosition()
        {
            return new CellPosition { Col = StartCol, Row = StartRow, Sheet = Sheet };
        }
    }
}
