/*
 * Finds USB drives whose serial carries a fixed prefix through the native USBPhysic library and
 * returns their root paths, largest first. Init gives the number of USB disks. For each disk,
 * GetUSBPhysicInfo fills a StringBuilder with the serial (type 0) or the drive letter (type 3). A
 * missing native library counts as zero disks, and when nothing matches the method returns null
 * rather than an empty array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace FENSATRA.App.v2.Utils
{
    public static class UDiskUtiles
    {
        [DllImport("USBPhysic", EntryPoint = "Init")]
        private static extern int Init(string sUser, string sRegCode);

        [DllImport("USBPhysic", EntryPoint = "GetUSBPhysicInfo")]
        private static extern int GetUSBPhysicInfo(int diskIndex, int InfoType, System.Text.StringBuilder pHddInfo);
        /// <summary>
        /// 获取U盘路径
        /// </summary>
        public static string[] GetUDiskPath()
        {
            List<string> result = new List<string>();
            int disk_num = 0;
            try
            {
                // Init's return value is used as the disk count; zero or a negative value means no
                // disk is queried.
                disk_num = Init("licensed-user.example", "YOUR-REGISTRATION-CODE");
            }
            catch (DllNotFoundException)
            {
                // 没有 U 盘识别库（非 Windows）：视为没有插入 U 盘
            }
            List<DriveInfo> infos = new List<DriveInfo>();
            for (int i = 0; i < disk_num; i++)
            {
                StringBuilder result2 = new StringBuilder();
                GetUSBPhysicInfo(i, 0, result2);     //查询序列号
                // A disk is kept when its trimmed serial begins with the fixed prefix shown.
                if (result2.ToString().Trim() == "DRATEBEX0001" || result2?.ToString()?.Trim()?.StartsWith("DRATEBEX000") == true)
                {
                    GetUSBPhysicInfo(i, 3, result2);      //找到盘符
                    // Only the first character of the returned text is used, as the drive letter
                    // for DriveInfo.
                    infos.Add(new DriveInfo(result2.ToString()[0].ToString()));
                }
            }
            if (infos.Count >= 1)
            {
                // CompareTotalSize returns 1 when x is smaller, so the sort is descending: a 32 GB
                // drive comes before an 8 GB one. DriveInfo.TotalSize throws IOException for a
                // drive that is not ready, and that exception leaves this method.
                infos.Sort(CompareTotalSize);
                for (int i = 0; i < infos.Count; i++)
                {
                    result.Add(infos[i].RootDirectory.FullName);
                }
                return result.ToArray();
            }
            else
            {
                return null;
            }
        }
        private static int CompareTotalSize(DriveInfo x, DriveInfo y)
        {
            if (x.TotalSize < y.TotalSize)
                return 1;
            else if (x.TotalSize == y.TotalSize)
                return 0;
            else
                return -1;
        }
    }
}
