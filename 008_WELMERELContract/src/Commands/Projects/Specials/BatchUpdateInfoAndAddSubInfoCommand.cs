/*
 * Bus command carrying two lists for the database at DbPath: AddSubInfos, whose entries hold every
 * AddSubInfoCommand field except the path, and UpdateInfos, whose entries hold only an info Id and
 * cell bytes. It bundles in one command what AddSubInfoCommand and UpdateInfoCellContentCommand
 * carry one item at a time.
 */
namespace WELMEREL.Contract.Commands.Projects.Specials
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class BatchUpdateInfoAndAddSubInfoCommand : Command
    {
        public string DbPath { get; set; }
        public List<SubInfoModel> AddSubInfos { get; set; }
        public List<InfoModel> UpdateInfos { get; set; }

        public class SubInfoModel
        {
            public string Id { get; set; }
            public string InfoId { get; set; }
            public string Name { get; set; }
            public SubInfoType SubInfoType { get; set; }
            public string FilePath { get; set; }
            public int SortNo { get; set; }
            public byte[] CellContent { get; set; }
        }

        public class InfoModel
        {
            public string Id { get; set; }
            public byte[] CellContent { get; set; }
        }
    }
}
