using AxCELL50Lib;
using NY.Common.Helpers;

namespace WELMEREL.Cell.Formula.SZ
{
    /// <summary>
    /// 计算区域内所有公式
    /// </summary>
    public class PingDingModel : FormulaModelBase
    {
        /// <summary>
        /// 计算区域：开始列【暂不使用】
        /// </summary>
        public int StartCol { get; set; }

        /// <summary>
        /// 计算区域：开始行【暂不使用】
        /// </summary>
        public int StartRow { get; set; }

        /// <summary>
        /// 计算区域：结束列【暂不使用】
        /// </summary>
        public int EndCol { get; set; }

        /// <summary>
        /// 计算区域：结束行【暂不使用】
        /// </summary>
        public int EndRow { get; set; }

        /// <summary>
        /// Sheet has no summary, unlike the unused bounds above; the model carries only this and
        /// the bounds, so any use of it lies outside this file.
        /// </summary>
        public int Sheet { get; set; }
    }
}
