/*
 * Bus command carrying an info's Id with a FbfxId, InfoType and Name; an unset InfoType is 0,
 * outside the enum's named members.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.ProjectExamples;

    public class UpdateInfoPropertyCommand : Command
    {
        public string Id { get; set; }
        public string FbfxId { get; set; }
        public InfoType InfoType { get; set; }
        public string Name { get; set; }
    }
}
