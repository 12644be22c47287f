namespace WELMEREL.Contract.Entities.TemplateEditors
{
    /// <summary>
    /// A row of the Templet table of a template file; SortNo is kept as text in the No column.
    /// </summary>
    public class TemplateInfo
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType Type { get; set; }
        public int SortNo { get; set; }
        public string JianNo { get; set; }
        public string FenXiangId { get; set; }
        public byte[] Content { get; set; }
    }
}
