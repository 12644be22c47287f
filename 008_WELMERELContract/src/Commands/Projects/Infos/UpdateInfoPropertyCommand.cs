/*
 * Bus command carrying a database path, an info Id, FbfxId, Name and a Projects InfoType, distinct
 * from the ProjectExamples enum.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Projects;

    public class UpdateInfoPropertyCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public string FbfxId { get; set; }
        public InfoType InfoType { get; set; }
        public string Name { get; set; }
    }
}
