/*
 * Exposes the intermediate numbers of the strength check as cell formulas, so a sheet can show
 * each factor, limit and statistic beside the verdict. Every model has the same shape: Analyze
 * accepts only its own type name (case-insensitive, parameters ignored) and returns a new
 * instance. Execute calls one TestModelBase helper and writes its nullable result, and
 * SerializeFormula gives the type name with empty braces. A null result is written as an empty
 * string, so a cell whose inputs are missing is cleared rather than left with an old number. All
 * writes go to the same column and row on every sheet.
 */
using System;
using NY.Common.Utils;
using WELMEREL.Cell.Utils;

namespace WELMEREL.Cell.Formula
{
    #region 数值计算公式
    public class TestFcukLambda3Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            // Splitting must succeed and the type must equal "TestFcukLambda3" ignoring case;
            // otherwise the result is null, and the parsed parameters are never used.
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestFcukLambda3".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestFcukLambda3Model();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // fcuk·λ3, where λ3 is 1.15 below 60 and 1.1 from 60 up: fcuk 30 gives 34.5 and fcuk
            // 60 gives 66.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetFcukLambda3(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestFcukLambda3{}";
        }
    }

    public class TestFcukLambda4Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestFcukLambda4".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestFcukLambda4Model();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // fcuk·0.95, for example 28.5 for fcuk 30; the cell is emptied when fcuk cannot be
            // read.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetFcukLambda4(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestFcukLambda4{}";
        }
    }

    public class TestLambda1Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestLambda1".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestLambda1Model();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Depends only on how many values the MZJDZ area holds: 10–14 gives 1.15, 15–19 gives
            // 1.05, 20 or more gives 0.95, and fewer than ten clears the cell.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetLambda1(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestLambda1{}";
        }
    }

    public class TestLambda2Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestLambda2".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestLambda2Model();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // 0.9 for 10–14 values, 0.85 for 15 or more, and empty below ten.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetLambda2(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestLambda2{}";
        }
    }

    public class TestLambda3Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestLambda3".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestLambda3Model();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Depends on fcuk, not on the value count: 1.15 below 60 and 1.1 otherwise. The cell
            // is empty when fcuk is missing or not a number.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetLambda3(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestLambda3{}";
        }
    }

    public class TestLambda4Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestLambda4".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestLambda4Model();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Always 0.95 once fcuk can be parsed; the value of fcuk itself is not used.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetLambda4(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestLambda4{}";
        }
    }

    public class TestMinModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestMin".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestMinModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            double? min;
            double[] numbers = GetMZJDZList(parameters.Cell);
            // Checking the length first keeps Min away from an empty array, so no values means the
            // cell is cleared.
            if (CollectionUtils.HasLength(numbers))
            {
                min = CollectionUtils.Min(numbers, x => x);
            }
            else
            {
                min = null;
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, min);
        }

        public override string SerializeFormula()
        {
            return "TestMin{}";
        }
    }

    public class TestStandModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestStand".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestStandModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Writes the parsed fcuk itself, read from the cell that the JDDJ variable points to.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetFcuk(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestStand{}";
        }
    }

    public class TestStdevModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) return null;
            if (!"TestStdev".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
            return new TestStdevModel();
        }

        public override void Execute(ExecuteParameter parameters)
        {
            // Sample standard deviation of the values, floored at 2.5; a single value writes 2.5
            // directly.
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetStdev(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestStdev{}";
        }
    }
    #endregion
}
