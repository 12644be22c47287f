using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        /// <summary>
        /// 服务器的标签数据是否比 version 新
        /// </summary>
        public bool CheckTagUpdate(int version)
        {
            // The version number goes into the query. A true result means the server holds newer
            // tag data than this version.
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("version", version.ToString());

            var api = _apiPrefix + ApiPath.Data.CheckTag;
            return _apiRequest.Get<bool>(api, uriParameters);
        }

        /// <typeparam name="T">标签数据的类型</typeparam>
        public T GetTagData<T>(int version)
        {
            // Send the same version that CheckTagUpdate was given. T must match the shape of the
            // server's tag data.
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("version", version.ToString());

            var api = _apiPrefix + ApiPath.Data.Tag;
            return _apiRequest.Get<T>(api, uriParameters);
        }

        /// <summary>
        /// 服务器的分部分项数据是否比 version 新
        /// </summary>
        public bool CheckFbfxUpdate(int version)
        {
            // Same as CheckTagUpdate, but for the Fbfx path.
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("version", version.ToString());

            var api = _apiPrefix + ApiPath.Data.CheckFbfx;
            return _apiRequest.Get<bool>(api, uriParameters);
        }

        /// <typeparam name="T">分部分项数据的类型</typeparam>
        public T GetFbfxData<T>(int version)
        {
            // T must match the shape of the server's Fbfx data.
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("version", version.ToString());

            var api = _apiPrefix + ApiPath.Data.Fbfx;
            return _apiRequest.Get<T>(api, uriParameters);
        }
    }
}
