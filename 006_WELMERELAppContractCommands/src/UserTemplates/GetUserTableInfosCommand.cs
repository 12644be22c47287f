using System.Collections.Generic;
using NY.Common.Delegates;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.AppContract.Commands.UserTemplates
{
    /// <summary>
    /// 获取“我的表格”下的全部个人表格
    /// </summary>
    public class GetUserTableInfosCommand : NY.Common.Bus.Command
    {
        public class Item
        {
            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
            public InfoType InfoType { get; set; }
            public int SortNo { get; set; }
            public XFunc<byte[]> GetCellContentFunc { get; set; }
        }

        /// <summary>
        /// A flat list, so rebuild the tree through ParentId; content is read only through
        /// GetCellContentFunc.
        /// </summary>
        public List<Item> ReturnInfos { get; set; }
    }
}
