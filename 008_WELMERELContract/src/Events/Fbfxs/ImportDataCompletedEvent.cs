using NY.Common.Bus;

namespace WELMEREL.Contract.Events.Fbfxs
{
    /// <summary>导入数据库完成的事件</summary>
    public class ImportDataCompletedEvent : Event
    {
    
    }
}
