/*
 * Describes the current table by Name, TableId and Uri plus an upload flag; GetTableContentFunc
 * yields content bytes, while LoadLiAction takes bytes in.
 */
using NY.Common.Bus;
using System;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 设置表格状况命令：用于展示顶层状况信息
    /// </summary>
    public class SetTableStatusCommand : NY.Common.Bus.Command
    {
        public string Name { get; set; }

        public string TableId { get; set; }

        public string Uri { get; set; }

        public bool UploadEnabled { get; set; }

        public XFunc<byte[]> GetTableContentFunc { get; set; }

        public Action<byte[]> LoadLiAction { get; set; }
    }
}
