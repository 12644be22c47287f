namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 备份工程文件
    /// </summary>
    public class BackupProjectCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Backs up the given file, while BackupCurrentProjectCommand takes no path.
        /// </summary>
        public string ProjectFilePath { get; set; }
    }
}
