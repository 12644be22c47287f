/*
 * Bus command carrying a database path, an info Id and a CellContent byte array.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;

    public class UpdateInfoCellContentCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
