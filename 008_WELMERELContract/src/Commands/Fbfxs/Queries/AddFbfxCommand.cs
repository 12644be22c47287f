/*
 * Bus command carrying one Fbfx record's fields: integer Id, ParentId and ProvinceId, Name,
 * Number, FenBuName text and an integer SortNo.
 */
namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    using NY.Common.Bus;

    public class AddFbfxCommand : Command
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string FenBuName { get; set; }
        public int ProvinceId { get; set; }
        public int SortNo { get; set; }
    }
}
