/*
 * Bus command taking an info Id, with a byte-array ReturnCellContent null until set.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using NY.Common.Bus;

    public class GetInfoCellContentCommand : Command
    {
        public string Id { get; set; }

        public byte[] ReturnCellContent { get; set; }
    }
}
