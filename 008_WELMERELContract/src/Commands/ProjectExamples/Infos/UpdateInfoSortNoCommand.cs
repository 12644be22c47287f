/*
 * Bus command pairing one info's string Id with an integer SortNo.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using NY.Common.Bus;

    public class UpdateInfoSortNoCommand : Command
    {
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
