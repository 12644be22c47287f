/*
 * Sends the local TagVersion; ReturnResult gives a boolean reply, false until set.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class CheckTagUpdateCommand : NY.Common.Bus.Command
    {
        public int TagVersion { get; set; }

        public bool ReturnResult { get; set; }
    }
}
