/*
 * Bus command carrying a database path, a sub-info Id and an integer SortNo.
 */
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    using NY.Common.Bus;

    public class UpdateSubInfoSortNoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
