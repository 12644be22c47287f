// Stand-in for NY.Common.Utils.ComputerUtils (in-house framework): written from its callers.
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;

namespace NY.Common.Utils
{
    public static class ComputerUtils
    {
        /// <summary>
        /// 临时文件夹
        /// </summary>
        public static string GetTemplatePath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// 打开资源管理器并选中文件
        /// </summary>
        public static void OpenFolderAndSelectFile(string fileName)
        {
            Process.Start("explorer.exe", string.Format("/select,\"{0}\"", fileName));
        }

        public static bool IsConnectedInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static string GetFirstCpuNumber()
        {
            return GetFirstValue("SELECT ProcessorId FROM Win32_Processor", "ProcessorId");
        }

        /// <summary>
        /// 第一个逻辑磁盘的卷序列号
        /// </summary>
        public static string GetFirstDiskNumber()
        {
            return GetFirstValue("SELECT VolumeSerialNumber FROM Win32_LogicalDisk", "VolumeSerialNumber");
        }

        private static string GetFirstValue(string query, string property)
        {
            using (var searcher = new ManagementObjectSearcher(query))
            {
                foreach (ManagementBaseObject item in searcher.Get())
                {
                    var value = item[property]?.ToString();
                    if (!string.IsNullOrEmpty(value))
                        return value;
                }
            }
            return null;
        }
    }
}
