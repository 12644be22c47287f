using NY.Common.Models;
using NY.Common.Utils;
using FENSATRA.Api.Model;
using FENSATRA.Api.Model.Common;
using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        /// <summary>
        /// Sends the error details as a form-encoded POST body. Only the URL is signed, so the body
        /// is not covered by the signature.
        /// </summary>
        public void ExceptionInfo(string errorTypeName, string message, string stackTrace)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("ErrorTypeName", errorTypeName);
            bodyParameters.Add("Message", message);
            bodyParameters.Add("StackTrace", stackTrace);

            var api = _apiPrefix + ApiPath.Common.ExceptionInfo;
            _apiRequest.Post(api, bodyParameters, null);
        }

        /// <summary>
        /// Posts the text under the key Content. A null message is sent as an empty value.
        /// </summary>
        public void FeedbackInfo(string message)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("Content", message);

            var api = _apiPrefix + ApiPath.Common.FeedbackInfo;
            _apiRequest.Post(api, bodyParameters, null);
        }

        [System.Obsolete("2.2以下使用")]
        public Bulletin GetBulletin()
        {
            var api = _apiPrefix + ApiPath.Common.Bulletin;
            return _apiRequest.Get<Bulletin>(api, null);
        }

        /// <summary>
        /// The index is sent as decimal text, so 42 becomes clientRequestIndex=42, ahead of the
        /// fixed machine parameters.
        /// </summary>
        public RealTimeInfo GetRealTimeInfo(long clientRequestIndex)
        {
            var api = _apiPrefix + ApiPath.Common.RealTimeInfo;

            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("clientRequestIndex", clientRequestIndex.ToString());
            return _apiRequest.Get<RealTimeInfo>(api, uriParameters);
        }

        public CheckUpdaterResult CheckUpdater(string updaterVersion)
        {
            var api = _apiPrefix + ApiPath.Common.CheckUpdater;
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("updaterVersion", updaterVersion);
            return _apiRequest.Get<CheckUpdaterResult>(api, uriParameters);
        }
        public CheckUpgradeResult CheckUpgrade()
        {
            var api = _apiPrefix + ApiPath.Common.CheckUpgrade;
            return _apiRequest.Get<CheckUpgradeResult>(api, null);
        }

        public SettingsResult GetSettings()
        {
            var api = _apiPrefix + ApiPath.Common.GetSettings;

            return _apiRequest.Get<SettingsResult>(api, null);
        }

        /// <summary>
        /// Uses the untyped Get, so the response body is discarded. Only a non-2xx status shows up,
        /// as an exception.
        /// </summary>
        public void DogLoginReport()
        {
            var api = _apiPrefix + ApiPath.Common.DogLoginReport;

            _apiRequest.Get(api, null);
        }

        public Dictionary<string, string> GetUserStates()
        {
            var api = _apiPrefix + ApiPath.Common.UserStates;
            return _apiRequest.Get<Dictionary<string, string>>(api, null);
        }

        /// <summary>
        /// 上报，答复为要执行的命令
        /// </summary>
        public List<CommandInfo> Report(long clientRequestIndex)
        {
            // Each call needs a new dictionary, because the request adds the machine parameters to
            // it.
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("clientRequestIndex", clientRequestIndex.ToString());

            var api = _apiPrefix + ApiPath.Common.Report;
            return _apiRequest.Get<List<CommandInfo>>(api, uriParameters);
        }
    }
}
