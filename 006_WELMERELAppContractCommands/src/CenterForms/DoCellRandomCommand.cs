/*
 * Carries the settings for a random fill of cells: which range to fill, two decimal-place counts,
 * a pass-percent window and a pass-rate decimal count. The constructor takes all six values by
 * position and copies each into the property of the same name. Five of them are plain ints, so
 * swapping two int arguments still compiles but fills the wrong settings.
 */
using NY.Common.Bus;
using WELMEREL.Cell.Formula;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    public class DoCellRandomCommand : NY.Common.Bus.Command
    {
        public DoCellRandomCommand(RandomFillingRangeType randomFillingRange,
            int randomDecimalDigits,
            int randomLess2DecimalDigits,
            int randomPassPercentStart,
            int randomPassPercentEnd,
            int passRateDecimalDigits)
        {
            this.RandomFillingRange = randomFillingRange;
            this.RandomDecimalDigits = randomDecimalDigits;
            this.RandomLess2DecimalDigits = randomLess2DecimalDigits;
            this.RandomPassPercentStart = randomPassPercentStart;
            this.RandomPassPercentEnd = randomPassPercentEnd;
            this.PassRateDecimalDigits = passRateDecimalDigits;
        }

        public RandomFillingRangeType RandomFillingRange { get; set; }

        public int RandomDecimalDigits { get; set; }

        public int RandomLess2DecimalDigits { get; set; }

        /// <summary>
        /// Start and End bound the pass-percent window, and no order between them is enforced here.
        /// </summary>
        public int RandomPassPercentStart { get; set; }

        public int RandomPassPercentEnd { get; set; }

        public int PassRateDecimalDigits { get; set; }
    }
}
