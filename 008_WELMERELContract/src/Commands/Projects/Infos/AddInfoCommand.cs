/*
 * Bus command like the example AddInfoCommand but with a DbPath instead of an ExampleId, and using
 * the Projects InfoType rather than the ProjectExamples one.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class AddInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public string MbUri { get; set; }
        public byte[] CellContent { get; set; }
    }
}
