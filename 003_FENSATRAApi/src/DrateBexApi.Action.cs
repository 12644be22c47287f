using NY.Common.Models;
using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        public CommandInfo AskService()
        {
            // Each action is a GET on _apiPrefix plus its path. Calls without query parameters
            // pass null.
            var api = _apiPrefix + ApiPath.Action.AskService;
            return _apiRequest.Get<CommandInfo>(api, null);
        }

        public CommandInfo Buy()
        {
            var api = _apiPrefix + ApiPath.Action.Buy;
            return _apiRequest.Get<CommandInfo>(api, null);
        }

        public CommandInfo Feedback()
        {
            var api = _apiPrefix + ApiPath.Action.Feedback;
            return _apiRequest.Get<CommandInfo>(api, null);
        }

        public CommandInfo OpenCourse()
        {
            var api = _apiPrefix + ApiPath.Action.OpenCourse;
            return _apiRequest.Get<CommandInfo>(api, null);
        }

        public CommandInfo OpenGcYun()
        {
            var api = _apiPrefix + ApiPath.Action.OpenGcYun;
            return _apiRequest.Get<CommandInfo>(api, null);
        }

        public string GetUserHomePageUrl()
        {
            var api = _apiPrefix + ApiPath.Action.UserHomePageUrl;
            return _apiRequest.Get<string>(api, null);
        }

        public string GetCanNotViewMbTipsUrl(int provinceId, int professionId)
        {
            // Ids go into the query as decimal strings.
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("provinceId", provinceId.ToString());
            uriParameters.Add("professionId", professionId.ToString());

            var api = _apiPrefix + ApiPath.Action.CanNotViewMbTipsUrl;
            return _apiRequest.Get<string>(api, uriParameters);
        }

        /// <summary>
        /// Unlike the other actions, this one returns a list of commands.
        /// </summary>
        public List<CommandInfo> ShowTableInfo(int provinceId, int professionId, string tableUri)
        {
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("provinceId", provinceId.ToString());
            uriParameters.Add("professionId", professionId.ToString());
            uriParameters.Add("tableUri", tableUri);

            var api = _apiPrefix + ApiPath.Action.ShowTableInfo;
            return _apiRequest.Get<List<CommandInfo>>(api, uriParameters);
        }

        /// <summary>
        /// infoUri is the only query parameter and is passed as given.
        /// </summary>
        public CommandInfo BrowseOnlieTables(string infoUri)
        {
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("infoUri", infoUri);

            var api = _apiPrefix + ApiPath.Action.BrowseOnlieTables;
            return _apiRequest.Get<CommandInfo>(api, uriParameters);
        }
    }
}
