namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 刷新全部表格
    /// </summary>
    public class RefreshAllTableCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 是否重新生成随机数
        /// </summary>
        public bool ReBuildRandom { get; set; }

        /// <summary>
        /// Runs when the refresh is done, because the command has no result.
        /// </summary>
        public NY.Common.Delegates.XAction FinishAction { get; set; }
    }
}
