using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 导入模板文件；同编码同版本的文件已存在时跳过
    /// </summary>
    public class ImportMbCommand : NY.Common.Bus.Command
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
        /// Files whose code and version match an existing template are skipped, so
        /// ReturnImportedAmount can be less than ImportMbs.Count.
        /// </summary>
        public List<MbModel> ImportMbs { get; set; }

        /// <summary>
        /// 导入的数量
        /// </summary>
        public int ReturnImportedAmount { get; set; }
    }
}
