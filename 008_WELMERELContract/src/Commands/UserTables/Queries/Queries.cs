using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;

namespace WELMEREL.Contract.Commands.UserTables.Queries
{
    /// <summary>获取栏的内容</summary>
    public class GetLiCellContentCommand : Command
    {
        /// <summary>栏的ID</summary>
        public string Id { get; set; }

        /// <summary>返回的内容</summary>
        public byte[] ReturnContent { get; set; }
    }

    /// <summary>获取信息项的内容</summary>
    public class GetInfoCellContentCommand : Command
    {
        /// <summary>ID</summary>
        public string Id { get; set; }

        /// <summary>返回的内容</summary>
        public byte[] ReturnContent { get; set; }
    }

    /// <summary>获得表格库/录入库的简略信息</summary>
    public class QueryInfosCommand : Command
    {
        /// <summary>返回的数据</summary>
        public List<Info> ReturnList { get; set; }
    }

    /// <summary>获取表格库/录入库的简略栏</summary>
    public class QueryLiesCommand : Command
    {
        /// <summary>返回的数据</summary>
        public List<Li> ReturnList { get; set; }
    }
}
