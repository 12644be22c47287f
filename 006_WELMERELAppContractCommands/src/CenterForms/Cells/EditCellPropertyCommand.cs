/*
 * Marker command; it adds no members to the bus Command base.
 */
namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    public class EditCellPropertyCommand : NY.Common.Bus.Command
    {
    }
}
