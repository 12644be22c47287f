using AxCELL50Lib;
using NY.Common.Bus;
using System;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 报验表上报验日期时间
    /// </summary>
    public class FillBaoYanDateTimeCommand : Command
    {
        /// <summary>
        /// 填充时间
        /// </summary>
        public DateTime DateTime { get; set; }
        /// <summary>
        /// 单元格控件对象
        /// </summary>
        public AxCell Cell { get; set; }
    }
}
