using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using FENSATRA.Api;
using FENSATRA.Api.Exceptions;
using NY.Common.Exceptions;
using Xunit;

namespace FENSATRA.Tests.Api
{
    /// <summary>
    /// DrateBexApi 对本机 HttpListener 发出的请求：路径、参数、签名头，以及结果和错误的解析
    /// </summary>
    public class DrateBexApiTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;

        public DrateBexApiTests()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _prefix = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(_prefix);
            _listener.Start();
            DrateBexApi.SetApiPrefix(_prefix);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private class Received
        {
            public string Method;
            public string Path;
            public string RawUrl;
            public string Authorization;
            public string Body;
        }

        private Task<Received> Answer(int status, string json)
        {
            return Task.Run(() =>
            {
                var context = _listener.GetContext();
                var received = new Received
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    RawUrl = context.Request.RawUrl,
                    Authorization = context.Request.Headers["Authorization"],
                };
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    received.Body = reader.ReadToEnd();
                var data = Encoding.UTF8.GetBytes(json ?? string.Empty);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
                return received;
            });
        }

        private static DrateBexApi CreateApi(LoginType? loginType = LoginType.Network)
        {
            return new DrateBexApi("win7", "2.3.0", "cpu1", "disk1", "张三", "key1", loginType, null);
        }

        private static string Sha1Hex(string text)
        {
            using (var sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        [Fact]
        public void Login_sends_signed_get_and_reads_the_result()
        {
            var server = Answer(200, "{\"UserName\":\"张三\",\"SessionSignKey\":\"s1\",\"CanPrint\":true,\"NyUserInfoId\":7,\"VipEndDateTime\":\"2030-01-02T00:00:00\"}");

            var result = CreateApi().Login("zhang", "p&w");
            var received = server.Result;

            Assert.Equal("GET", received.Method);
            Assert.Equal("/zl/v1/login", received.Path);
            var query = HttpUtility.ParseQueryString(new Uri(_prefix + received.RawUrl.TrimStart('/')).Query, Encoding.UTF8);
            Assert.Equal("zhang", query["loginName"]);
            Assert.Equal("p&w", query["password"]);
            Assert.Equal("win7", query["os"]);
            Assert.Equal("2.3.0", query["softVersion"]);
            Assert.Equal("network", query["loginType"]);

            // 签名：METHOD|完整url|用户名|key 的 SHA1，与用户名一起 base64
            var url = _prefix + received.RawUrl.TrimStart('/');
            var expected = "nyapiv1 " + Convert.ToBase64String(Encoding.UTF8.GetBytes("张三:" + Sha1Hex("GET|" + url + "|张三|key1")));
            Assert.Equal(expected, received.Authorization);

            Assert.Equal("张三", result.UserName);
            Assert.Equal("s1", result.SessionSignKey);
            Assert.True(result.CanPrint);
            Assert.Equal(7, result.NyUserInfoId);
            Assert.Equal(new DateTime(2030, 1, 2), result.VipEndDateTime);
        }

        [Fact]
        public void Post_sends_form_encoded_body()
        {
            var server = Answer(200, "");

            CreateApi(null).FeedbackInfo("表格 a=b");
            var received = server.Result;

            Assert.Equal("POST", received.Method);
            Assert.Equal("/zl/v1/common/FeedbackInfo", received.Path);
            Assert.Equal("Content=" + HttpUtility.UrlEncode("表格 a=b", Encoding.UTF8), received.Body);
            Assert.Contains("loginType=&", received.RawUrl);
        }

        [Fact]
        public void Error_codes_become_exceptions_with_the_server_message()
        {
            var conflict = Answer(409, "{\"Message\":\"账号已在别处登录\"}");
            var ex409 = Assert.Throws<BizException>(() => CreateApi().Login("a", "b"));
            conflict.Wait();
            Assert.Equal("账号已在别处登录", ex409.Message);

            var notFound = Answer(404, "{\"Message\":\"没有该模板\"}");
            var ex404 = Assert.Throws<RequestException>(() => CreateApi().GetTemplate("T1"));
            notFound.Wait();
            Assert.Equal(HttpStatusCode.NotFound, ex404.HttpStatusCode);
            Assert.Equal("没有该模板", ex404.Message);

            var serverError = Answer(500, "not json");
            var ex500 = Assert.Throws<ServerException>(() => CreateApi().CheckUpgrade());
            serverError.Wait();
            Assert.Equal(HttpStatusCode.InternalServerError, ex500.HttpStatusCode);
        }

        [Fact]
        public void Query_templates_sends_empty_category_when_none()
        {
            var server = Answer(200, "{}");

            var result = CreateApi().QueryTemplates("钢筋", "四川", null, 2);
            var received = server.Result;

            var query = HttpUtility.ParseQueryString(new Uri(_prefix + received.RawUrl.TrimStart('/')).Query, Encoding.UTF8);
            Assert.Equal("/zl/v1/template/templates", received.Path);
            Assert.Equal("钢筋", query["keywords"]);
            Assert.Equal("", query["categoryId"]);
            Assert.Equal("2", query["page"]);
            Assert.NotNull(result);
        }
    }
}
