using NY.Common.Bus;
using NY.Common.Logging;

namespace FENSATRA.App.v2.Forms.Projects.NumberSelectors
{
    /// <summary>
    /// 子分部工程编号（e70102）：按段填写，确定后 ReturnNumber 为各段以“-”连接的编号
    /// </summary>
    public class SelectZiNumberDialog : SelectBuNumberDialog
    {
        /// <summary>
        /// Six segments, joined in this order. segmentNames and segments must stay the same length
        /// and in step.
        /// </summary>
        public SelectZiNumberDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            string segment1, string segment2, string fbNumber, string zfbNumber, string segment5, string sortNo)
            : base(commandSender, eventPublisher, logFactory, "子分部工程编号",
                new[] { "第1段", "第2段", "分部代码", "子分部代码", "第5段", "顺序号" },
                new[] { segment1, segment2, fbNumber, zfbNumber, segment5, sortNo })
        {
        }
    }
}
