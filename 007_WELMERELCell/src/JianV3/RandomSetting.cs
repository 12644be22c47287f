namespace WELMEREL.Cell.JianV3
{
    /// <summary>
    /// Range of the random values for check records; only MinValue and MaxValue are in use, per the
    /// comments on the other two.
    /// </summary>
    public class RandomSetting
    {
        /// <summary>
        /// 统计开始值，作用过时了。
        /// </summary>
        public double StartValue { get; set; }
        /// <summary>
        /// 统计结束值，作用过时了。
        /// </summary>
        public double EndValue { get; set; }
        /// <summary>
        /// 随机最小值
        /// </summary>
        public double MinValue { get; set; }
        /// <summary>
        /// 随机最大值
        /// </summary>
        public double MaxValue { get; set; }
    }
}
