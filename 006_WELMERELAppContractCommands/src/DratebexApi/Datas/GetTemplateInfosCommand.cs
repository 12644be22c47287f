/*
 * Query returning ReturnInfos, a list of template descriptors; ProvinceId and ProfessionId are
 * nullable, so an entry may lack either one.
 */
using System;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetTemplateInfosCommand : NY.Common.Bus.Command
    {
        public List<ResultInfo> ReturnInfos { get; set; }

        public class ResultInfo
        {
            public string Code { get; set; }
            public string Title { get; set; }
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            public int Version { get; set; }
            /// <summary>
            /// Reads 0 when not given.
            /// </summary>
            public int SortNo { get; set; }
        }
    }
}
