namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 工程已关闭
    /// </summary>
    public class CloseProjectEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Path of the project file that was closed.
        /// </summary>
        public string ProjectFilePath { get; set; }
    }
}
