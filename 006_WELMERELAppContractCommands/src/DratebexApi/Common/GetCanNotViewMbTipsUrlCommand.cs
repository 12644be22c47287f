/*
 * Takes ProvinceId and ProfessionId as inputs and gives ReturnUrl as the string output.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class GetCanNotViewMbTipsUrlCommand : NY.Common.Bus.Command
    {
        public int ProvinceId { get; set; }

        public int ProfessionId { get; set; }

        public string ReturnUrl { get; set; }
    }
}
