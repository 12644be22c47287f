namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 下载云端备份记录为工程
    /// </summary>
    public class DownloadGcYunRecordCommand : NY.Common.Bus.Command
    {
        public string ProjectName { get; set; }
        /// <summary>
        /// Id of the cloud record; ProjectName names the resulting project.
        /// </summary>
        public int YunProjectRecordId { get; set; }
        public NY.Common.Delegates.XAction CompleteCallback { get; set; }
    }
}
