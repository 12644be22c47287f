using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.TemplateEditors;

namespace WELMEREL.Contract.Commands.TemplateEditors
{
    /// <summary>读取模板文件的所有节点</summary>
    public class QueryAllInfosCommand : Command
    {
        /// <summary>
        /// Named FileName here, while the other commands in this namespace use DbFilePath or
        /// DbPath.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>返回的节点</summary>
        public List<TemplateInfo> ReturnInfos { get; set; }
    }

    /// <summary>删除节点</summary>
    public class DeleteCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
    }

    /// <summary>更新节点的排序号</summary>
    public class UpdateSortCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        /// <summary>
        /// New sort number of the node; moving it to another parent needs UpdateParentCommand.
        /// </summary>
        public int SortNo { get; set; }
    }

    /// <summary>移动节点</summary>
    public class UpdateParentCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        public string ParentId { get; set; }
        /// <summary>
        /// Sort number under the new parent, set in the same move.
        /// </summary>
        public int SortNo { get; set; }
    }

    /// <summary>更新节点的表格内容</summary>
    public class UpdateContentCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        /// <summary>
        /// Replaces the table content of the InfoId node with these bytes.
        /// </summary>
        public byte[] Content { get; set; }
    }

    /// <summary>更新节点的名称</summary>
    public class UpdateNameCommand : Command
    {
        /// <summary>
        /// Named DbPath here, unlike the other commands of this namespace.
        /// </summary>
        public string DbPath { get; set; }
        public string InfoId { get; set; }
        public string NewName { get; set; }
    }

    /// <summary>更新节点的属性</summary>
    public class UpdateCommand : Command
    {
        public string DbFilePath { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Name, Type, JianNo and FenXiangId are all sent together in one update.
        /// </summary>
        public InfoType Type { get; set; }
        public string JianNo { get; set; }
        public string FenXiangId { get; set; }
    }

    /// <summary>添加节点</summary>
    public class AddCommand : Command
    {
        public string DbFilePath { get; set; }
        /// <summary>
        /// Must name an existing node; a new root cannot be added.
        /// </summary>
        public string ParentId { get; set; }
        public byte[] Content { get; set; }
        public string FenXiangId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string JianNo { get; set; }
        /// <summary>
        /// Position among the child nodes of ParentId.
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>返回添加的节点</summary>
        public TemplateInfo ReturnInfo { get; set; }
    }
}
