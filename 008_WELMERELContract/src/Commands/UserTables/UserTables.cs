using System;
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.UserTables;
using NY.Common.Models;

namespace WELMEREL.Contract.Commands.UserTables
{
    /// <summary>升级表格库/录入库的数据库</summary>
    public class DbUpgradeCommand : Command
    {
        /// <summary>旧数据库的路径</summary>
        public string OldDbPath { get; set; }
    }
}

namespace WELMEREL.Contract.Commands.UserTables.Specials
{
    /// <summary>读取表格库/录入库的简略信息和简略栏</summary>
    public class QueryInfosAndLiesAndContentsCommand : Command
    {
        /// <summary>返回的对象</summary>
        public List<NY.Common.Models.XTuple<Info, byte[]>> ReturnInfoDatas { get; set; }

        /// <summary>返回的对象</summary>
        public List<NY.Common.Models.XTuple<Li, byte[]>> ReturnLiDatas { get; set; }
    }
}
