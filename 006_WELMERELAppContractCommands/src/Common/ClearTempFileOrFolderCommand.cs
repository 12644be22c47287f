/*
 * Cleanup request bounded by MaxDate and an optional MaxAmount; ReturnClearAmount is an output
 * count that stays 0 until set.
 */
using System;

namespace WELMEREL.AppContract.Commands.Common
{
    /// <summary>
    /// 清除临时文件夹或文件
    /// </summary>
    public class ClearTempFileOrFolderCommand : NY.Common.Bus.Command
    {
        public DateTime MaxDate { get; set; }

        /// <summary>
        /// 最大个数
        /// </summary>
        public int? MaxAmount { get; set; }

        public int ReturnClearAmount { get; set; }
    }
}
