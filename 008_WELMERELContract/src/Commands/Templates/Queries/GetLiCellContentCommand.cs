/*
 * Bus command taking a Li Id, with a byte-array ReturnCellContent null until set.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using NY.Common.Bus;

    public class GetLiCellContentCommand : Command
    {
        public string Id { get; set; }

        public byte[] ReturnCellContent { get; set; }
    }
}
