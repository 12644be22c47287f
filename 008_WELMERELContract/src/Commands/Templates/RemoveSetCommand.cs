/*
 * Bus command naming one template set by its Code.
 */
namespace WELMEREL.Contract.Commands.Templates
{
    using NY.Common.Bus;

    public class RemoveSetCommand : Command
    {
        public string Code { get; set; }
    }
}
