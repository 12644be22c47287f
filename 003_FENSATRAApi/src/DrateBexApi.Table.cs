using NY.Common.Utils;
using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        /// <summary>
        /// 申请上传分享表格的凭证
        /// </summary>
        /// <typeparam name="T">上传凭证的类型</typeparam>
        public T ApplyShareTable<T>(string tableUri, string clientTableId)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("TableUri", tableUri);
            // The same ClientTableId is sent again in ShareTable, which ties the upload to the
            // share.
            bodyParameters.Add("ClientTableId", clientTableId);

            var api = _apiPrefix + ApiPath.Table.ApplyShare;
            return _apiRequest.Post<T>(api, bodyParameters, null);
        }

        /// <summary>
        /// 分享已上传的表格
        /// </summary>
        /// <param name="tempJpgUrls">各页图片，以 JSON 发送</param>
        public void ShareTable(string infoUri, string clientTableId, string name, string tempCellUrl, string tempXlsUrl, object tempJpgUrls)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("InfoUri", infoUri);
            bodyParameters.Add("ClientTableId", clientTableId);
            bodyParameters.Add("Name", name);
            bodyParameters.Add("TempCellUrl", tempCellUrl);
            bodyParameters.Add("TempXlsUrl", tempXlsUrl);
            // This is the only field that is not a plain string. It is serialized into one JSON
            // string inside the form body.
            bodyParameters.Add("TempJpgUrls", JsonUtils.SerializeObject(tempJpgUrls));

            var api = _apiPrefix + ApiPath.Table.Share;
            _apiRequest.Post(api, bodyParameters, null);
        }
    }
}
