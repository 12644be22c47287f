using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexPackages
{
    /// <summary>
    /// 读取数据包中的内容清单
    /// </summary>
    public class GetPackageDataListCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// A separate type from ExportCommand.TemplateModel. The fields match, but one cannot be
        /// assigned to the other.
        /// </summary>
        public class TemplateModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
        }

        /// <summary>
        /// Mirrors the flags on ExportCommand and ImportCommand, so a new kind of data has to be
        /// added to all three.
        /// </summary>
        public class ListModel
        {
            public List<string> ProjectNames { get; set; }
            public List<TemplateModel> Templates { get; set; }
            public bool UserRelation { get; set; }
            public bool UserSetting { get; set; }
            public bool UserTable { get; set; }
            public bool UserLi { get; set; }
            public bool UserAxis { get; set; }
            public bool UserPart { get; set; }
            public bool SystemFbfx { get; set; }
            public bool SystemTag { get; set; }
        }

        public string ZipFileName { get; set; }

        /// <summary>
        /// The contents of the package; null until the command is handled.
        /// </summary>
        public ListModel ReturnData { get; set; }
    }
}
