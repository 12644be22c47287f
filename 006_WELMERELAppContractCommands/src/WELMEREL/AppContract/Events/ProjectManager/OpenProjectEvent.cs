namespace WELMEREL.AppContract.Events.ProjectManager
{
    /// <summary>
    /// 工程已打开
    /// </summary>
    public class OpenProjectEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// Path of the project file that was opened.
        /// </summary>
        public string ProjectFilePath { get; set; }
    }
}
