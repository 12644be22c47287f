/*
 * A plain row of a tree of Fbfx items linked through ParentId, with a number, names, a province id
 * and a sort order.
 */
namespace WELMEREL.Contract.Entities.Fbfxs
{
    public class FbfxInfo
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string FenBuName { get; set; }
        public int ProvinceId { get; set; }
        public int SortNo { get; set; }
    }
}
