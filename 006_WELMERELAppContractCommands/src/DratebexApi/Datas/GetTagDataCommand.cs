/*
 * Requests tag data for a TagVersion; Result returns a Version, a flat list of TagItem rows linked
 * through ParentId, and TagAliasItem rows that give a tag another Name for each ProvinceId.
 */
using System;
using System.Collections.Generic;
using NY.Common.Models;

namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetTagDataCommand : NY.Common.Bus.Command
    {
        public int TagVersion { get; set; }

        public Result ReturnResult { get; set; }

        public class TagItem
        {
            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Reads None (0) when not set.
            /// </summary>
            public ZlDataTagType Type { get; set; }
            public string Data { get; set; }
            public string DefaultContent { get; set; }
            public int SortNo { get; set; }
        }

        public class TagAliasItem
        {
            public int Id { get; set; }
            /// <summary>
            /// Holds a TagItem's string Id, while the alias's own Id is an int.
            /// </summary>
            public string TagId { get; set; }
            public int ProvinceId { get; set; }
            public string Name { get; set; }
        }

        public class Result
        {
            public int Version { get; set; }
            
            public List<TagItem> Tags { get; set; }

            public List<TagAliasItem> Aliases { get; set; }
        }

        /// <summary>
        /// Explicit values 0 to 11 fix each member's number, so reordering members does not change
        /// any stored value.
        /// </summary>
        public enum ZlDataTagType
        {
            None = 0,
            Link = 1,
            Cell = 2,
            Area = 3,
            Formula = 4,
            LinkAndCell = 5,
            UNDECIDED = 6,
            INT = 7,
            TXT = 8,
            XML = 9,
            LIST = 10,
            NUMBER = 11
        }
    }
}
