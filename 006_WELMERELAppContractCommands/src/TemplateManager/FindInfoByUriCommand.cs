/*
 * Bus command that looks up a template info by its saved MbUri and returns it in ReturnInfo.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 通过信息保存路径来查询到信息
    /// </summary>
    public class FindInfoByUriCommand : Command
    {
        public string MbUri { get; set; }

        public Contract.Entities.Templates.Info ReturnInfo { get; set; }
    }
}
