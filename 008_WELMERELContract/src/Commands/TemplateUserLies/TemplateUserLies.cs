/*
 * Declares the bus messages for a user library of entries attached to templates. Commands add one
 * entry, delete it, or change its cell bytes, name or sort number, and one command moves old [Li]
 * rows into the liv2 table. Queries list entries by province and profession or by template Uri,
 * fetch one entry or only its bytes, and test whether an online entry is already stored. Each
 * message is one object that carries its inputs and, in its Return property, the result. The
 * listing types Li and LiV2 hold no content, so entry bytes always travel in their own messages or
 * tuples.
 */
using System;
using System.Collections.Generic;
using NY.Common.Bus;
using NY.Common.Models;
using WELMEREL.Contract.Entities.TemplateUserLies;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    #region 增删改
    /// <summary>添加一个更新点</summary>
    public class AddLiCommand : Command
    {
        /// <summary>
        /// AddLiCommand carries both the province/profession pair kept by Li and the MbUri kept by
        /// LiV2, so one add message has the fields of either row shape.
        /// </summary>
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public string MbUri { get; set; }
        /// <summary>
        /// Set when the entry comes from an online template entry; null for the user's own.
        /// </summary>
        public int? DrateBexLiId { get; set; }
        /// <summary>
        /// SortNo is a plain int with no range check here; UpdateLiSortNoCommand changes it later,
        /// one entry at a time.
        /// </summary>
        public string Name { get; set; }
        public int SortNo { get; set; }
        /// <summary>
        /// The cell bytes come with the add, so a new entry needs no second message for its
        /// content; GetLiCellContentCommand reads them back by Id.
        /// </summary>
        public byte[] CellContent { get; set; }

        /// <summary>
        /// Holds the string Id of the new entry; DeleteLiCommand and the Update commands take that
        /// same string as their Id.
        /// </summary>
        public string ReturnId { get; set; }
    }

    /// <summary>删除一个更新点</summary>
    public class DeleteLiCommand : Command
    {
        public string Id { get; set; }
    }

    /// <summary>更新一个更新点的单元格内容</summary>
    public class UpdateLiCellContentCommand : Command
    {
        /// <summary>
        /// Carries only Id and bytes, so name and sort number are not part of this message.
        /// </summary>
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }

    /// <summary>更新一个更新点的名称</summary>
    public class UpdateLiNameCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>更新一个更新点的排序号</summary>
    public class UpdateLiSortNoCommand : Command
    {
        public string Id { get; set; }
        public int SortNo { get; set; }
    }

    /// <summary>升级底栏表：把旧的[Li]表移到liv2表</summary>
    public class CheckUpgradeTable1Command : Command
    {
    }
    #endregion

    namespace Queries
    {
        /// <summary>读取表格模板用户库底栏列表</summary>
        public class QueryLiesByProvinceProfessionCommand : Command
        {
            /// <summary>目标省份的Id</summary>
            public int ProvinceId { get; set; }
            /// <summary>目标专业的Id</summary>
            public int ProfessionId { get; set; }


            /// <summary>返回的记录</summary>
            public List<Li> ReturnList { get; set; }
        }

        /// <summary>读取表格模板用户库底栏列表</summary>
        public class QueryLiesByMbUriCommand : Command
        {
            /// <summary>目标模板的Uri</summary>
            public string MbUri { get; set; }

            /// <summary>返回的记录</summary>
            public List<LiV2> ReturnList { get; set; }
        }

        /// <summary>读取底栏内容</summary>
        public class GetLiCellContentCommand : Command
        {
            /// <summary>底栏ID</summary>
            public string Id { get; set; }

            /// <summary>返回的内容</summary>
            public byte[] ReturnContent { get; set; }
        }

        /// <summary>读取底栏项</summary>
        public class GetLiCommand : Command
        {
            /// <summary>底栏ID</summary>
            public string Id { get; set; }

            /// <summary>返回的底栏项</summary>
            public Li ReturnInfo { get; set; }
        }

        /// <summary>检查在线底栏是否已下载</summary>
        public class CheckDrateBexLiExistsCommand : Command
        {
            /// <summary>在线底栏的Id</summary>
            public int DrateBexLiId { get; set; }

            /// <summary>返回是否存在</summary>
            public bool ReturnStatus { get; set; }
        }
    }

    namespace Specials
    {
        /// <summary>读取底栏的专用对象</summary>
        public class QueryLiesCommand : Command
        {
            /// <summary>返回的对象</summary>
            public List<LiV2> ReturnList { get; set; }
        }

        /// <summary>读取底栏及其Cell内容</summary>
        public class QueryLiesAndContentsCommand : Command
        {
            /// <summary>返回的对象</summary>
            public List<XTuple<LiV2, byte[]>> ReturnList { get; set; }
        }
    }
}
