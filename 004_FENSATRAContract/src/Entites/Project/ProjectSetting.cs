/*
 * Holds a project setting: a ProjectSettingType with note and content strings. The enum members a
 * to g are 0 to 6, and BaseInfo is 7.
 */
namespace FENSATRA.Contract.Entites.Project
{
    public enum ProjectSettingType
    {
        a,
        b,
        c,
        d,
        e,
        f,
        g,
        BaseInfo
    }

    public class ProjectSetting
    {
        public ProjectSettingType PType { get; set; }

        public string PNote { get; set; }
        
        public string PContent { get; set; }
    }
}
