/*
 * Pairs a CommandCode with a string CommandParameter; both stay null unless the sender sets them.
 */
namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 执行服务端命令信息命令
    /// 用于在GM界面执行时，重新选择模板或项目
    /// </summary>
    public class ExecuteServerCommandInfoCommand : NY.Common.Bus.Command
    {
        public string CommandCode { get; set; }

        public string CommandParameter { get; set; }
    }
}
