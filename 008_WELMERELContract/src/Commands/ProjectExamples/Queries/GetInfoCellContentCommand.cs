/*
 * Bus command taking an info Id, with a byte-array ReturnContent slot null until set.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Queries
{
    using NY.Common.Bus;

    public class GetInfoCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] ReturnContent { get; set; }
    }
}
