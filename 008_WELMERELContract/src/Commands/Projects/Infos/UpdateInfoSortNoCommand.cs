/*
 * Bus command carrying a database path, an info Id and an integer SortNo.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;

    public class UpdateInfoSortNoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
