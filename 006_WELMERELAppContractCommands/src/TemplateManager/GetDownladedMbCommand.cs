using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 获取已下载（文件存在）的模板
    /// </summary>
    public class GetDownladedMbCommand : NY.Common.Bus.Command
    {
        public class MbModel
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            public int SortNo { get; set; }
            public int Version { get; set; }
            public string MbFilePath { get; set; }
        }

        /// <summary>
        /// Holds only templates whose files exist, and each MbFilePath points to that file.
        /// </summary>
        public List<MbModel> ReturnMbs { get; set; }
    }
}
