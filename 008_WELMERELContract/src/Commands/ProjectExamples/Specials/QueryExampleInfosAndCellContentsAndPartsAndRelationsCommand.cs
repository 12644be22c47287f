/*
 * Bus command taking an ExampleId and holding four lists of Info, InfoCellContent, InfoPart and
 * InfoRelation entries, all null until assigned.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Specials
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class QueryExampleInfosAndCellContentsAndPartsAndRelationsCommand : Command
    {
        public string ExampleId { get; set; }
        public List<InfoPart> ReturnInfoParts { get; set; }
        public List<InfoRelation> ReturnRelations { get; set; }
        public List<Info> ReturnInfos { get; set; }
        public List<InfoCellContent> ReturnInfoCellContents { get; set; }
    }
}
