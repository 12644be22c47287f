using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 向表格中插入部位名称
    /// </summary>
    public class FillPartNameCommand : Command
    {
        /// <summary>
        /// 部位名称
        /// </summary>
        public string PartName { get; set; }
        /// <summary>
        /// 单元格控件对象
        /// </summary>
        public AxCell Cell { get; set; }
    }
}
