/*
 * Asks for update info on one MbCode; the reply gives an int Version and two download URL strings.
 */
using System;

namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetMbRecordUpdateInfoCommand : NY.Common.Bus.Command
    {
        public string MbCode { get; set; }

        public MbRecordUpdateInfo ReturnInfo { get; set; }

        public class MbRecordUpdateInfo
        {
            public int Version { get; set; }

            public string DownloadUrl { get; set; }

            public string LiPkgDownLoadUrl { get; set; }
        }
    }
}
