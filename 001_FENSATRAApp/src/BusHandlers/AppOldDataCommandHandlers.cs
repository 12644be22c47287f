using NY.Common.Logging;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// 旧版数据处理（目前没有命令发给它）
    /// </summary>
    class AppOldDataCommandHandlers
    {
        private ILogFactory _logFactory;

        /// <summary>
        /// Holds only a log factory and implements no command handler interface.
        /// </summary>
        public AppOldDataCommandHandlers(ILogFactory logFactory)
        {
            this._logFactory = logFactory;
        }
    }
}
