using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 如果待剪贴则进行
    /// </summary>
    public class DoCutIfNeedCommand : NY.Common.Bus.Command
    {
        
    }
}
