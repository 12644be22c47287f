using NY.Common.Bus;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Forms.Projects.NumberSelectors
{
    /// <summary>
    /// 分项工程编号（e70103）：按段填写，确定后 ReturnNumber 为各段以“-”连接的编号
    /// </summary>
    public class SelectXiangNumberDialog : SelectBuNumberDialog
    {
        /// <summary>
        /// Seven segments, joined in this order. segmentNames and segments must stay the same
        /// length and in step.
        /// </summary>
        public SelectXiangNumberDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            string segment1, string segment2, string fbNumber, string zfbNumber, string fxNumber, string segment6, string sortNo)
            : base(commandSender, eventPublisher, logFactory, "分项工程编号",
                new[] { "第1段", "第2段", "分部代码", "子分部代码", "分项代码", "第6段", "顺序号" },
                new[] { segment1, segment2, fbNumber, zfbNumber, fxNumber, segment6, sortNo })
        {
        }
    }
}
