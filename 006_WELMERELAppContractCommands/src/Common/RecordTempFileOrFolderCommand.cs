/*
 * Records one Path with its InfoType; Directory equals Folder (1) and FilePath equals File (0).
 */
using NY.Common.Bus;
using System;
using System.IO;

namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 记录临时文件或文件夹命令
    /// </summary>
    public class RecordTempFileOrFolderCommand : NY.Common.Bus.Command
    {
        public InfoType Type { get; set; }

        public string Path { get; set; }

        public enum InfoType
        {
            /// <summary>
            /// Value 0, so it is the default when Type is never set.
            /// </summary>
            File,
            Folder,
            // 发送者使用的名称
            Directory = Folder,
            FilePath = File
        }
    }
}
