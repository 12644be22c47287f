/*
 * Marker command; it adds nothing to the bus Command base.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.CenterForms
{
    public class ShowCellRandomCommand : NY.Common.Bus.Command
    {
    }
}
