/*
 * Bus command pairing a template InfoId with a FbfxId.
 */
namespace WELMEREL.Contract.Commands.Templates
{
    using NY.Common.Bus;

    public class UpdateInfoFbfxIdCommand : Command
    {
        public string InfoId { get; set; }
        public string FbfxId { get; set; }
    }
}
