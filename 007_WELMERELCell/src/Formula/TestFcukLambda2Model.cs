/*
 * Writes the base class's GetFcukLambda2 value into the formula's cell; TestCountConclusionModel
 * uses the same value as the limit for the minimum once there are ten or more values. The formula
 * takes no parameters and serializes as TestFcukLambda2{}.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Delegates;
using NY.Common.Utils;
using System;

namespace WELMEREL.Cell.Formula
{
    public class TestFcukLambda2Model : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            if (!StringComparer.OrdinalIgnoreCase.Equals("TestFcukLambda2", type))
            {
                return null;
            }
            {
                return new TestFcukLambda2Model();
            }
        }

        public override void Execute(ExecuteParameter parameters)
        {
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, GetFcukLambda2(parameters.Cell));
        }

        public override string SerializeFormula()
        {
            return "TestFcukLambda2{}";
        }
    }
}
