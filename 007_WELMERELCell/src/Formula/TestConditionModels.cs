/*
 * Writes comparison flags for the four individual strength checks that the conclusion formulas
 * combine. Each model matches its own type name in Analyze, ignoring parameters. Execute asks the
 * matching TestModelBase check and writes "≥" when it holds, "<" when it fails, and an empty
 * string when it cannot be evaluated, to the same cell on every sheet. Two checks compare the
 * average of the measured values with a limit and two compare the minimum, so a sheet can show
 * each verdict that feeds the pass/fail conclusion.
 */
using System;
using WELMEREL.Cell.Utils;

namespace WELMEREL.Cell.Formula
{
    #region 合格判定标识公式
    public class TestFcuMinLambda2fcukModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestFcuMinLambda2fcuk".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestFcuMinLambda2fcukModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Null when fcuk is missing or there are fewer than ten values, since λ2 only exists
            // from ten values up. For example, fcuk 30 with 12 values gives a limit of 27, and a
            // minimum of 26.5 writes "<".
            var result = GetFcuMinLambda2fcuk(parameters.Cell);
            string flag;
            if (result.HasValue)
            {
                flag = result.Value ? "≥" : "<";
            }
            else
            {
                flag = string.Empty;
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, flag);
        }

        public override string SerializeFormula()
        {
            return "TestFcuMinLambda2fcuk{}";
        }
    }

    public class TestFcuMinLambda4fcukModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestFcuMinLambda4fcuk".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestFcuMinLambda4fcukModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Null only when fcuk is missing or no values are read. The limit is fcuk·0.95, so
            // fcuk 30 needs a minimum of at least 28.5 for "≥".
            var result = GetFcuMinLambda4fcuk(parameters.Cell);
            string flag;
            if (result.HasValue)
            {
                flag = result.Value ? "≥" : "<";
            }
            else
            {
                flag = string.Empty;
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, flag);
        }

        public override string SerializeFormula()
        {
            return "TestFcuMinLambda4fcuk{}";
        }
    }

    public class TestMfcFcukLambda1SfcuModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestMfcFcukLambda1Sfcu".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestMfcFcukLambda1SfcuModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Null below ten values or without fcuk or values; otherwise compares the average with
            // fcuk+λ1·S, where S is the standard deviation floored at 2.5.
            var result = GetMfcFcukLambda1Sfcu(parameters.Cell);
            string flag;
            if (result.HasValue)
            {
                flag = result.Value ? "≥" : "<";
            }
            else
            {
                flag = string.Empty;
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, flag);
        }

        public override string SerializeFormula()
        {
            return "TestMfcFcukLambda1Sfcu{}";
        }
    }

    public class TestMfcFcukLambda3fcukModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestMfcFcukLambda3fcuk".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestMfcFcukLambda3fcukModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Does not depend on the count: any non-empty set is checked. For example, fcuk 30 (λ3
            // 1.15) requires an average of at least 34.5.
            var result = GetMfcFcukLambda3fcuk(parameters.Cell);
            string flag;
            if (result.HasValue)
            {
                flag = result.Value ? "≥" : "<";
            }
            else
            {
                flag = string.Empty;
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, flag);
        }

        public override string SerializeFormula()
        {
            return "TestMfcFcukLambda3fcuk{}";
        }
    }
    #endregion
}
