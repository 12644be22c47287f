namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 获取当前打开的工程文件；没有打开时为 null
    /// </summary>
    public class GetCurrentOpenProjectFilePathCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Callers must check for null before using this as a path.
        /// </summary>
        public string ReturnFilePath { get; set; }
    }
}
