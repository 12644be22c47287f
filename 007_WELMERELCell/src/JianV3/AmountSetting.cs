/*
 * Data holder: an AmountSettingType plus an optional minimum amount, multiple and amount.
 */
namespace WELMEREL.Cell.JianV3
{
    public class AmountSetting
    {
        public AmountSettingType Type { get; set; }

        public double? MinAmount { get; set; }

        public double? Multiple { get; set; }

        public double? Amount { get; set; }
    }
}
