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
