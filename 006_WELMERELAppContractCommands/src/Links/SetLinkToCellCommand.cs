using AxCELL50Lib;
using NY.Cell.Models;

namespace WELMEREL.AppContract.Commands.Links
{
    /// <summary>
    /// 把一个单元格链接到节点
    /// </summary>
    public class SetLinkToCellCommand : NY.Common.Bus.Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// Single-cell form of SetLinkToCellAreaCommand, taking a position instead of an area.
        /// </summary>
        public CellPosition Position { get; set; }

        /// <summary>
        /// 链接节点编码
        /// </summary>
        public string LinkNodeCode { get; set; }
    }
}
