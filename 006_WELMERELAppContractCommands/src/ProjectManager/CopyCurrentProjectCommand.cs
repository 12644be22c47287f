namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 复制当前工程；复制并打开后以新工程文件路径调用 CreatedAction
    /// </summary>
    public class CopyCurrentProjectCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Receives the path of the new copy, not the path of the source project.
        /// </summary>
        public System.Action<string> CreatedAction { get; set; }
    }
}
