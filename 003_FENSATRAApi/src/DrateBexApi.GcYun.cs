using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        /// <summary>
        /// 申请上传工程数据包的凭证
        /// </summary>
        /// <typeparam name="T">上传凭证的类型</typeparam>
        public T ApplyUploadProjectPackage<T>(string projectName, int fileSize)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("ProjectName", projectName);
            // FileSize is sent as an int string, so a package larger than int.MaxValue bytes
            // cannot be described.
            bodyParameters.Add("FileSize", fileSize.ToString());

            var api = _apiPrefix + ApiPath.GcYun.ApplyUpload;
            return _apiRequest.Post<T>(api, bodyParameters, null);
        }

        /// <summary>
        /// 保存已上传的工程数据包
        /// </summary>
        public void SaveUploadProjectPackage(string projectName, int fileSize, string fileUrl)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("ProjectName", projectName);
            bodyParameters.Add("FileSize", fileSize.ToString());
            // Sends the same name and size as the apply step, plus the address where the file was
            // stored.
            bodyParameters.Add("FileUrl", fileUrl);

            var api = _apiPrefix + ApiPath.GcYun.SaveUpload;
            _apiRequest.Post(api, bodyParameters, null);
        }

        /// <typeparam name="T">下载信息的类型</typeparam>
        public T GetProjectPackageDownloadInfo<T>(int projectRecordId)
        {
            var uriParameters = new Dictionary<string, string>();
            // Unlike the two upload calls, this is a GET with the id in the query.
            uriParameters.Add("projectRecordId", projectRecordId.ToString());

            var api = _apiPrefix + ApiPath.GcYun.DownloadInfo;
            return _apiRequest.Get<T>(api, uriParameters);
        }
    }
}
