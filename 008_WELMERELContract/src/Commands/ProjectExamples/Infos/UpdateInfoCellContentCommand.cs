/*
 * Bus command carrying an info's string Id and a CellContent byte array for it.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using NY.Common.Bus;

    public class UpdateInfoCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
