/*
 * Carries only the spreadsheet control, which the constructor stores and the setter can replace.
 */
using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.Common
{
    public class UpdatePZHGLCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        public UpdatePZHGLCommand(AxCell cell)
        {
            Cell = cell;
        }
    }
}
