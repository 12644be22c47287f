/*
 * Bus command carrying a database path, an info Id and a ParentId.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;

    public class UpdateInfoParentCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public string ParentId { get; set; }
    }
}
