/*
 * Declares the write messages for user table Li rows: add one under an Info, delete one, or change
 * its bytes, name or sort number.
 */
using NY.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.Contract.Commands.UserTables.Lies
{
    /// <summary>添加一个底栏</summary>
    public class AddLiCommand : Command
    {
        /// <summary>
        /// The Id comes from the caller and none is returned; InfoId links the row to an Info, and
        /// no command in this file changes it after the add.
        /// </summary>
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        public int SortNo { get; set; }
        public byte[] CellContent { get; set; }
    }

    #region 删除相关
    /// <summary>删除一个底栏</summary>
    public class DeleteLiCommand : Command
    {
        public string Id { get; set; }
    }
    #endregion

    #region 更新相关
    /// <summary>更新一个底栏的单元格内容</summary>
    public class UpdateLiCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    /// <summary>更新一个底栏的名称</summary>
    public class UpdateLiNameCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>更新一个底栏的排序号</summary>
    public class UpdateLiSortNoCommand : Command
    {
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
    #endregion
}
