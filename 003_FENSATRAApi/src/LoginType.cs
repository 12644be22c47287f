namespace FENSATRA.Api
{
    /// <summary>
    /// Sent by its lowercased name, so Dog2 becomes "dog2".
    /// </summary>
    public enum LoginType
    {
        Network = 0,
        Dog1 = 1,
        Dog2 = 2,
    }
}
