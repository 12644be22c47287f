namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 获取系统模板数据库文件
    /// </summary>
    public class GetSystemTemplateDbFilePathCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Path of the system template database file, set by the handler.
        /// </summary>
        public string ReturnDbFilePath { get; set; }
    }
}
