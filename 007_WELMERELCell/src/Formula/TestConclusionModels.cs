/*
 * Turns the measured strength values and the characteristic value fcuk into a written pass/fail
 * verdict for concrete strength. Analyze recognizes each model from formula text, ignores any
 * parameters, and returns a fresh instance or null. Execute then reads the sheet through
 * TestModelBase helpers and writes the verdict to the target cell on every sheet. The three models
 * differ only in which group size they judge. One switches at ten values between the small-group
 * checks (λ3/λ4) and the large-group checks (λ1/λ2), while the other two each handle one side and
 * leave the cell empty otherwise.
 */
using System;
using NY.Common.Utils;
using WELMEREL.Cell.Utils;

namespace WELMEREL.Cell.Formula
{
    #region 合格判定结论公式
    public class TestMultipleCountConclusionModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            // Only the type name matters: the parsed parameters are discarded, and text that fails
            // to split or names another type yields null.
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestMultipleCountConclusion".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestMultipleCountConclusionModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            string conclusion = string.Empty;
            // An empty array, whether the MZJDZ area is undefined or holds no numbers, leaves the
            // conclusion empty, and the cell is still overwritten with it.
            double[] numbers = GetMZJDZList(parameters.Cell);
            if (CollectionUtils.HasLength(numbers))
            {
                bool passed;
                // Ten values is the split. Nine or fewer use the average and minimum checks
                // against fcuk·λ3 and fcuk·0.95, while ten or more use fcuk+λ1·S and fcuk·λ2.
                // Comparing with == true turns an undetermined (null) check into a failure, so a
                // missing fcuk produces the failing text rather than an empty cell.
                if (numbers.Length < 10)
                {
                    passed = GetMfcFcukLambda3fcuk(parameters.Cell) == true
                        && GetFcuMinLambda4fcuk(parameters.Cell) == true;
                }
                else
                {
                    passed = GetMfcFcukLambda1Sfcu(parameters.Cell) == true
                        && GetFcuMinLambda2fcuk(parameters.Cell) == true;
                }
                conclusion = passed ? "混凝土强度合格" : "混凝土强度不合格";
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, conclusion);
        }

        /// <summary>
        /// Returns the type name with an empty parameter list, the same name Analyze matches.
        /// </summary>
        public override string SerializeFormula()
        {
            return "TestMultipleCountConclusion{}";
        }
    }

    public class TestUnCountConclusionModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestUnCountConclusion".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestUnCountConclusionModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            string conclusion = string.Empty;
            double[] numbers = GetMZJDZList(parameters.Cell);
            if (CollectionUtils.HasLength(numbers))
            {
                // Fewer than ten values only; with ten or more the cell is cleared instead.
                if (numbers.Length < 10)
                {
                    bool passed = GetMfcFcukLambda3fcuk(parameters.Cell) == true
                        && GetFcuMinLambda4fcuk(parameters.Cell) == true;
                    conclusion = passed ? "混凝土强度合格" : "混凝土强度不合格";
                }
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, conclusion);
        }

        public override string SerializeFormula()
        {
            return "TestUnCountConclusion{}";
        }
    }

    public class TestUnknownConclusionModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestUnknownConclusion".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestUnknownConclusionModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            string conclusion = string.Empty;
            double[] numbers = GetMZJDZList(parameters.Cell);
            if (CollectionUtils.HasLength(numbers))
            {
                // Ten or more values only, where λ1 and λ2 always exist, so only a missing fcuk
                // can make a check null, and that counts as failing.
                if (numbers.Length >= 10)
                {
                    bool passed = GetMfcFcukLambda1Sfcu(parameters.Cell) == true
                        && GetFcuMinLambda2fcuk(parameters.Cell) == true;
                    conclusion = passed ? "混凝土强度合格" : "混凝土强度不合格";
                }
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, conclusion);
        }

        public override string SerializeFormula()
        {
            return "TestUnknownConclusion{}";
        }
    }
    #endregion
}
