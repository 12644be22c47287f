using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexPackages
{
    /// <summary>
    /// 导出数据包
    /// </summary>
    public class ExportCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Both ids are nullable, so a template entry may leave either one unset.
        /// </summary>
        public class TemplateModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
        }

        public string Creator { get; set; }

        public string OutputPakcageFileName { get; set; }

        public List<string> ProjectFileNames { get; set; }

        /// <summary>
        /// 不包含工程附件
        /// </summary>
        public bool NotIncludeProjectAttachment { get; set; }

        public List<TemplateModel> Templates { get; set; }

        /// <summary>
        /// Each flag selects one kind of data. The same set of flags appears in
        /// GetPackageDataListCommand and ImportCommand.
        /// </summary>
        public bool UserRelation { get; set; }

        public bool UserSetting { get; set; }

        public bool UserAxis { get; set; }

        public bool UserPart { get; set; }

        public bool UserTable { get; set; }

        public bool UserLi { get; set; }

        public bool SystemFbfx { get; set; }

        public bool SystemTag { get; set; }
    }
}
