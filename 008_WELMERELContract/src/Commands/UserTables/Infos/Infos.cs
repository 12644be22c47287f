/*
 * Declares the write messages for user table Info items: add one with its cell bytes, delete one,
 * and change its bytes, parent, properties or sort number, the last either singly or in batch.
 */
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.Contract.Commands.UserTables.Infos
{
    #region Commands
    /// <summary>添加一个信息项</summary>
    public class AddInfoCommand : Command
    {
        /// <summary>
        /// The caller supplies the Id on add, and no Id comes back, unlike the settings
        /// CreateCommand types.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// ParentId places the item under another; UpdateInfoParentCommand moves it later.
        /// </summary>
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public byte[] CellContent { get; set; }
    }

    #region 删除相关
    /// <summary>删除一个信息项</summary>
    public class DeleteInfoCommand : Command
    {
        public string Id { get; set; }
    }
    #endregion

    #region 更新相关
    /// <summary>更新一个信息项的单元格内容</summary>
    public class UpdateInfoCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    /// <summary>更新一个信息项的父节点</summary>
    public class UpdateInfoParentCommand : Command
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
    }

    /// <summary>更新一个信息项的属性</summary>
    public class UpdateInfoPropertyCommand : Command
    {
        /// <summary>
        /// FbfxId, InfoType and Name travel together, so a property update sends all three.
        /// </summary>
        public string Id { get; set; }
        public string FbfxId { get; set; }
        public InfoType InfoType { get; set; }
        public string Name { get; set; }
    }

    /// <summary>更新一个信息项的排序号</summary>
    public class UpdateInfoSortNoCommand : Command
    {
        /// <summary>
        /// Single-item form of UpdateInfosSortNoCommand, whose dictionary keys let each Id appear
        /// only once per batch.
        /// </summary>
        public string Id { get; set; }
        public int SortNo { get; set; }
    }

    /// <summary>更新信息项的排序号</summary>
    public class UpdateInfosSortNoCommand : Command
    {
        /// <summary>信息项Id及排序号</summary>
        public Dictionary<string, int> IdAndSorts { get; set; }
    }
    #endregion
    #endregion
}
