using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 删除工程文件
    /// </summary>
    public class DeleteProjectFileCommand : NY.Common.Bus.Command
    {
        public string FileName { get; set; }

        /// <summary>
        /// Runs once deletion completes, because the command has no status property.
        /// </summary>
        public XAction CompletedAction { get; set; }
    }
}
