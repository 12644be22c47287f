/*
 * Bus command carrying one sub-info: database path, its Id and InfoId, a Name, SubInfoType,
 * FilePath, SortNo and raw cell bytes.
 */
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class AddSubInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public string InfoId { get; set; }
        public string Name { get; set; }
        public SubInfoType SubInfoType { get; set; }
        public string FilePath { get; set; }
        public int SortNo { get; set; }
        public byte[] CellContent { get; set; }
    }
}
