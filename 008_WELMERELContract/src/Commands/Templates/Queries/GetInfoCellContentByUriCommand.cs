/*
 * Bus command taking a Uri, with a byte-array ReturnCellContent null until set.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using NY.Common.Bus;

    public class GetInfoCellContentByUriCommand : Command
    {
        public string Uri { get; set; }
        public byte[] ReturnCellContent { get; set; }
    }
}
