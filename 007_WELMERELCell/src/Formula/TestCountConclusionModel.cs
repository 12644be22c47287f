/*
 * Builds a two-line conclusion that compares the mean and the minimum of the GetMZJDZList values
 * with two limits from the base class, then writes it to the formula's cell. Fewer than ten values
 * use the GetFcukLambda3 and GetFcukLambda4 limits; ten or more use GetFcukLambda1Sfcu and
 * GetFcukLambda2. An empty list, a missing mean or a missing limit writes an empty string.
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
    public class TestCountConclusionModel : TestModelBase
    {
        public override FormulaModelBase Analyze(string text)
        {
            string type;
            string[] parameters;
            if (!Utils.FormulaUtils.SplitTypeAndParameters(text, out type, out parameters))
            {
                return null;
            }
            if (!StringComparer.OrdinalIgnoreCase.Equals("TestCountConclusion", type))
            {
                return null;
            }
            {
                return new TestCountConclusionModel();
            }
        }

        public override void Execute(ExecuteParameter parameters)
        {
            string result = string.Empty;
            var dataAreaValue = GetMZJDZList(parameters.Cell);
            if (CollectionUtils.HasLength(dataAreaValue))
            {
                var avg = CollectionUtils.Average(dataAreaValue, m => m);
                var min = CollectionUtils.Min(dataAreaValue, m => m);
                // The boundary is ten values: exactly ten values take the second branch.
                if (dataAreaValue.Length < 10)
                {
                    var fcu1 = GetFcukLambda3(parameters.Cell);
                    var fcu2 = GetFcukLambda4(parameters.Cell);
                    if (avg != null && fcu1 != null && fcu2 != null)
                    {
                        // Numbers are rounded to two places for display, but the comparison uses
                        // the unrounded values, so a mean of 29.996 against a limit of 30 prints
                        // "mfcu=30<".
                        var str1 = $"mfcu={Math.Round(avg.Value, 2)}{(avg.Value >= fcu1.Value ? "≥" : "<")}λ\uE032fcu,k={Math.Round(fcu1.Value, 2)}";
                        str1 += Environment.NewLine;
                        // The minimum check is inclusive (>=) and prints "≥". A minimum exactly
                        // equal to the limit prints "≥".
                        str1 += $"fcu,min={Math.Round(min, 2)}{(min >= fcu2.Value ? "≥" : "<")}λ\uE033fcu,k={Math.Round(fcu2.Value, 2)}";
                        result = str1;
                    }
                }
                else
                {
                    var fcu1 = GetFcukLambda1Sfcu(parameters.Cell);
                    var fcu2 = GetFcukLambda2(parameters.Cell);
                    if (avg != null && fcu1 != null && fcu2 != null)
                    {
                        // The mean check is inclusive here as well. The second line compares the
                        // minimum with GetFcukLambda2 rather than GetFcukLambda4.
                        var str1 = $"mfcu={Math.Round(avg.Value, 2)}{(avg.Value >= fcu1.Value ? "≥" : "<")}fcu,k+λ\uE030Sfcu={Math.Round(fcu1.Value, 2)}";
                        str1 += Environment.NewLine;
                        str1 += $"fcu,min={Math.Round(min, 2)}{(min >= fcu2.Value ? "≥" : "<")}λ\uE031fcu,k={Math.Round(fcu2.Value, 2)}";
                        result = str1;
                    }
                }
            }
            WriteResult(parameters.Cell, parameters.Col, parameters.Row, result);
        }

        public override string SerializeFormula()
        {
            return "TestCountConclusion{}";
        }
    }
}
