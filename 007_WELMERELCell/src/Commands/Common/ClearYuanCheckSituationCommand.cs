using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 清除检验案中的检验情况
    /// </summary>
    public class ClearYuanCheckSituationCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
    }
}
