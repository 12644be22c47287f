using NY.Common.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace FENSATRA.Api.Utils
{
    /// <summary>
    /// Holds the machine details and sign key of one client. Every call appends the same fixed
    /// parameters and signs the resulting URL.
    /// </summary>
    class ApiRequest
    {
        public ApiRequest(string os, string softVersion, string cpuNumber, string diskNumber, string loginedUserName, string signKey, string loginType, string dogHardwareNumber)
        {
            _os = os;
            _softVersion = softVersion;
            _cpuNumber = cpuNumber;
            _diskNumber = diskNumber;
            _loginedUserName = loginedUserName;
            _signKey = signKey;
            _loginType = loginType;
            _dogHardwareNumber = dogHardwareNumber;
        }

        private string _os;
        private string _softVersion;
        private string _cpuNumber;
        private string _diskNumber;
        private string _loginedUserName;
        private string _signKey;
        private string _loginType;
        private string _dogHardwareNumber;

        /// <summary>
        /// Adds the fixed parameters into the caller's dictionary. A key such as "os" that is
        /// already present makes Dictionary.Add throw, and the same dictionary cannot be passed
        /// twice.
        /// </summary>
        private string GetRequestUrl(string api, Dictionary<string, string> uriParameters = null)
        {
            if (uriParameters == null)
            {
                uriParameters = new Dictionary<string, string>();
            }
            uriParameters.Add("os", _os);
            uriParameters.Add("softVersion", _softVersion);
            uriParameters.Add("cpuNumber", _cpuNumber);
            uriParameters.Add("diskNumber", _diskNumber);
            uriParameters.Add("loginType", _loginType);
            uriParameters.Add("dogHardwareNumber", _dogHardwareNumber);

            var url = api;
            // The first parameter gets '?' and later ones '&'. A null value encodes to nothing and
            // gives "key=". For example, "zl/v1/login" with loginName "a b" starts
            // "zl/v1/login?loginName=a+b&password=...".
            foreach (var parameter in uriParameters)
            {
                if (url.IndexOf("?") == -1)
                {
                    url += "?";
                }
                else
                {
                    url += "&";
                }

                url += HttpUtility.UrlEncode(parameter.Key, Encoding.UTF8) + "=" + HttpUtility.UrlEncode(parameter.Value, Encoding.UTF8);
            }
            return url;
        }

        private string GetRequestBody(Dictionary<string, string> bodyParameters)
        {
            // Returns null for a null or empty dictionary, and then no body is written. For
            // example, Content "x y" gives "Content=x+y".
            string bodyContent = null;
            if(bodyParameters != null && bodyParameters.Count > 0)
            {
                foreach (var parameter in bodyParameters)
                {
                    if (!string.IsNullOrEmpty(bodyContent))
                    {
                        bodyContent += "&";
                    }

                    bodyContent += HttpUtility.UrlEncode(parameter.Key, Encoding.UTF8) + "=" + HttpUtility.UrlEncode(parameter.Value, Encoding.UTF8);
                }
            }
            return bodyContent;
        }

        private string GetAuthorizationValue(string url, HttpMethod method)
        {
            // The signed text is METHOD|full URL with query|user|key. The request body is not
            // included.
            string signText = string.Format("{0}|{1}|{2}|{3}", method.ToString().ToUpper(), url, _loginedUserName, _signKey);
            string sign = CommonUtils.SHA1(signText);

            // The user name travels only here, base64 encoded together with the hex signature, and
            // never in the query.
            string dratebexString = string.Format("{0}:{1}", _loginedUserName, sign);
            string dratebexBase64String = Convert.ToBase64String(Encoding.UTF8.GetBytes(dratebexString));

            string authorizationValue = string.Format("nyapiv1 {0}", dratebexBase64String);
            return authorizationValue;
        }

        public void Post(string api, Dictionary<string, string> bodyParameters, Dictionary<string, string> uriParameters)
        {
            var url = GetRequestUrl(api, uriParameters);
            var bodyContent = GetRequestBody(bodyParameters);
            // The URL must be complete before signing, because any later change to it would break
            // the signature.
            var authorizationValue = GetAuthorizationValue(url, HttpMethod.POST);
            HttpRequestUtils.Request(authorizationValue, HttpMethod.POST, url, bodyContent);
        }

        public void Put(string api, Dictionary<string, string> bodyParameters, Dictionary<string, string> uriParameters)
        {
            var url = GetRequestUrl(api, uriParameters);
            var bodyContent = GetRequestBody(bodyParameters);
            var authorizationValue = GetAuthorizationValue(url, HttpMethod.PUT);
            HttpRequestUtils.Request(authorizationValue, HttpMethod.PUT, url, bodyContent);
        }


        public void Get(string api, Dictionary<string, string> getParameters)
        {
            var url = GetRequestUrl(api, getParameters);
            var authorizationValue = GetAuthorizationValue(url, HttpMethod.GET);
            HttpRequestUtils.Request(authorizationValue, HttpMethod.GET, url, null);
        }

        public T Post<T>(string api, Dictionary<string, string> bodyParameters, Dictionary<string, string> uriParameters)
        {
            var url = GetRequestUrl(api, uriParameters);
            var bodyContent = GetRequestBody(bodyParameters);
            var authorizationValue = GetAuthorizationValue(url, HttpMethod.POST);
            return HttpRequestUtils.Request<T>(authorizationValue, HttpMethod.POST, url, bodyContent);
        }

        public T Put<T>(string api, Dictionary<string, string> bodyParameters, Dictionary<string, string> uriParameters)
        {
            var url = GetRequestUrl(api, uriParameters);
            var bodyContent = GetRequestBody(bodyParameters);
            var authorizationValue = GetAuthorizationValue(url, HttpMethod.PUT);
            return HttpRequestUtils.Request<T>(authorizationValue, HttpMethod.PUT, url, bodyContent);
        }


        public T Get<T>(string api, Dictionary<string, string> uriParameters)
        {
            var url = GetRequestUrl(api, uriParameters);
            var authorizationValue = GetAuthorizationValue(url, HttpMethod.GET);
            return HttpRequestUtils.Request<T>(authorizationValue, HttpMethod.GET, url, null);
        }

    }
}
