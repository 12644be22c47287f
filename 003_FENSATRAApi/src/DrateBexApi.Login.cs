using NY.Common.Models;
using NY.Common.Utils;
using FENSATRA.Api.Model;
using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        public UserLoginResult Login(string loginName, string password)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("loginName", loginName);
            bodyParameters.Add("password", password);

            var api = _apiPrefix + ApiPath.Login;
            return _apiRequest.Post<UserLoginResult>(api, bodyParameters, null);
        }

        /// <summary>
        /// 账号登录，系统和机器信息随每个请求发送
        /// </summary>
        /// <typeparam name="T">登录结果（令牌和签名Key）的类型</typeparam>
        public T PortLogin<T>(string loginName, string password, string netVersion)
        {
            var bodyParameters = new Dictionary<string, string>();
            bodyParameters.Add("LoginName", loginName);
            bodyParameters.Add("Password", password);
            bodyParameters.Add("NETVersion", netVersion);

            var api = _apiPrefix + ApiPath.Port.Login;
            return _apiRequest.Post<T>(api, bodyParameters, null);
        }

        /// <summary>
        /// 以令牌上报（构造时的用户名为令牌），答复为要执行的命令
        /// </summary>
        public List<CommandInfo> Report2()
        {
            var api = _apiPrefix + ApiPath.Port.Report2;
            return _apiRequest.Get<List<CommandInfo>>(api, null);
        }
    }
}
