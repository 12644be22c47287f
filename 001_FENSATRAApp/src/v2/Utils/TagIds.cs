namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 程序中特别处理的标记Id
    /// </summary>
    public static class TagIds
    {
        /// <summary>
        /// 标记设置中不显示（连同下级）
        /// </summary>
        public const string ZXBW = "ZXBW";

        /// <summary>
        /// 标记设置中不显示（连同下级）
        /// </summary>
        public const string JDDJ_D203 = "JDDJ_D203";
    }
}
