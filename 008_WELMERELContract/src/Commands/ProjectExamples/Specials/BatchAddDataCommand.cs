/*
 * Bus command carrying a batch of example data in two lists: Infos, whose InfoModel entries repeat
 * the example AddInfoCommand fields plus a PartContent string, and Relations, whose RelationModel
 * entries each give an InfoId with its RelationItem list.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Specials
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class BatchAddDataCommand : Command
    {
        public List<RelationModel> Relations { get; set; }
        public List<InfoModel> Infos { get; set; }
        public class InfoModel
        {
            public string Id { get; set; }
            public string ExampleId { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
            public InfoType InfoType { get; set; }
            public string FbfxId { get; set; }
            public int SortNo { get; set; }
            public string MbUri { get; set; }
            public byte[] CellContent { get; set; }
            public string PartContent { get; set; }
        }
        /// <summary>
        /// Separate type from SaveRelationCommand.RelationItem, so values moving between the two
        /// must be copied field by field.
        /// </summary>
        public class RelationItem
        {
            public string InfoId { get; set; }
            public int? DateDiffer { get; set; }
            public string FolderName { get; set; }
            public int SortNo { get; set; }
        }
        /// <summary>
        /// Same shape as SaveRelationCommand minus the base Command type: one InfoId and its items.
        /// </summary>
        public class RelationModel
        {
            public string InfoId { get; set; }
            public List<RelationItem> Relations { get; set; }
        }
    }
}
