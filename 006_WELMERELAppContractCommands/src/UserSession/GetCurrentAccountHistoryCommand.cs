using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 获取当前账号的历史数据
    /// </summary>
    public class GetCurrentAccountHistoryCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 历史数据
        /// </summary>
        public class Data
        {
            /// <summary>
            /// 当前网络账号的登录名（粘贴的节点以它为创建人）
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// The Nearest lists gather the single values that AppendCurrentAccountHistoryCommand
            /// appends, one list per value.
            /// </summary>
            public List<string> NearestOpenProjects { get; set; }
            /// <summary>
            /// 工程文件和最后一次打开的记录ID的映射表
            /// </summary>
            public Dictionary<string, string> ProjectLastOpenIds { get; set; }
            /// <summary>
            /// These are single values rather than lists, so each holds only the last id recorded.
            /// </summary>
            public string LastOpenProjectExampleId { get; set; }
            public string LastSelectedOriginalRecordId { get; set; }
            public List<string> NearestSearchWords { get; set; }
            public List<string> NearestReplaceWords { get; set; }
            public List<string> NearestReplaceToWords { get; set; }
            public List<string> NearestInfoNumberProjectTypeCodes { get; set; }
            public List<string> NearestInfoNumberProjectCodes { get; set; }
            public List<string> NearestInfoNumberCategoryCodes { get; set; }
            public List<string> NearestInfoNumberCategorySecondCodes { get; set; }
            public int? LastOpenPartCreateTabIndexOfFasAdd { get; set; }
        }

        public Data ReturnData { get; set; }
    }
}
