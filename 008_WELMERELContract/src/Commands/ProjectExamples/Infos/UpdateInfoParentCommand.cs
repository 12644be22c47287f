/*
 * Bus command pairing an info's string Id with a string ParentId.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using NY.Common.Bus;

    public class UpdateInfoParentCommand : Command
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
    }
}
