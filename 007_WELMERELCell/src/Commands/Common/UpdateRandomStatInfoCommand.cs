/*
 * Carries the control and the number of decimal digits for the pass rate.
 */
using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 更新随机记录统计数据命令
    /// </summary>
    public class UpdateRandomStatInfoCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 合格率小数位数
        /// </summary>
        public int PassRateDecimalDigits { get; set; }
        /// <summary>
        /// Both values are also settable properties, so this constructor is one way of supplying
        /// them.
        /// </summary>
        public UpdateRandomStatInfoCommand(AxCell cell, int passRateDecimalDigits)
        {
            Cell = cell;
            PassRateDecimalDigits = passRateDecimalDigits;
        }
    }
}
