/*
 * Bus command naming a database path and one sub-info Id.
 */
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    using NY.Common.Bus;

    public class DeleteSubInfoCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
    }
}
