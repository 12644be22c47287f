using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 删除省份和专业的模板；两者都为 null 时删除全部
    /// </summary>
    public class DeleteCommand : NY.Common.Bus.Command
    {
        public int? ProvinceId { get; set; }

        public int? ProfessionId { get; set; }

        /// <summary>
        /// Callback run after the templates have been deleted.
        /// </summary>
        public XAction FinishAction { get; set; }
    }
}
