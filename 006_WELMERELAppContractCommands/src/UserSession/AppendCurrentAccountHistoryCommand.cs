using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.UserSession
{
    /// <summary>
    /// 追加当前账号的历史数据；只追加有值的项
    /// </summary>
    public class AppendCurrentAccountHistoryCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// 快速添加时最后打开的部位创建页签序号
        /// </summary>
        public int? LastOpenPartCreateTabIndexOfFasAdd { get; set; }
        /// <summary>
        /// 最近打开的工程模板ID
        /// </summary>
        public string LastOpenProjectExampleId { get; set; }
        /// <summary>
        /// 最近打开的项目
        /// </summary>
        public string NearestOpenProject { get; set; }
        /// <summary>
        /// 工程文件（Item1）和最后一次打开的记录ID（Item2）
        /// </summary>
        public XTuple<string, string> ProjectLastOpenId { get; set; }
        /// <summary>
        /// 最近选中的原始记录ID
        /// </summary>
        public string LastSelectedOriginalRecordId { get; set; }
        /// <summary>
        /// As with the properties above, each of these is appended only when it has a value, so
        /// null leaves that stored history unchanged. Each one matches the list of the same name in
        /// GetCurrentAccountHistoryCommand.Data.
        /// </summary>
        public string NearestSearchWord { get; set; }
        public string NearestReplaceWord { get; set; }
        public string NearestReplaceToWord { get; set; }
        public string NearestInfoNumberProjectTypeCode { get; set; }
        public string NearestInfoNumberProjectCode { get; set; }
        public string NearestInfoNumberCategoryCode { get; set; }
        public string NearestInfoNumberCategorySecondCode { get; set; }
    }
}
