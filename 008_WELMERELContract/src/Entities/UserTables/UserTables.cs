/*
 * Row shapes for the user table library: a tree of Info items through ParentId and Li rows under
 * an Info through InfoId. The cell bytes of each are kept apart in their own CellContent class.
 */
namespace WELMEREL.Contract.Entities.UserTables
{
    public class Info
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
    }

    public class InfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    public class Li
    {
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
    }

    public class LiCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
