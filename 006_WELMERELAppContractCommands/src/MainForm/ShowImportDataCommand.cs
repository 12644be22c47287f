/*
 * Import request with an optional package file name and a delete-option flag;
 * ImportCompletedAction receives a result listing the added project file names.
 */
using NY.Common.Bus;
using System;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.MainForm
{
    /// <summary>
    /// 显示导入命令
    /// </summary>
    public class ShowImportDataCommand : NY.Common.Bus.Command
    {
        public Action<ImportCompletedResult> ImportCompletedAction { get; set; }

        public string PackageFileNameIfHave { get; set; }

        public bool ShowDeletePkg { get; set; }

        public class ImportCompletedResult
        {
            public List<string> AddProjectFileNames { get; set; }
        }
    }
}
