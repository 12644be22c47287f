/*
 * Bus command carrying a Li Id and CellContent bytes.
 */
namespace WELMEREL.Contract.Commands.Templates
{
    using NY.Common.Bus;

    public class UpdateLiCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
