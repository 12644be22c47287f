/*
 * Holds one row of the project path table as read by Mappings.ProjectInfo2Mapping and converts it
 * into the ProjectInfo entity that ProjectQueries returns.
 */
using System;
using NY.Common.Utils;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;

namespace FENSATRA.ContractImpl.Utils
{
    class ProjectInfo2
    {
        public String Id { get; set; }
        public byte[] Content { get; set; }
        public string Name { get; set; }
        public InfoType Type { get; set; }
        public string No { get; set; }
        public string ParentId { get; set; }
        public string JianBu { get; set; }
        public string JianNo { get; set; }
        public string FilePath { get; set; }

        /// <summary>
        /// No is not carried over as text; it becomes the integer SortNo through
        /// ConvertUtils.IntParse, and Content is the same byte array, not a copy.
        /// </summary>
        public ProjectInfo ToProjectInfo()
        {
            return new ProjectInfo
            {
                Id = this.Id,
                Content = this.Content,
                FilePath =this.FilePath,
                Name = this.Name,
                JianBu = this.JianBu,
                JianNo = this.JianNo,
                ParentId = this.ParentId,
                Type = this.Type,
                SortNo = ConvertUtils.IntParse(No),
            };
        }
    }
}
