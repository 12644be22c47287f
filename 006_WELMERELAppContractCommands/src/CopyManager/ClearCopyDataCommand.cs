using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.CopyManager
{
    /// <summary>
    /// 清空复制数据命令
    /// </summary>
    public class ClearCopyDataCommand : LANRIVEX.Common.Bus.Command
    {
         
    }
}
