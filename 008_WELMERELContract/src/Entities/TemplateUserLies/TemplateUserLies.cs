namespace WELMEREL.Contract.Entities.TemplateUserLies
{
    /// <summary>
    /// A user-owned bottom-section entry tied to a template Uri within one province and trade.
    /// </summary>
    public class Li
    {
        /// <summary>
        /// Column names, shared with the liv2 table of Li2.
        /// </summary>
        public const string Id_Cn = "Id";
        public const string MbUri_Cn = "MbUri";
        public const string DrateBexLiId_Cn = "DrateBexLiId";
        public const string Name_Cn = "Name";
        public const string Sortno_Cn = "SortNo";

        public string Id { get; set; }
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public string MbUri { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
    }

    /// <summary>
    /// The second version of the entry table, which replaced [Li].
    /// </summary>
    public class Li2
    {
        public const string Tablename = "liv2";
    }

    /// <summary>
    /// A row of Li2's table; DrateBexLiId links it to an online template entry and is null for
    /// entries made by the user.
    /// </summary>
    public class LiV2
    {
        public string Id { get; set; }
        public int? DrateBexLiId { get; set; }
        public string Name { get; set; }
        public string MbUri { get; set; }
        public int SortNo { get; set; }
    }

    public class LiCellContent
    {
        public const string Tablename = "LiCellContent";

        public string Id { get; set; }
        /// <summary>
        /// Stored apart from Li so that list queries need not load the cell bytes.
        /// </summary>
        public byte[] CellContent { get; set; }
    }
}
