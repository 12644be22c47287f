using AxCELL50Lib;
using NY.Cell;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 不显示的表格：CellContent 装入内容后用 Cell 读写。
    /// </summary>
    class CellHost
    {
        /// <summary>
        /// The hidden cell is created once per CellHost. Each CellContent call loads into that same
        /// cell.
        /// </summary>
        public AxCell Cell { get; } = CellUtils.CreateHideCell();

        public void CellContent(byte[] content)
        {
            CellUtils.SetContent(Cell, content);
        }
    }
}
