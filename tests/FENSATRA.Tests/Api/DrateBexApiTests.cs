/*
 * Runs DrateBexApi against an HttpListener on a free loopback port, then checks what reached the
 * listener and how error replies come back. The constructor picks the port, starts the listener
 * and points the API's static prefix at it. Each test queues Answer before calling the API. Answer
 * serves one request on a worker thread, records it, and replies with the given status and JSON.
 * Waiting on its task makes the recorded request available after the call returns.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FENSATRA.Api;
using FENSATRA.Api.Exceptions;
using NY.Common.Exceptions;
using Xunit;

namespace FENSATRA.Tests.Api
{
    /// <summary>
    /// DrateBexApi 对本机 HttpListener 发出的请求：签名头和错误的解析
    /// </summary>
    public class DrateBexApiTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;

        public DrateBexApiTests()
        {
            // Binding to port 0 lets the OS choose a free port. The socket is stopped right away
            // so that HttpListener can take the same port number.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _prefix = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(_prefix);
            _listener.Start();
            // SetApiPrefix is static, so it redirects every DrateBexApi created after this point,
            // not only the instances in this class.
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

        /// <summary>
        /// Serves exactly one request. GetContext blocks the worker thread until the API call
        /// arrives, so Answer must run before the call is made. The whole request body is read
        /// before the reply is written, and a null json sends an empty body.
        /// </summary>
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

        private static DrateBexApi CreateApi()
        {
            return new DrateBexApi("win7", "2.3.0", "cpu1", "disk1", "张三", "key1", LoginType.Network, null);
        }

        /// <summary>
        /// Produces uppercase hex: BitConverter gives dash-separated byte pairs, and removing the
        /// dashes leaves 40 characters for a SHA1.
        /// </summary>
        private static string Sha1Hex(string text)
        {
            using (var sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        [Fact]
        public void Requests_are_signed_with_the_user_name_and_key()
        {
            var server = Answer(200, "{}");

            CreateApi().Login("zhang", "p&w");
            // Result blocks until the listener thread has answered, so every field of received is
            // filled before the asserts run.
            var received = server.Result;

            // 账号和密码在请求体里，不在地址里
            Assert.Equal("POST", received.Method);
            Assert.Equal("/zl/v1/login", received.Path);
            Assert.DoesNotContain("password", received.RawUrl);
            // The & in the password arrives form-encoded as %26, so it cannot split the body into
            // an extra field.
            Assert.Equal("loginName=zhang&password=p%26w", received.Body);

            // 签名：METHOD|完整url|用户名|key 的 SHA1，与用户名一起 base64
            var url = _prefix + received.RawUrl.TrimStart('/');
            var expected = "nyapiv1 " + Convert.ToBase64String(Encoding.UTF8.GetBytes("张三:" + Sha1Hex("POST|" + url + "|张三|key1")));
            Assert.Equal(expected, received.Authorization);
        }

        [Fact]
        public void Error_codes_become_exceptions_with_the_server_message()
        {
            // Each status maps to its own exception type. 409 gives a BizException with the
            // server's Message, while 404 and 500 give RequestException and ServerException
            // carrying the status code. Waiting on each task lets the previous GetContext finish
            // before the next Answer listens.
            var conflict = Answer(409, "{\"Message\":\"账号已在别处登录\"}");
            var ex409 = Assert.Throws<BizException>(() => CreateApi().Login("a", "b"));
            conflict.Wait();
            Assert.Equal("账号已在别处登录", ex409.Message);

            var notFound = Answer(404, "{\"Message\":\"没有该模板\"}");
            var ex404 = Assert.Throws<RequestException>(() => CreateApi().GetTemplate("T1"));
            notFound.Wait();
            Assert.Equal(HttpStatusCode.NotFound, ex404.HttpStatusCode);
            Assert.Equal("没有该模板", ex404.Message);

            // The body here is not JSON, so only the status code is checked on the resulting
            // exception.
            var serverError = Answer(500, "not json");
            var ex500 = Assert.Throws<ServerException>(() => CreateApi().CheckUpgrade());
            serverError.Wait();
            Assert.Equal(HttpStatusCode.InternalServerError, ex500.HttpStatusCode);
        }
    }
}
