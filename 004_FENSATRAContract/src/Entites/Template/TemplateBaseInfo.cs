/*
 * Holds one name and value pair, both as strings.
 */
namespace FENSATRA.Contract.Entites.Template
{
    public class TemplateBaseInfo
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
