namespace WELMEREL.Cell.JianV4
{
    /// <summary>
    /// 数量类型
    /// </summary>
    public enum AmountSettingType
    {
        /// <summary>
        /// 全部
        /// </summary>
        Full = 0,
        /// <summary>
        /// 倍数
        /// </summary>
        Multiple = 1,
        /// <summary>
        /// 具体值
        /// </summary>
        Amount = 2,
        // 处理者使用的名称
        All = Full,
        FixAmount = Amount,
        Custom = Amount
    }
}
