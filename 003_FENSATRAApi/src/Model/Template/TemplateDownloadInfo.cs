namespace FENSATRA.Api.Model.Template
{
    /// <summary>
    /// Returned by GetDownloadInfo for one template code.
    /// </summary>
    public class TemplateDownloadInfo
    {
        public string DownloadUrl { get; set; }
    }
}
