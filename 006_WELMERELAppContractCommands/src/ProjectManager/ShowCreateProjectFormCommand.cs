using System;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 显示新建工程窗口；创建后以工程文件路径调用 CreatedAction
    /// </summary>
    public class ShowCreateProjectFormCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Receives the path of the newly created project file.
        /// </summary>
        public Action<string> CreatedAction { get; set; }
    }
}
