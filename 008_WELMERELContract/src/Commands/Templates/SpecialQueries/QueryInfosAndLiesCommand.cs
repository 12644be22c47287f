/*
 * Bus command taking an array of set codes and holding two lists that pair each Info or Li with a
 * byte array, both null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.SpecialQueries
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using NY.Common.Models;
    using WELMEREL.Contract.Entities.Templates;

    public class QueryInfosAndLiesCommand : Command
    {
        public string[] SetCodes { get; set; }

        /// <summary>
        /// 文件夹信息表的单元格内容
        /// </summary>
        public List<Tuple<Info, byte[]>> ReturnInfos { get; set; }

        /// <summary>
        /// 清单信息表的单元格内容
        /// </summary>
        public List<Tuple<Li, byte[]>> ReturnLies { get; set; }
    }
}
