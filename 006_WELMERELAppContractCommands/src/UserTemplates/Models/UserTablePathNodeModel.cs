using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.UserTemplates.Models
{
    /// <summary>
    /// 个人表格路径上的一个节点；表格内容在需要时才通过 CellContentFunc 读取
    /// </summary>
    public class UserTablePathNodeModel
    {
        public string Name { get; set; }

        public string FbfxId { get; set; }

        /// <summary>
        /// Uses the UserTables InfoType, not the Templates one used by TemplatePathNodeModel.
        /// </summary>
        public Contract.Entities.UserTables.InfoType InfoType { get; set; }

        public XFunc<byte[]> CellContentFunc { get; set; }
    }
}
