using AxCELL50Lib;
using NY.Common.Bus;

namespace WELMEREL.Cell.Commands.Common
{
    /// <summary>
    /// 获取表格文件的密码
    /// </summary>
    public class GetCellFilePasswordCommand : Command
    {
        /// <summary>
        /// 密码
        /// </summary>
        public string ReturnPassword { get; set; }
    }
}
