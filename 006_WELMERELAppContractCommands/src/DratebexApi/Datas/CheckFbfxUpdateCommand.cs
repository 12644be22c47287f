/*
 * Sends the local FbfxVersion and gets back a boolean ReturnResult.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class CheckFbfxUpdateCommand : NY.Common.Bus.Command
    {
        public int FbfxVersion { get; set; }

        public bool ReturnResult { get; set; }
    }
}
