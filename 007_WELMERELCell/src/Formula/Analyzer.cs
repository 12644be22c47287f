/*
 * Turns formula text into typed formula objects. On first use, every concrete subclass of
 * FormulaModelBase in the assembly that defines it is found and cached. AnalyzeModel then takes
 * the first cached type whose name, with "Model" trimmed by StringUtils.TrimEnd, starts the text
 * case-insensitively. It creates an instance of that type and returns what the instance's Analyze
 * makes of the text. FormulaModelBase is the contract each such type fulfils: parse text, execute
 * against an ExecuteParameter, and serialize back to text.
 */
using System;
using System.Collections.Generic;
using NY.Common.Extensions;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.Exceptions;
namespace WELMEREL.Cell.Formula
{
    /// <summary>
    /// 分析器
    /// </summary>
    public class Analyzer
    {
        /// <summary>
        /// 公式数据类名集合
        /// </summary>
        private static List<Type> _formulaModelTypes;

        /// <summary>
        /// 公式数据类名集合
        /// </summary>
        private static List<Type> FormulaModelTypes
        {
            get
            {
                // The assembly is scanned only while the cache is null; the field is assigned
                // after the list is fully built, and later calls reuse it.
                if (_formulaModelTypes == null)
                {
                    var types = new List<Type>();
                    foreach (var type in typeof(FormulaModelBase).Assembly.GetTypes())
                    {
                        // FormulaModelBase itself passes IsAssignableFrom; the IsAbstract test
                        // drops it and any abstract subclass, leaving only types that
                        // Activator.CreateInstance can build.
                        if (typeof(FormulaModelBase).IsAssignableFrom(type) && !type.IsAbstract)
                        {
                            types.Add(type);
                        }
                    }
                    _formulaModelTypes = types;
                }
                return _formulaModelTypes;
            }
        }
        /// <summary>
        /// 分析归类器
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static FormulaModelBase AnalyzeModel(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            foreach (var type in FormulaModelTypes)
            {
                // The first match in the cached order wins, so "SinglePingDing{...}" goes to
                // SinglePingDingModel; comparison ignores case.
                if (text.StartsWith(StringUtils.TrimEnd(type.Name, "Model"), StringComparison.OrdinalIgnoreCase))
                {
                    // Analyze is called through the interface's MethodInfo on a fresh instance, so
                    // an exception thrown inside it arrives wrapped in TargetInvocationException;
                    // a result that is not a FormulaModelBase becomes null.
                    return typeof(IModelAnalyze<FormulaModelBase>).GetMethod("Analyze").Invoke(Activator.CreateInstance(type), new object[] { text }) as FormulaModelBase;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// 执行参数
    /// </summary>
    public class ExecuteParameter
    {

        /// <summary>
        /// cell
        /// </summary>
        public AxCELL50Lib.AxCell Cell { get; set; }
        /// <summary>
        /// 当前表页
        /// </summary>
        public int Sheet { get; set; }
        /// <summary>
        /// 当前列
        /// </summary>
        public int Col { get; set; }
        /// <summary>
        /// 当前行
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 检验输入位置是不是当前坐标
        /// </summary>
        public bool CheckIsCurrentCell(int sheet, int col, int row)
        {
            // Compares against the control's current selection, not against this object's Sheet,
            // Col and Row properties.
            return this.Cell.GetCurSheet() == sheet && this.Cell.GetCurrentCol() == col && this.Cell.GetCurrentRow() == row;
        }
    }

    /// <summary>
    /// 公式基类
    /// </summary>
    public abstract class FormulaModelBase : IModelAnalyze<FormulaModelBase>, IModelSerialization
    {
        /// <summary>
        /// 字符串转公式
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public abstract FormulaModelBase Analyze(string text);
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="parameters"></param>
        public abstract void Execute(ExecuteParameter parameters);
        /// <summary>
        /// 格式化/序列化
        /// </summary>
        /// <returns></returns>
        public abstract string SerializeFormula();
    }
}
