namespace WELMEREL.Cell.Formula
{
    /// <summary>
    /// 随机数填充范围
    /// </summary>
    public enum RandomFillingRangeType
    {
        /// <summary>
        /// 全部单元格
        /// </summary>
        All,
        /// <summary>
        /// 选择的单元格
        /// </summary>
        SelectedCells,
        /// <summary>
        /// 带值的单元格
        /// </summary>
        HasValueCells,
        // 处理者使用的名称
        Full = All,
        Selected = SelectedCells,
        HasContext = HasValueCells,
        // 处理者只认全部单元格：当前工作表按全部填充
        当前工作表 = All,
        ThisPage = All,
        AllTable = All,
        // 示例范围也按全部填充
        Li = All
    }
}
