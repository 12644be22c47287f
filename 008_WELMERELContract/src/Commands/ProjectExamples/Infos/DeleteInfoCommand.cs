/*
 * Bus command identifying one example info by its string Id.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Infos
{
    using NY.Common.Bus;

    public class DeleteInfoCommand : Command
    {
        public string Id { get; set; }
    }
}
