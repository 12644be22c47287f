/*
 * Marker command with no fields; its type alone is the request.
 */
namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    public class PasteWhatCommand : NY.Common.Bus.Command
    {

    }
}
