/*
 * Bus command naming a project database path and one info Id.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;

    public class DeleteInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
    }
}
