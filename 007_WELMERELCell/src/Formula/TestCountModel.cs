/*
 * Writes the number of values GetMZJDZList returns into the formula's cell; the formula takes no
 * parameters and serializes as TestCount{}.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.Utils;
using System;

namespace WELMEREL.Cell.Formula
{
    public class TestCountModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            if (!StringComparer.OrdinalIgnoreCase.Equals("TestCount", type))
            {
                return null;
            }
            {
                return new TestCountModel();
            }
        }

        public override void Execute(ExecuteParameter parameters)
        {
            var dataAreaValue = GetMZJDZList(parameters.Cell);
            var count = dataAreaValue.Length;
            // A count of zero is written as null rather than 0, so an empty data area shows no
            // number, while 12 values write 12.
            var result = count <= 0 ? (double?)null : count;
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, result);
        }

        public override string SerializeFormula()
        {
            return "TestCount{}";
        }
    }
}
