namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    /// <summary>
    /// 申请分享表格的上传凭证
    /// </summary>
    public class ApplyShareTableCommand : NY.Common.Bus.Command
    {
        /// <summary>
        /// Upload credentials as the server returns them, kept as plain strings.
        /// </summary>
        public class ApplyShareTableResult
        {
            public string AccessId { get; set; }
            public string Bucket { get; set; }
            public string Region { get; set; }
            public string Policy { get; set; }
            public string Signature { get; set; }
            public string Path { get; set; }
        }

        public string TableUri { get; set; }

        public string ClientTableId { get; set; }

        /// <summary>
        /// Output of the request; null until a handler fills it.
        /// </summary>
        public ApplyShareTableResult ReturnUploadInfo { get; set; }
    }
}
