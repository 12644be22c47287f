using NY.Common.Delegates;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 按 id 获取个人表格；找不到时 ReturnInfo 为 null
    /// </summary>
    public class GetUserInfoCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// The id is required at construction; ReturnInfo stays null when it matches no table.
        /// </summary>
        public GetUserInfoCommand(string id)
        {
            this.Id = id;
        }

        public class Item
        {
            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
            public InfoType InfoType { get; set; }
            public int SortNo { get; set; }
            public string FbfxId { get; set; }
            /// <summary>
            /// The item holds no bytes itself, so invoke this only when the content is needed.
            /// </summary>
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        public string Id { get; set; }

        public Item ReturnInfo { get; set; }
    }
}
