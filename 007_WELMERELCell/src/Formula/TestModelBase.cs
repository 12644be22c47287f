/*
 * Shared calculations for the concrete strength formulas: reading inputs from the cell workbook,
 * deriving factors and limits, and writing results. Two inputs come from named workbook variables.
 * The characteristic value fcuk comes from the cell the JDDJ variable points to, and the measured
 * values come from the area MZJDZ names. From these the class derives the λ factors, the standard
 * deviation S and four limits, and the bool? checks compare the average or minimum with a limit,
 * where null means an input is missing. Every helper re-reads the sheet on each call, with nothing
 * cached.
 */
using System;
using AxCELL50Lib;
using NY.Common.Utils;
using WELMEREL.Cell.Utils;

namespace WELMEREL.Cell.Formula
{
    public abstract class TestModelBase : FormulaModelBase
    {
        /// <summary>
        /// Floor for S: computed deviations below 2.5, and sets with a single value, are reported
        /// as 2.5.
        /// </summary>
        private const double STDEV_MIN_VALUE = 2.5;

        protected double? GetFcuk(AxCell cell)
        {
            int col = 0;
            int row = 0;
            int sheet = 0;
            // GetCellVar fills in the position of the JDDJ variable. If that variable is not
            // defined, or its text does not parse as a double in the current culture, fcuk is null
            // and so is every limit and check built on it.
            if (cell.GetCellVar(CellVars.CellVar.JDDJ, ref col, ref row, ref sheet))
            {
                string text = cell.GetCellString(col, row, sheet) ?? string.Empty;
                if (double.TryParse(text, out double value))
                {
                    return value;
                }
            }
            return null;
        }

        protected void WriteResult(AxCell cell, int col, int row, string result)
        {
            // Writes the same value at col/row on every sheet of the workbook, not only the active
            // one.
            for (int count = cell.GetTotalSheets(), sheet = 0; sheet < count; sheet++)
            {
                cell.SetCellString(col, row, sheet, result);
            }
        }

        protected void WriteResult(AxCell cell, int col, int row, double? result)
        {
            // Null is written as an empty string, so an undetermined result clears the cell.
            if (result.HasValue)
            {
                WriteResult(cell, col, row, result.Value);
            }
            else
            {
                WriteResult(cell, col, row, string.Empty);
            }
        }

        protected void WriteResult(AxCell cell, int col, int row, double result)
        {
            for (int count = cell.GetTotalSheets(), sheet = 0; sheet < count; sheet++)
            {
                cell.SetCellDouble(col, row, sheet, result);
            }
        }

        protected double[] GetMZJDZList(AxCell cell)
        {
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int sheet = 0;
            if (cell.GetAreaVar(CellVars.AreaVar.MZJDZ, ref startCol, ref startRow, ref endCol, ref endRow, ref sheet))
            {
                // Reads the numbers in the rectangle the MZJDZ area variable defines; an undefined
                // area gives an empty array rather than null.
                return FormulaUtils.GetCellNumberList(cell, startCol, startRow, endCol, endRow);
            }
            return new double[0];
        }

        protected double? GetLambda2(double[] numbers)
        {
            // A null array counts as zero values. The factor steps on the count: 15 or more gives
            // 0.85, 10–14 gives 0.9, and fewer than ten gives null.
            int count = numbers == null ? 0 : numbers.Length;
            if (count > 14) return 0.85;
            if (count > 9) return 0.9;
            return null;
        }

        protected double? GetLambda1(double[] numbers)
        {
            // 20 or more gives 0.95, 15–19 gives 1.05, 10–14 gives 1.15, and fewer than ten gives
            // null, so the λ1 limit only exists for ten or more values.
            int count = numbers == null ? 0 : numbers.Length;
            if (count > 19) return 0.95;
            if (count > 14) return 1.05;
            if (count > 9) return 1.15;
            return null;
        }

        protected double? GetLambda2(AxCell cell)
        {
            return GetLambda2(GetMZJDZList(cell));
        }

        protected double? GetLambda1(AxCell cell)
        {
            return GetLambda1(GetMZJDZList(cell));
        }

        protected double? GetLambda3(AxCell cell)
        {
            double? fcuk = GetFcuk(cell);
            if (!fcuk.HasValue) return null;
            // A value of exactly 60 falls into the 1.1 branch.
            return fcuk.Value < 60d ? 1.15 : 1.1;
        }

        protected double? GetLambda4(AxCell cell)
        {
            double? fcuk = GetFcuk(cell);
            if (!fcuk.HasValue) return null;
            return 0.95;
        }

