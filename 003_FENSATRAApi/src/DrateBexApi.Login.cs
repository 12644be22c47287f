using NY.Common.Utils;
using FENSATRA.Api.Model;
using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        public UserLoginResult Login(string loginName, string password)
        {
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("loginName", loginName);
            uriParameters.Add("password", password);

            var api = _apiPrefix + ApiPath.Login;
            return _apiRequest.Get<UserLoginResult>(api, uriParameters);
        }
    }
}
