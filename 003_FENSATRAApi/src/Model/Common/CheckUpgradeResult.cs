namespace FENSATRA.Api.Model.Common
{
    /// <summary>
    /// Returned by CheckUpgrade, which sends no parameters beyond the fixed machine ones.
    /// </summary>
    public class CheckUpgradeResult
    {
        public bool MustUpgrade { get; set; }
        public string Description { get; set; }
        public string UpgraderAppDownloadUrl { get; set; }
        public string UpgaderAppStartParameter { get; set; }
    }
}
