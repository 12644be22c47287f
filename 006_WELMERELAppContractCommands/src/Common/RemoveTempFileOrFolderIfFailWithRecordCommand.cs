/*
 * Carries a Path and whether it names a file or a folder, both set by the constructor. Its
 * InfoType is a separate enum from RecordTempFileOrFolderCommand's and has no aliases, so moving a
 * value between the two needs a cast.
 */
using System;
using System.IO;
using NY.Common.Delegates;

namespace WELMEREL.AppContract.Commands.Common
{
    public class RemoveTempFileOrFolderIfFailWithRecordCommand : NY.Common.Bus.Command
    {
        public RemoveTempFileOrFolderIfFailWithRecordCommand(InfoType infoType, string path)
        {
            this.Type = infoType;
            this.Path = path;
        }

        public InfoType Type { get; set; }

        public string Path { get; set; }

        public enum InfoType
        {
            File,
            Folder
        }
    }
}
