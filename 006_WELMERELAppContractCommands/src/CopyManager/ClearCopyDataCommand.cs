using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 清空复制数据命令
    /// </summary>
    public class ClearCopyDataCommand : NY.Common.Bus.Command
    {
         
    }
}
