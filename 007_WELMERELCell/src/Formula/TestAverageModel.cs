/*
 * Writes into the formula's cell the average of the values GetMZJDZList returns from the sheet.
 * The formula takes no parameters and serializes as TestAverage{}.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.Utils;
using System;
using System.Linq;

namespace WELMEREL.Cell.Formula
{
    public class TestAverageModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            if (!StringComparer.OrdinalIgnoreCase.Equals("TestAverage", type))
            {
                return null;
            }
            {
                // Any parameters after the type name are ignored; only the case-insensitive type
                // match decides the result.
                return new TestAverageModel();
            }
        }

        public override void Execute(ExecuteParameter parameters)
        {
            var dataAreaValue = GetMZJDZList(parameters.Cell);
            // The average goes to WriteResult unchanged, with no check here for an empty list.
            var avg = CollectionUtils.Average(dataAreaValue, m => m);
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, avg);
        }

        public override string SerializeFormula()
        {
            return "TestAverage{}";
        }
    }
}
