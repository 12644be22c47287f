/*
 * Bus command pairing a string InfoId with text Content for that info's part.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.InfoParts
{
    using NY.Common.Bus;

    public class SaveInfoPartCommand : Command
    {
        public string InfoId { get; set; }
        public string Content { get; set; }
    }
}
