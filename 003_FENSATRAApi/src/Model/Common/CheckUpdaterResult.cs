namespace FENSATRA.Api.Model.Common
{
    /// <summary>
    /// Returned by CheckUpdater, which sends the caller's updater version as a query parameter.
    /// </summary>
    public class CheckUpdaterResult
    {
        public bool NeedUpdate { get; set; }
        public string DownloadUrl { get; set; }
    }
}
