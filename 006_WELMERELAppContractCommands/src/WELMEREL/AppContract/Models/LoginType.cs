namespace WELMEREL.AppContract.Models
{
    /// <summary>
    /// Values are explicit, so the numbers stay stable if members are reordered.
    /// </summary>
    public enum LoginType
    {
        Network = 0,
        Dog1 = 1,
        Dog2 = 2
    };
}
