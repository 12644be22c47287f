/*
 * Name lookup request: the constructor takes the AxCell, a CellPosition and a ProvinceId, and
 * ReturnName is the output slot, null until set.
 */
using AxCELL50Lib;
using NY.Cell.Models;

namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 根据位置获取其全称命令
    /// </summary>
    public class GetPostionNameCommand : NY.Common.Bus.Command
    {
        public GetPostionNameCommand(AxCell cell, CellPosition position, int provinceId)
        {
            this.Cell = cell;
            this.Position = position;
            this.ProvinceId = provinceId;
        }

        public AxCell Cell { get; set; }

        public CellPosition Position { get; set; }

        public int ProvinceId { get; set; }

        public string ReturnName { get; set; }
    }
}
