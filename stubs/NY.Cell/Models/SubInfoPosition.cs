// Stand-in for the in-house cell wrapper NY.Cell (NY.Cell.Models.SubInfoPosition): written from its callers.
namespace NY.Cell.Models
{
    /// <summary>
    /// 按单元格 GUID（内部编号）找到的位置
    /// </summary>
    public class SubInfoPosition
    {
        public string ByInnerId { get; set; }
    }
}