        protected double? GetStdev(AxCell cell)
        {
            double[] numbers = GetMZJDZList(cell);
            if (!CollectionUtils.HasLength(numbers)) return null;
            // Returning early here keeps the n−1 divisor below from becoming zero.
            if (numbers.Length == 1) return STDEV_MIN_VALUE;

            double average = CollectionUtils.Average(numbers, x => x).Value;
            double sum = 0d;
            foreach (double number in numbers)
            {
                sum += (number - average) * (number - average);
            }
            // Divides by n−1 (sample deviation). Example: 30, 32 and 34 have an average of 32 and
            // squared deviations summing to 8, so 8/2 = 4 and S = 2, which the floor raises to
            // 2.5.
            double stdev = Math.Sqrt(sum / (numbers.Length - 1));
            if (stdev < STDEV_MIN_VALUE)
            {
                stdev = STDEV_MIN_VALUE;
            }
            return stdev;
        }

        protected double? GetFcukLambda1Sfcu(AxCell cell)
        {
            double? fcuk = GetFcuk(cell);
            if (fcuk.HasValue)
            {
                double? lambda = GetLambda1(cell);
                if (lambda.HasValue)
                {
                    double? stdev = GetStdev(cell);
                    if (stdev.HasValue)
                    {
                        // fcuk + S·λ1; for example fcuk 30 with 12 values and S 3 gives 30 +
                        // 3·1.15 = 33.45.
                        return fcuk.Value + stdev.Value * lambda.Value;
                    }
                }
            }
            return null;
        }

        protected double? GetFcukLambda2(AxCell cell)
        {
            double? fcuk = GetFcuk(cell);
            if (fcuk.HasValue)
            {
                double? lambda = GetLambda2(cell);
                if (lambda.HasValue)
                {
                    return fcuk.Value * lambda.Value;
                }
            }
            return null;
        }

        protected double? GetFcukLambda3(AxCell cell)
        {
            double? fcuk = GetFcuk(cell);
            if (fcuk.HasValue)
            {
                double? lambda = GetLambda3(cell);
                if (lambda.HasValue)
                {
                    return fcuk.Value * lambda.Value;
                }
            }
            return null;
        }

        protected double? GetFcukLambda4(AxCell cell)
        {
            double? fcuk = GetFcuk(cell);
            if (fcuk.HasValue)
            {
                double? lambda = GetLambda4(cell);
                if (lambda.HasValue)
                {
                    return fcuk.Value * lambda.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Null when there are no values or any input of the limit is missing; otherwise true when
        /// the average is at least fcuk + λ1·S, with equality passing.
        /// </summary>
        protected bool? GetMfcFcukLambda1Sfcu(AxCell cell)
        {
            double[] numbers = GetMZJDZList(cell);
            if (!CollectionUtils.HasLength(numbers)) return null;
            double? limit = GetFcukLambda1Sfcu(cell);
            if (!limit.HasValue) return null;
            double average = CollectionUtils.Average(numbers, x => x).Value;
            return average >= limit.Value;
        }

        protected bool? GetFcuMinLambda2fcuk(AxCell cell)
        {
            double? limit = GetFcukLambda2(cell);
            if (limit.HasValue)
            {
                double[] numbers = GetMZJDZList(cell);
                if (CollectionUtils.HasLength(numbers))
                {
                    // The minimum must reach fcuk·λ2; with 12 values and fcuk 30 the limit is 27.
                    double min = CollectionUtils.Min(numbers, x => x);
                    return min >= limit.Value;
                }
            }
            return null;
        }

        protected bool? GetMfcFcukLambda3fcuk(AxCell cell)
        {
            double[] numbers = GetMZJDZList(cell);
            if (!CollectionUtils.HasLength(numbers)) return null;
            double? limit = GetFcukLambda3(cell);
            if (!limit.HasValue) return null;
            // Compares the average with fcuk·λ3, with no requirement on the number of values.
            double average = CollectionUtils.Average(numbers, x => x).Value;
            return average >= limit.Value;
        }

        protected bool? GetFcuMinLambda4fcuk(AxCell cell)
        {
            double? limit = GetFcukLambda4(cell);
            if (limit.HasValue)
            {
                double[] numbers = GetMZJDZList(cell);
                if (CollectionUtils.HasLength(numbers))
                {
                    // Compares the minimum with fcuk·0.95.
                    return CollectionUtils.Min(numbers, x => x) >= limit.Value;
                }
            }
            return null;
        }
    }
}
