/*
 * Writes the base class's GetFcukLambda1Sfcu result into the formula's cell. The formula takes no
 * parameters, matches its type name ignoring case and serializes as TestFcukLambda1Sfcu{}.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.Utils;
using System;

namespace WELMEREL.Cell.Formula
{
    public class TestFcukLambda1SfcuModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            if (!StringComparer.OrdinalIgnoreCase.Equals("TestFcukLambda1Sfcu", type))
            {
                return null;
            }
            {
                // Anything after the type name is ignored.
                return new TestFcukLambda1SfcuModel();
            }
        }

        public override void Execute(ExecuteParameter parameters)
        {
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetFcukLambda1Sfcu(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestFcukLambda1Sfcu{}";
        }
    }
}
