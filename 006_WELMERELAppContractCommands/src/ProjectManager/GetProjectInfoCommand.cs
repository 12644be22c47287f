namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 获取当前工程的工程名称和单位工程名称
    /// </summary>
    public class GetProjectInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// InfoId and InfoName are inputs; only the two Return properties are outputs.
        /// </summary>
        public string InfoId { get; set; }

        public string InfoName { get; set; }

        public string ReturnProjectName { get; set; }

        public string ReturnUnitProjectName { get; set; }
    }
}
