/*
 * Per-key amount rule held in Project dictionaries: a type with three optional numbers.
 */
namespace WELMEREL.Cell.JianV4
{
    public class AmountSetting
    {
        public AmountSettingType Type { get; set; }

        public double? MinAmount { get; set; }

        public double? Multiple { get; set; }

        public double? Amount { get; set; }
    }
}
