namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 打开工程（广播命令）
    /// </summary>
    public class OpenProjectCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Every receiver of the broadcast sees this same path.
        /// </summary>
        public string ProjectFilePath { get; set; }
    }
}
