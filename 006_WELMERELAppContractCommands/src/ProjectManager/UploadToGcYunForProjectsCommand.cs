namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 上传工程到云端备份
    /// </summary>
    public class UploadToGcYunForProjectsCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Runs when the upload finishes, because the command has no result property.
        /// </summary>
        public NY.Common.Delegates.XAction CompleteCallback { get; set; }
    }
}
