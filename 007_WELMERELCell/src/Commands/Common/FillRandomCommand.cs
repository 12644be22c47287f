/*
 * Carries the options for filling cells with random values. These are the control, which cells to
 * fill, a delegate that yields the pass percentage, digit counts, the record format text and
 * whether failing numbers get a tag.
 */
using AxCELL50Lib;
using NY.Common.Bus;
using NY.Common.Delegates;
using WELMEREL.Cell.Formula;

namespace WELMEREL.Cell.Commands.Common
{
    public class FillRandomCommand : Command
    {
        /// <summary>
        /// 表格控件
        /// </summary>
        public AxCell Cell { get; set; }
        /// <summary>
        /// 填充范围
        /// </summary>
        public RandomFillingRangeType FillRange { get; set; }
        /// <summary>
        /// 获取合格百分比的方法
        /// </summary>
        public XFunc<int> GetPassPercentFunc { get; set; }
        /// <summary>
        /// 随机数的位数
        /// </summary>
        public int RandomDecimalDigits { get; set; }
        public int Less2RandomDecimalDigits { get; set; }
        public int PassRateDecimalDigits { get; set; }
        /// <summary>
        /// 检测记录格式的内容
        /// </summary>
        public string CheckRecordFormatContent { get; set; }
        /// <summary>
        /// 不合格的随机数字，添加^标记
        /// </summary>
        public bool UnPassRandomNumberShowTag { get; set; }
        /// <summary>
        /// Copies each of the eight arguments into its matching property, and the properties stay
        /// settable afterwards. FillRange accepts any alias of RandomFillingRangeType, though the
        /// aliases resolve to only three distinct values.
        /// </summary>
        public FillRandomCommand(AxCell cell, RandomFillingRangeType fillRange, XFunc<int> getPassPercentFunc, int randomDecimalDigits, int less2RandomDecimalDigits, int passRateDecimalDigits, string checkRecordFormatContent, bool unPassRandomNumberShowTag)
        {
            Cell = cell;
            FillRange = fillRange;
            GetPassPercentFunc = getPassPercentFunc;
            RandomDecimalDigits = randomDecimalDigits;
            Less2RandomDecimalDigits = less2RandomDecimalDigits;
            PassRateDecimalDigits = passRateDecimalDigits;
            CheckRecordFormatContent = checkRecordFormatContent;
            UnPassRandomNumberShowTag = unPassRandomNumberShowTag;
        }
    }
}
