using AxCELL50Lib;
using NY.Cell.Models;

namespace WELMEREL.AppContract.Commands.Links
{
    /// <summary>
    /// 清除区域内单元格的链接
    /// </summary>
    public class ClearLinkToCellCommand : NY.Common.Bus.Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// Only cells inside this area lose their links.
        /// </summary>
        public CellArea Area { get; set; }
    }
}
