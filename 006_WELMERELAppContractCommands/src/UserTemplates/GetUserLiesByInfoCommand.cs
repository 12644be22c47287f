using System.Collections.Generic;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取个人表格下的理由
    /// </summary>
    public class GetUserLiesByInfoCommand : NY.Common.Bus.Command
    {
        public class Item
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public int SortNo { get; set; }
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        /// <summary>
        /// Id of the personal table whose reasons are listed; each item reads its content through
        /// GetCellContentFunc.
        /// </summary>
        public string UserInfoId { get; set; }

        public List<Item> ReturnList { get; set; }
    }
}
