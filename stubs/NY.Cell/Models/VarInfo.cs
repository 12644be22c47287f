// Stand-in for the in-house cell wrapper NY.Cell (variable and cell types): written from its callers.
namespace NY.Cell.Models
{
    /// <summary>
    /// 变量信息
    /// </summary>
    public class VarInfo
    {
        public string Name { get; set; }

        public VarType Type { get; set; }
    }

    /// <summary>
    /// 变量类型（AxCell.EnumVar 返回的类型码）
    /// </summary>
    public enum VarType
    {
        /// <summary>
        /// 单元格变量
        /// </summary>
        Cell = 1,
        ClientData = Cell,

        /// <summary>
        /// 字符串变量
        /// </summary>
        Memo = 2,
        String = Memo,
        CellValue = Memo,

        /// <summary>
        /// 区域变量
        /// </summary>
        AreaVar = 3,

        /// <summary>
        /// 公式变量
        /// </summary>
        FormulaVar = 4,
    }

    /// <summary>
    /// 单元格类型
    /// </summary>
    public enum CellType
    {
        Natural = 0,

        /// <summary>
        /// 检查框（AxCell.GetCellType 返回4）
        /// </summary>
        Judge = 4,
        检查框 = Judge,
    }
}
