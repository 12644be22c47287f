/*
 * Declares how a formula model turns itself into a string.
 */
namespace WELMEREL.Cell.Formula
{
    internal interface IModelSerialization
    {
        /// <summary>
        /// 序列化公式数据模型为字符串
        /// </summary>
        /// <returns></returns>
        string SerializeFormula();
    }
}
