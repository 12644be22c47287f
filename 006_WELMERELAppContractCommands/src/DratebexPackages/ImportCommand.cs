using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexPackages
{
    /// <summary>
    /// 导入数据包
    /// </summary>
    public class ImportCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// A third copy of the template model. Values taken from the list result must be copied
        /// field by field.
        /// </summary>
        public class TemplateModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
        }

        public class ResultModel
        {
            public List<string> AddProjectFileNames { get; set; }
            public bool ProjectChanged { get; set; }
            public bool TemplateChanged { get; set; }
            public bool UserInfoChanged { get; set; }
        }

        public string InputPakcageFileName { get; set; }

        /// <summary>
        /// Items chosen from the package, in the same shapes as
        /// GetPackageDataListCommand.ListModel.
        /// </summary>
        public List<string> ProjectNames { get; set; }

        public List<TemplateModel> Templates { get; set; }

        /// <summary>
        /// 工程重名时覆盖
        /// </summary>
        public bool ProjectRepeatOverride { get; set; }

        /// <summary>
        /// 用户数据重名时覆盖
        /// </summary>
        public bool UserDataRepeatOverride { get; set; }

        /// <summary>
        /// The same flag set as ExportCommand. Name clashes are governed by the two override flags
        /// above.
        /// </summary>
        public bool UserRelation { get; set; }

        public bool UserSetting { get; set; }

        public bool UserAxis { get; set; }

        public bool UserPart { get; set; }

        public bool UserTable { get; set; }

        public bool UserLi { get; set; }

        public bool SystemFbfx { get; set; }

        public bool SystemTag { get; set; }

        /// <summary>
        /// Null until the command is handled.
        /// </summary>
        public ResultModel ReturnResult { get; set; }
    }
}
