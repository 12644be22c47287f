using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 按 id 获取个人理由；找不到时 ReturnInfo 为 null
    /// </summary>
    public class GetUserLiCommand : NY.Common.Bus.Command
    {
        public class Item
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public int SortNo { get; set; }
            /// <summary>
            /// The item holds no bytes, so call this to read the reason's content.
            /// </summary>
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        public string Id { get; set; }

        public Item ReturnInfo { get; set; }
    }
}
