using NY.Common.Bus;

namespace WELMEREL.AppContract.Events.Common
{
    /// <summary>
    /// 靠档客户变更事件
    /// </summary>
    public class RelationAccountChangeEvent : Event
    {

    }
}
