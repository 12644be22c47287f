/*
 * Carries the control, whether to build random values, a delegate for the pass percentage and the
 * record format text.
 */
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;

namespace WELMEREL.Cell.Commands.JianV2
{
    /// <summary>
    /// 检验3.8.1指标或技术参数及性能要求指标计数检验设置
    /// </summary>
    public class ChangeCapacityCommand : Command
    {
        /// <summary>
        /// The checkRecordFormat argument is stored in CheckRecordFormatContent. The percentage is
        /// a delegate, so it is read when invoked, not when the command is built.
        /// </summary>
        public ChangeCapacityCommand(AxCell cell, bool buildRandom, XFunc<int> getPassPercentFunc,string checkRecordFormat)
        {
            Cell = cell;
            BuildRandom = buildRandom;
            GetPassPercentFunc = getPassPercentFunc;
            CheckRecordFormatContent = checkRecordFormat;
        }
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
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
