namespace WELMEREL.Cell.Formula
{
    /// <summary>
    /// Turns text a formula matched into a formula data model.
    /// </summary>
    internal interface IModelAnalyze<T> where T : FormulaModelBase
    {
        /// <summary>
        /// 把公式匹配的文本解析成序列化的数据模型
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        T Analyze(string text);
    }
}
