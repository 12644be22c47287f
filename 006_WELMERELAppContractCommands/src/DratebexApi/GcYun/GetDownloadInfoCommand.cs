/*
 * Looks up a download by ProjectRecordId; DownloadResult returns the project name and its download
 * URL, null until set.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.GcYun
{
    public class GetDownloadInfoCommand : NY.Common.Bus.Command
    {
        public int ProjectRecordId { get; set; }

        public DownloadResult ReturnResult { get; set; }

        public class DownloadResult
        {
            public string ProjectName { get; set; }
            public string DownloadUrl { get; set; }
        }
    }
}
