/*
 * Carries a Message and an OfflineButtonUrl string, both null unless set.
 */
using NY.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 离线命令
    /// </summary>
    public class OfflineCommand : NY.Common.Bus.Command
    {
        public string Message { get; set; }
        public string OfflineButtonUrl { get; set; }
    }
}
