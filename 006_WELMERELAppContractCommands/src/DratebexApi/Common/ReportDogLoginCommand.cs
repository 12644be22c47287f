/*
 * Marker command with no fields of its own.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class ReportDogLoginCommand : NY.Common.Bus.Command
    {

    }
}
