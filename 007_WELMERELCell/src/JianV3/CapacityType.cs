/*
 * Holds one capacity's name and unit as two plain strings.
 */
namespace WELMEREL.Cell.JianV3
{
    public class CapacityType
    {
        public string Name { get; set; }
        public string Unit { get; set; }
    }
}
