// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Model.InputType): written from its callers.
namespace NY.Cell.Model
{
    /// <summary>
    /// 单元格输入类型（AxCell.GetCellInput 的值）
    /// </summary>
    public enum InputType
    {
        可用 = 0,

        /// <summary>
        /// 禁止输入
        /// </summary>
        Disabled = 1,
        忽略 = Disabled,

        /// <summary>
        /// 下拉列表
        /// </summary>
        DropList = 2,

        /// <summary>
        /// 检查框
        /// </summary>
        CheckBox = 3,
    }
}
