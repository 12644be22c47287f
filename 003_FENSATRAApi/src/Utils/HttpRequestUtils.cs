using NY.Common.Exceptions;
using NY.Common.Utils;
using FENSATRA.Api.Exceptions;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace FENSATRA.Api.Utils
{
    class HttpRequestUtils
    {
        public static int Timeout = 5000;

        private static int GetCodeBegin(HttpStatusCode code)
        {
            string codeString = Convert.ToInt32(code).ToString();
            return Convert.ToInt32(codeString[0].ToString());
        }

        private static bool IsSuccessCode(HttpStatusCode code)
        {
            return GetCodeBegin(code) == 2;
        }

        private static bool IsInRangeCode(HttpStatusCode code)
        {
            int codeBegin = GetCodeBegin(code);
            if (codeBegin == 2 || codeBegin == 4 || codeBegin == 5)
            {
                return true;
            }
            return false;
        }

        private static string GetResponseContent(HttpWebResponse response)
        {
            string strValue;
            using (Stream stream = response.GetResponseStream())
            {
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    strValue = sr.ReadToEnd();
                }
            }
            return strValue;
        }

        private static HttpWebResponse HttpRequest(string authorizationValue, HttpMethod method, string url, string bodyContent)
        {
            Console.WriteLine("request method:{0} url:{1}", method, url != null ? url.Split('?')[0] : null);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Headers.Add("Authorization", authorizationValue);
            request.Timeout = Timeout;//与portal的timeout不同，请求API是由客户端直接进行请求的，网络要求不高
            switch (method)
            {
                case HttpMethod.GET:
                    request.Method = "GET";
                    break;
                case HttpMethod.POST:
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    break;
                case HttpMethod.PUT:
                    request.Method = "PUT";
                    request.ContentType = "application/x-www-form-urlencoded";
                    break;
                case HttpMethod.DELETE:
                    request.Method = "DELETE";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("method");
            }

            if (method == HttpMethod.POST || method == HttpMethod.PUT)
            {
                if (bodyContent != null)
                {
                    var data = Encoding.UTF8.GetBytes(bodyContent);
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
            }

            HttpWebResponse response;
            try
            {
                //有时会处理请求失败的情况
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                response = (HttpWebResponse)ex.Response;
                if (response == null)
                {
                    throw;//response为null则直抛出异常
                }
            }
            return response;
        }

        private static Exception CreateException(HttpWebResponse response)
        {
            var strValue = GetResponseContent(response) ?? string.Empty;
            string message = string.Empty;
            try
            {
                var error = JsonUtils.DeserializeObject<ApiErrorResult>(strValue);
                if (error != null)
                {
                    message = error.Message;
                }
            }
            catch (Exception)
            {
            }

            if (response.StatusCode == HttpStatusCode.Conflict)
            {
                return new BizException(message);
            }
            else
            {
                int codeBegin = GetCodeBegin(response.StatusCode);
                if (codeBegin == 4)
                {
                    return new RequestException(response.StatusCode, message);
                }
                else if (codeBegin == 5)
                {
                    return new ServerException(response.StatusCode, message);
                }
                else
                {
                    return new ArgumentOutOfRangeException("codeBegin", string.Format("codBegin:{0} code:{1} ", codeBegin, response.StatusCode));
                }
            }
        }

        public static void Request(string authorizationValue, HttpMethod method, string url, string bodyContent)
        {
            var response = HttpRequest(authorizationValue, method, url, bodyContent);
            if (!IsInRangeCode(response.StatusCode))
            {
                var statusCode = response.StatusCode;
                response.Close();
                throw new ServerException(statusCode, string.Format("API响应代码超出范围 httpStatusCode:{0}", statusCode));
            }

            if (IsSuccessCode(response.StatusCode))
            {
                response.Close();
            }
            else
            {
                //4xx 5xx code
                throw CreateException(response);
            }
        }

        public static T Request<T>(string authorizationValue, HttpMethod method, string url, string bodyContent)
        {
            var response = HttpRequest(authorizationValue, method, url, bodyContent);
            if (!IsInRangeCode(response.StatusCode))
            {
                var statusCode = response.StatusCode;
                response.Close();
                throw new ServerException(statusCode, string.Format("API响应代码超出范围 httpStatusCode:{0}", statusCode));
            }

            if (HttpRequestUtils.IsSuccessCode(response.StatusCode))
            {
                var strValue = GetResponseContent(response);
                return JsonUtils.DeserializeObject<T>(strValue);
            }
            else
            {
                //4xx 5xx code
                throw CreateException(response);
            }
        }
    }
}
