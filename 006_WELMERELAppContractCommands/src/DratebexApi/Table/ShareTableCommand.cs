using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    /// <summary>
    /// 分享表格（上传后的临时文件地址）
    /// </summary>
    public class ShareTableCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Each entry holds the address of one picture.
        /// </summary>
        public class JpgModel
        {
            public string PictureUrl { get; set; }
        }

        public string InfoUri { get; set; }

        public string ClientTableId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Temporary addresses of files that are already uploaded, one per format. There can be
        /// several pictures.
        /// </summary>
        public string TempCellUrl { get; set; }

        public string TempXlsUrl { get; set; }

        public List<JpgModel> TempJpgUrls { get; set; }
    }
}
