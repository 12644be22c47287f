/*
 * Bus command carrying a database path, a sub-info Id and CellContent bytes.
 */
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    using NY.Common.Bus;

    public class UpdateSubInfoCellContentCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
