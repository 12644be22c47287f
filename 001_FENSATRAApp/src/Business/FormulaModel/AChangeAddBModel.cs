/*
 * Turns a string argument array into a sheet, column and row location with an optional unit and
 * integer maximum, returning null when the location can't be parsed.
 */
using System;

namespace FENSATRA.App.Business.FormulaModel
{
    public class AChangeAddBModel
    {
        public int Sheet { get; set; }

        public int Row { get; set; }

        public int Col { get; set; }

        public string Unit { get; set; }

        public int? MaxValue { get; set; }

        public static AChangeAddBModel Analyze(string[] args)
        {
            if ((args == null) || (args.Length == 0))
            {
                return null;
            }

            var result = new AChangeAddBModel();
            try
            {
                var groupMessage = args[0] ?? string.Empty;
                var key = groupMessage.Split("&".ToCharArray())[0];
                // For "2&(5,7)" the key is "2" and msg is "5,7", giving Sheet 2, Col 5, Row 7, so
                // the column comes before the row.
                var msg = groupMessage.Split("&".ToCharArray())[1].TrimStart('(').TrimEnd(')');
                var colStr = msg.Split(",".ToCharArray())[0];
                var rowStr = msg.Split(",".ToCharArray())[1];

                result.Sheet = Convert.ToInt32(key);
                result.Col = Convert.ToInt32(colStr);
                result.Row = Convert.ToInt32(rowStr);
            }
            catch
            {
                // A missing '&' or ',' or a non-integer part throws, so the whole result is
                // discarded.
                return null;
            }

            if (args.Length > 1)
            {
                result.Unit = args[1];
            }

            if (args.Length > 2)
            {
                int value;
                // A non-numeric third argument leaves MaxValue null instead of failing the parse.
                if (int.TryParse(args[2], out value))
                {
                    result.MaxValue = value;
                }
            }
            return result;
        }
    }
}
