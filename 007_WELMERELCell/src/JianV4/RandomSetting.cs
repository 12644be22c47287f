/*
 * Four doubles describing a random setting: a start/end pair and a min/max pair.
 */
namespace WELMEREL.Cell.JianV4
{
    public class RandomSetting
    {
        public double StartValue { get; set; }

        public double EndValue { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }
    }
}
