namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 把一个工程文件（及其附件文件夹）加入工程列表
    /// </summary>
    public class AddProjectFileCommand : NY.Common.Bus.Command
    {
        public class Result
        {
            /// <summary>
            /// 加入后的工程文件路径
            /// </summary>
            public string AddedProjectFileName { get; set; }
        }

        public string SourceFilePath { get; set; }

        /// <summary>
        /// 附件文件夹；没有时为 null
        /// </summary>
        public string SourceAttachFileFolder { get; set; }

        /// <summary>
        /// The name of the added project, given without an extension.
        /// </summary>
        public string ProjectFileNameWithoutExtensions { get; set; }

        /// <summary>
        /// 同名时覆盖
        /// </summary>
        public bool RepeatOverride { get; set; }

        /// <summary>
        /// Null until handled. Take the final path from AddedProjectFileName, since it can differ
        /// from SourceFilePath.
        /// </summary>
        public Result ReturnResult { get; set; }
    }
}
