/*
 * Command with no fields of its own; the type is the whole message.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    public class CloseCellCommand : NY.Common.Bus.Command
    {
    }
}
