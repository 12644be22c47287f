using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 在分部分项表格中填入试验编号
    /// </summary>
    public class FillTestNumberCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
    }
}
