using System.Collections.Generic;

namespace FENSATRA.Api.Model.Common
{
    /// <summary>
    /// Both maps key their names by integer id.
    /// </summary>
    public class SettingsResult
    {
        public Dictionary<int, string> ProvinceIdAndNames { get; set; }
        public Dictionary<int, string> TemplateCategoryIdAndNames { get; set; }
    }
}
