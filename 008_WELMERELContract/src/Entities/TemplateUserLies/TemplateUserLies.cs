namespace WELMEREL.Contract.Entities.TemplateUserLies
{
    /// <summary>
    /// A user-owned bottom-section entry tied to a template Uri within one province and trade.
    /// </summary>
    public class Li
    {
        public string Id { get; set; }
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public string MbUri { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
    }

    public class LiCellContent
    {
        public string Id { get; set; }
        /// <summary>
        /// Stored apart from Li so that list queries need not load the cell bytes.
        /// </summary>
        public byte[] CellContent { get; set; }
    }
}
