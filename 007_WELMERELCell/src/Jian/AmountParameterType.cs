namespace WELMEREL.Cell.Jian
{
    /// <summary>
    /// 数量参数类型
    /// </summary>
    public enum AmountParameterType
    {
        /// <summary>
        /// 全部
        /// </summary>
        Full = 0,
        /// <summary>
        /// 某个数量的倍数
        /// </summary>
        Multiple = 1,
        /// <summary>
        /// 数量
        /// </summary>
        Amount = 2,
        // 处理者使用的名称
        All = Full,
        Constant = Amount,
        Custom = Amount,
        Number = Amount,
        AmountCommon = Multiple,
        // 窗体使用的名称
        AllCheck = Full
    }
}
