namespace FENSATRA.Api.Model.Template
{
    /// <summary>
    /// Returned as a list by GetTemplateCategory.
    /// </summary>
    public class TemplateCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
