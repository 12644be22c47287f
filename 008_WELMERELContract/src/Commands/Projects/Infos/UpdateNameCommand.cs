/*
 * Bus command carrying a database path, an info Id and a Name.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;

    public class UpdateNameCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
