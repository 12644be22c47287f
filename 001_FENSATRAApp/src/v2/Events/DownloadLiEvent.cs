// Stand-in for the program's DownloadLiEvent (missing from the first commit): written from its handlers (MbForm, TableToolForm).
using NY.Common.Bus;

namespace FENSATRA.App.Events
{
    /// <summary>
    /// 表格的示例已下载（保存到本地示例）
    /// </summary>
    public class DownloadLiEvent : Event
    {
        /// <summary>
        /// 表格Uri
        /// </summary>
        public string TableUri { get; set; }
    }
}
