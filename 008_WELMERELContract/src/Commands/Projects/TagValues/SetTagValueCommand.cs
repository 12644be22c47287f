/*
 * Bus command carrying a database path, a TagId and string Content.
 */
namespace WELMEREL.Contract.Commands.Projects.TagValues
{
    using NY.Common.Bus;

    public class SetTagValueCommand : Command
    {
        public string DbPath { get; set; }
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
