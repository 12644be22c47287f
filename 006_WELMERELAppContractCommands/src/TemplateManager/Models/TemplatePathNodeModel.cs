using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager.Models
{
    /// <summary>
    /// 模板路径上的一个节点；表格内容在需要时才通过 CellContentFunc 读取（文件夹为 null）
    /// </summary>
    public class TemplatePathNodeModel
    {
        public string Name { get; set; }

        public string FbfxId { get; set; }

        public Contract.Entities.Templates.InfoType InfoType { get; set; }

        public string MbUri { get; set; }

        /// <summary>
        /// Folder nodes leave this null, so check for null before invoking it.
        /// </summary>
        public XFunc<byte[]> CellContentFunc { get; set; }
    }
}
