/*
 * Bus command taking a database path and an info Id, with a byte-array ReturnContent null until
 * set.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using NY.Common.Bus;

    public class GetInfoCellContentCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public byte[] ReturnContent { get; set; }
    }
}
