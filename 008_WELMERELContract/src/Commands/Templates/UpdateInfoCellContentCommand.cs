/*
 * Bus command carrying a template info Id and CellContent bytes.
 */
namespace WELMEREL.Contract.Commands.Templates
{
    using NY.Common.Bus;

    public class UpdateInfoCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
