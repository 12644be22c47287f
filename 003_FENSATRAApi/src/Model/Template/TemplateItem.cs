using System;

namespace FENSATRA.Api.Model.Template
{
    public class TemplateItem
    {
        public string Code { get; set; }
        public string Title { get; set; }
        public string Province { get; set; }
        /// <summary>
        /// Nullable, matching the optional category filter of QueryTemplates.
        /// </summary>
        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string RequestSoftwareVersion { get; set; }
        public DateTime DateTime { get; set; }
    }
}
