/*
 * Bus command linking one InfoId to a list of RelationItem entries.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Relations
{
    using System.Collections.Generic;
    using NY.Common.Bus;

    public class SaveRelationCommand : Command
    {
        public string InfoId { get; set; }
        public List<RelationItem> Relations { get; set; }
        /// <summary>
        /// Nested type, distinct from BatchAddDataCommand.RelationItem despite equal members;
        /// DateDiffer is nullable, so it may be absent.
        /// </summary>
        public class RelationItem
        {
            public string InfoId { get; set; }
            public int? DateDiffer { get; set; }
            public string FolderName { get; set; }
            public int SortNo { get; set; }
        }
    }
}
