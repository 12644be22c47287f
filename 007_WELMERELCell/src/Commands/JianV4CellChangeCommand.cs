using AxCELL50Lib;
using NY.Cell.Models;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.Cell.Commands
{
    /// <summary>
    /// Command sent when a cell changes on a JianV4 form; the pass percent is read through a
    /// function when handled, not stored as a number.
    /// </summary>
    public class JianV4CellChangeCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 变化坐标
        /// </summary>
        public CellPosition ChangePosition { get; set; }
        /// <summary>
        /// 检测记录格式的内容
        /// </summary>
        public string CheckRecordFormatContent { get; set; }
        /// <summary>
        /// 生成随机数
        /// </summary>
        public bool BuildRandom { get; set; }
        /// <summary>
        /// 获取合格百分比的方法
        /// </summary>
        public XFunc<int> GetPassPercentFunc { get; set; }
    }


    /// <summary>
    /// Same fields as JianV4CellChangeCommand, kept as a separate type so each form version has its
    /// own handler.
    /// </summary>
    public class JianV3CellChangeCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 变化坐标
        /// </summary>
        public CellPosition ChangePosition { get; set; }
        /// <summary>
        /// 检测记录格式的内容
        /// </summary>
        public string CheckRecordFormatContent { get; set; }
        /// <summary>
        /// 生成随机数
        /// </summary>
        public bool BuildRandom { get; set; }
        /// <summary>
        /// 获取合格百分比的方法
        /// </summary>
        public XFunc<int> GetPassPercentFunc { get; set; }
    }
}
