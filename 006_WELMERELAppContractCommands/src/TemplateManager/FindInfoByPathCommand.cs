using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 根据路径定位到信息项
    /// </summary>
    public class FindInfoByPathCommand : Command
    {
        /// <summary>
        /// 需要定位的路径，比如你期望定位到某个信息:资产负债表
        /// 那么你在这个地方传入"电力模板\辽宁省\水电/线路做价/经营成果与财务状况" 是不正确的，默认的根路径应该是忽略的
        /// 请用正确的"经营成果与财务状况" -》资产负债表
        /// </summary>
        public List<string> Path { get; set; }

        /// <summary>
        /// Info found by following Path; the default root path must be left out of Path.
        /// </summary>
        public Contract.Entities.Templates.Info ReturnInfo { get; set; }
    }
}
