using AxCELL50Lib;

namespace WELMEREL.AppContract.Commands.Links
{
    /// <summary>
    /// 清除表格中全部单元格的链接
    /// </summary>
    public class ClearAllLinkToCellCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The control to act on; every cell is affected, not just an area.
        /// </summary>
        public AxCell Cell { get; set; }
    }
}
