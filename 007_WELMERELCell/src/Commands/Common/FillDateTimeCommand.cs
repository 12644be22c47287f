using AxCELL50Lib;
using NY.Common.Bus;
using System;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 向表格中插入填充表格的日期时间
    /// </summary>
    public class FillDateTimeCommand : Command
    {
        /// <summary>
        /// 填充时间
        /// </summary>
        public DateTime? DateTime { get; set; }
        /// <summary>
        /// 单元格控件对象
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 限制填充数量
        /// </summary>
        public int? LimitedSheet { get; set; }
    }
}
