/*
 * Parses, runs and writes back a formula that re-executes the formulas of every linked cell on one
 * sheet. Analyze turns text with five integer parameters into a new model. Execute walks the link
 * variables of the cell document and keeps those on Sheet. For each one it analyzes that cell's
 * formulas and executes them at that cell's position. SerializeFormula writes the five values back
 * in the form Analyze reads, though Execute uses only Sheet.
 */
using System;
using AxCELL50Lib;
using NY.Common.Helpers;
using WELMEREL.Cell.Link;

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
        /// 执行公式的表页
        /// </summary>
        public int Sheet { get; set; }

        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            // The type match ignores case, so "pingding" also parses, and any parameter count
            // other than five is rejected.
            if (!StringComparer.OrdinalIgnoreCase.Equals("PingDing", type) || parameters.Length != 5)
            {
                return null;
            }
            var values = new int[5];
            for (int i = 0; i < values.Length; i++)
            {
                // One non-integer parameter rejects the whole text instead of defaulting that
                // value.
                if (!int.TryParse(parameters[i], out values[i]))
                {
                    return null;
                }
            }
            return new PingDingModel { StartCol = values[0], StartRow = values[1], EndCol = values[2], EndRow = values[3], Sheet = values[4] };
        }

        /// <summary>
        /// 执行表页内各关联数据的所有公式（计算区域暂不使用）
        /// </summary>
        public override void Execute(ExecuteParameter parameters)
        {
            foreach (var linkVarInfo in LinkUtils.GetCellLinkVarInfos(parameters.Cell))
            {
                if (linkVarInfo.Sheet != Sheet)
                {
                    continue;
                }
                var linkModel = LinkUtils.GetCellLinkModel(parameters.Cell, linkVarInfo.Col, linkVarInfo.Row, linkVarInfo.Sheet);
                // A cell with no link model gives an empty list, so it is skipped.
                foreach (var formula in linkModel?.Formula ?? new System.Collections.Generic.List<string>())
                {
                    var formulaModel = Analyzer.AnalyzeModel(formula);
                    // Skipping PingDing formulas stops a PingDing stored in a linked cell from
                    // re-running this sweep recursively.
                    if (formulaModel != null && !(formulaModel is PingDingModel))
                    {
                        formulaModel.Execute(new ExecuteParameter { Cell = parameters.Cell, Sheet = linkVarInfo.Sheet, Col = linkVarInfo.Col, Row = linkVarInfo.Row });
                    }
                }
            }
        }

        public override string SerializeFormula()
        {
            // Doubled braces emit literal braces, so values 1, 2, 3, 4 and 0 give
            // "PingDing{1;2;3;4;0}".
            return string.Format("PingDing{{{0};{1};{2};{3};{4}}}", StartCol, StartRow, EndCol, EndRow, Sheet);
        }
    }
}
