/*
 * Bus command pairing a template set Code with an integer SortNo.
 */
namespace WELMEREL.Contract.Commands.Templates
{
    using NY.Common.Bus;

    public class UpdateSetSortNoCommand : Command
    {
        public string Code { get; set; }
        public int SortNo { get; set; }
    }
}
