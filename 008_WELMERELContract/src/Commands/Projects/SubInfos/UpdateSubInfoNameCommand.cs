/*
 * Bus command carrying a database path, a sub-info Id and a Name.
 */
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    using NY.Common.Bus;

    public class UpdateSubInfoNameCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
