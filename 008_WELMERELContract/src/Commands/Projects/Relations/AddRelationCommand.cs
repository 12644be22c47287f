/*
 * Bus command linking one info to a list of RelationItem entries, for the database at DbPath.
 */
namespace WELMEREL.Contract.Commands.Projects.Relations
{
    using System.Collections.Generic;
    using NY.Common.Bus;

    public class AddRelationCommand : Command
    {
        public string DbPath { get; set; }
        public string InfoId { get; set; }
        public List<RelationItem> Relations { get; set; }

        /// <summary>
        /// Has no FolderName, unlike the example-side RelationItem types; DateDiffer may be null.
        /// </summary>
        public class RelationItem
        {
            public string InfoId { get; set; }
            public int? DateDiffer { get; set; }
            public int SortNo { get; set; }
        }
    }
}
