/*
 * Export request giving an output Name and a FileType format.
 */
using System;

namespace WELMEREL.AppContract.Commands.CenterForms.Cells
{
    /// <summary>
    /// 导出Cell命令
    /// </summary>
    public class ExportCellCommand : NY.Common.Bus.Command
    {
        public string Name { get; set; }

        public FileType Type { get;set; }

        public enum FileType
        {
            Pdf,
            Excel,
            // 中间区域处理者使用的名称
            Execl = Excel,
            /// <summary>
            /// Pdf and PDF are both 0, and Excel and Execl are both 1.
            /// </summary>
            PDF = Pdf
        }
    }
}
