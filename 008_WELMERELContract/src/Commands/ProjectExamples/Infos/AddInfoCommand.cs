/*
 * Bus command carrying one example info node: ids, parent link, name, InfoType, Fbfx link, sort
 * position, MbUri and raw cell bytes.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class AddInfoCommand : Command
    {
        public string Id { get; set; }
        public string ExampleId { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Left unset this is 0, which names no InfoType member.
        /// </summary>
        public InfoType InfoType { get; set; }
        public string FbfxId { get; set; }
        public int SortNo { get; set; }
        public string MbUri { get; set; }
        public byte[] CellContent { get; set; }
    }
}
