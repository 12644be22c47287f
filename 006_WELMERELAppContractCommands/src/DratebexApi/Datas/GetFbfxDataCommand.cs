/*
 * Requests Fbfx data for a given version; Result returns a Version together with a flat list of
 * FbfxItem rows.
 */
using System;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetFbfxDataCommand : NY.Common.Bus.Command
    {
        public int FbfxVersion { get; set; }
        
        public Result ReturnResult { get; set; }

        public class FbfxItem
        {
            public string Id { get; set; }
            /// <summary>
            /// Refers to another item's Id, so the hierarchy is carried by ids rather than by
            /// nesting.
            /// </summary>
            public string ParentId { get; set; }
            public string Name { get; set; }
            public string Number { get; set; }
            public string FenBuName { get; set; }
            /// <summary>
            /// Nullable, so an item may carry no province.
            /// </summary>
            public int? ProvinceId { get; set; }
            public int SortNo { get; set; }
        }

        public class Result
        {
            public int Version { get; set; }
            
            public List<FbfxItem> Fbfxs { get; set; }
        }
    }
}
