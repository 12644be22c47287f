/*
 * Lookup request built from a code string and a ProvinceId, with ReturnFullName as the output
 * slot.
 */
namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 获取标识全名命令
    /// </summary>
    public class GetTagFullNameCommand : NY.Common.Bus.Command
    {
        public GetTagFullNameCommand(string note, int provinceId)
        {
            // The constructor's note argument is stored in NodeCode.
            this.NodeCode = note;
            this.ProvinceId = provinceId;
        }

        public string NodeCode { get; set; }
        
        public int ProvinceId { get; set; }

        public string ReturnFullName { get; set; }
    }
}
