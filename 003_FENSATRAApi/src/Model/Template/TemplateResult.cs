using System.Collections.Generic;

namespace FENSATRA.Api.Model.Template
{
    public class TemplateResult
    {
        /// <summary>
        /// One page of QueryTemplates results. HasMore tells whether to request another page.
        /// </summary>
        public IList<TemplateItem> Items { get; set; }
        public bool HasMore { get; set; }
    }
}
