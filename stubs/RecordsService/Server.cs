// Stand-in for the program's web server (RecordsService): answers exactly the calls of 001's DratebexApiCommandHandlers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RecordsService
{
    /// <summary>
    /// 数据目录里的文件：accounts.json 可登录的账号（及其用户状态，如 IsEditor、CanUploadLi）；Tag.json、Fbfx.json 基础数据（含 Version）；templates.json 模板列表；
    /// actions.json 名称→答复的命令或地址（其中 {Host} 换成本服务的地址）；commands.json 待下发的命令（下发一次即删）；files/ 模板文件（templates/编码、编码.li）、页面和上传的文件（上传到 oss，从 oss/路径 或 files/路径 下载）；
    /// gcyun.json、table.json 上传记录；reports.log 上报。没有开通任何省份：用户状态里从不答复 VIP 和模板查看到期项
    /// </summary>
    public class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _folder;
        private readonly Dictionary<string, Account> _sessions = new Dictionary<string, Account>();
        private readonly byte[] _uploadSecret = Guid.NewGuid().ToByteArray();

        public string Prefix { get; }

        public Server(string folder, string prefix)
        {
            _folder = Path.GetFullPath(folder);
            Prefix = prefix;
            _listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            Directory.CreateDirectory(_folder);
            _listener.Start();
            // 一次答复一个请求，会话不用加锁
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Answer(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private class Account
        {
            public string LoginName { get; set; }
            public string Password { get; set; }
            public string UserName { get; set; }
            public string SignKey { get; set; }
            public Dictionary<string, string> UserStates { get; set; }

            /// <summary>
            /// 账号的用户状态，去掉按省份的 VIP 和模板查看到期项
            /// </summary>
            public Dictionary<string, string> States()
            {
                return (UserStates ?? new Dictionary<string, string>())
                    .Where(m => !m.Key.StartsWith("VipProvinceExpireDateTime_") && !m.Key.StartsWith("MbViewProvinceExpireDateTime_"))
                    .ToDictionary(m => m.Key, m => m.Value);
            }
        }

        private class Refusal : Exception
        {
            public readonly int Status;

            public Refusal(int status, string message) : base(message)
            {
                Status = status;
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var status = 200;
            string json = "";
            byte[] file = null;
            try
            {
                var path = Uri.UnescapeDataString(request.Url.AbsolutePath).Trim('/');
                var query = request.RawUrl.IndexOf('?');
                var p = HttpUtility.ParseQueryString(query < 0 ? "" : request.RawUrl.Substring(query + 1), Encoding.UTF8);
                if ((request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                {
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                        p.Add(HttpUtility.ParseQueryString(reader.ReadToEnd(), Encoding.UTF8));
                }
                var area = path.Split('/').Length > 2 ? path.Split('/')[2] : null;
                var data = Regex.Match(path, "^zl/v1/data/(Tag|Fbfx)(/Check)?$");
                switch (path)
                {
                    case "zl/v1/port/Login":
                        var account = Read<List<Account>>("accounts.json")?.Find(m => m.LoginName == p["LoginName"] && m.Password == p["Password"]);
                        if (account == null)
                            throw new Refusal(409, "账号或密码错误");
                        var token = Guid.NewGuid().ToString("N");
                        account.SignKey = Guid.NewGuid().ToString("N");
                        _sessions[token] = account;
                        json = JsonConvert.SerializeObject(new { account.UserName, TokenKey = token, account.SignKey, UserStates = account.States() });
                        break;
                    case "zl/v1/common/UserStates":
                        json = JsonConvert.SerializeObject(User(request).States());
                        break;
                    case "zl/v1/port/Report2":
                    case "zl/v1/common/Report":
                        if (area == "port")
                            User(request);
                        json = Take("commands.json") ?? "[]";
                        break;
                    case "zl/v1/common/CheckUpgrade":
                        json = "null";
                        break;
                    case "zl/v1/common/CheckUpdater":
                        json = JsonConvert.SerializeObject(new { NeedUpdate = false });
                        break;
                    case "zl/v1/common/ExceptionInfo":
                    case "zl/v1/common/DogLoginReport":
                        var reporter = FindUser(request);
                        File.AppendAllText(Path.Combine(_folder, "reports.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\r\n",
                            DateTime.Now, path.Substring(13), reporter?.LoginName, JsonConvert.SerializeObject(p.AllKeys.ToDictionary(k => k, k => p[k]))), Encoding.UTF8);
                        break;
                    case "zl/v1/template/Infos":
                        json = File.Exists(Path.Combine(_folder, "templates.json")) ? File.ReadAllText(Path.Combine(_folder, "templates.json")) : "[]";
                        break;
                    case "zl/v1/template/UpdateInfo":
                        var template = Read<List<JObject>>("templates.json")?.Find(m => (string)m["Code"] == p["code"]);
                        json = template == null ? "null" : JsonConvert.SerializeObject(new
                        {
                            Version = (int)template["Version"],
                            DownloadUrl = FileUrl(request, "templates/" + p["code"]),
                            LiPkgDownLoadUrl = FileUrl(request, "templates/" + p["code"] + ".li")
                        });
                        break;
                    case "zl/v1/gcyun/ApplyUpload":
                    case "zl/v1/table/ApplyShare":
                        // 上传凭证：Policy 是允许的路径，Signature 是它的 HMAC，上传时核对
                        User(request);
                        var uploadPath = area + "/" + Guid.NewGuid().ToString("N") + "/";
                        var policy = Convert.ToBase64String(Encoding.UTF8.GetBytes(uploadPath));
                        json = JsonConvert.SerializeObject(new { AccessId = "RecordsService", Bucket = "records", Region = "local", Policy = policy, Signature = Sign(policy), Path = uploadPath });
                        break;
                    case "zl/v1/gcyun/SaveUpload":
                    case "zl/v1/table/Share":
                        var records = Read<List<Dictionary<string, string>>>(area + ".json") ?? new List<Dictionary<string, string>>();
                        var record = p.AllKeys.ToDictionary(k => k, k => p[k]);
                        record["Id"] = (records.Count + 1).ToString();
                        record["LoginName"] = User(request).LoginName;
                        records.Add(record);
                        File.WriteAllText(Path.Combine(_folder, area + ".json"), JsonConvert.SerializeObject(records, Formatting.Indented), Encoding.UTF8);
                        json = JsonConvert.SerializeObject(new { Id = records.Count });
                        break;
                    case "zl/v1/gcyun/DownloadInfo":
                        var loginName = User(request).LoginName;
                        var saved = Read<List<Dictionary<string, string>>>("gcyun.json")?.Find(m => m["Id"] == p["projectRecordId"] && m["LoginName"] == loginName);
                        if (saved == null)
                            throw new Refusal(404, "没有该工程记录");
                        json = JsonConvert.SerializeObject(new { ProjectName = saved["ProjectName"], DownloadUrl = saved["FileUrl"] });
                        break;
                    case "oss":
                        Upload(request);
                        break;
                    default:
                        if (area == "action")
                        {
                            JToken value = null;
                            if (Read<JObject>("actions.json")?.TryGetValue(path.Substring(13), out value) != true)
                                throw new Refusal(404, "服务器没有该项");
                            json = value.ToString(Formatting.None).Replace("{Host}", request.Headers["Host"]);
                        }
                        else if (data.Success)
                        {
                            var text = File.Exists(Path.Combine(_folder, data.Groups[1].Value + ".json")) ? File.ReadAllText(Path.Combine(_folder, data.Groups[1].Value + ".json")) : null;
                            if (data.Groups[2].Success)
                                json = JsonConvert.SerializeObject(text != null && (int)JObject.Parse(text)["Version"] > int.Parse(p["version"]));
                            else if (text == null)
                                throw new Refusal(404, "服务器没有该数据");
                            else
                                json = text;
                        }
                        else if ((path.StartsWith("files/") || path.StartsWith("oss/")) && FileUrl(request, path.Substring(path.IndexOf('/') + 1)) != null)
                        {
                            file = File.ReadAllBytes(Path.Combine(_folder, "files", path.Substring(path.IndexOf('/') + 1)));
                        }
                        else
                        {
                            throw new Refusal(404, "没有该地址");
                        }
                        break;
                }
            }
            catch (Refusal ex)
            {
                status = ex.Status;
                json = JsonConvert.SerializeObject(new { ex.Message });
            }
            catch (Exception ex)
            {
                status = 500;
                json = JsonConvert.SerializeObject(new { ex.Message });
            }
            var bytes = file ?? Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = file != null ? "application/octet-stream" : "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private T Read<T>(string name)
        {
            var fileName = Path.Combine(_folder, name);
            return File.Exists(fileName) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(fileName)) : default(T);
        }

        private string Take(string name)
        {
            var fileName = Path.Combine(_folder, name);
            if (!File.Exists(fileName))
                return null;
            var text = File.ReadAllText(fileName);
            File.Delete(fileName);
            return text;
        }

        /// <summary>
        /// files/ 下的文件的下载地址，没有该文件时为 null
        /// </summary>
        private string FileUrl(HttpListenerRequest request, string relative)
        {
            var fileName = Path.GetFullPath(Path.Combine(_folder, "files", relative));
            return fileName.StartsWith(Path.Combine(_folder, "files") + Path.DirectorySeparatorChar) && File.Exists(fileName)
                ? "http://" + request.Headers["Host"] + "/files/" + string.Join("/", relative.Split('/').Select(Uri.EscapeDataString))
                : null;
        }

        /// <summary>
        /// 签名：METHOD|url|令牌|签名Key 的 SHA1，与令牌一起 base64（nyapiv1）
        /// </summary>
        private Account FindUser(HttpListenerRequest request)
        {
            var authorization = request.Headers["Authorization"] ?? "";
            var pair = authorization.StartsWith("nyapiv1 ") ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(8))).Split(':') : new string[0];
            if (pair.Length != 2 || !_sessions.TryGetValue(pair[0], out var account))
                return null;
            using (var sha1 = SHA1.Create())
            {
                var text = string.Format("{0}|http://{1}{2}|{3}|{4}", request.HttpMethod, request.Headers["Host"], request.RawUrl, pair[0], account.SignKey);
                return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "") == pair[1] ? account : null;
            }
        }

        private Account User(HttpListenerRequest request)
        {
            return FindUser(request) ?? throw new Refusal(401, "请重新登录");
        }

        private string Sign(string policy)
        {
            using (var hmac = new HMACSHA1(_uploadSecret))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(policy)));
        }

        /// <summary>
        /// 表单上传（key、policy、OSSAccessKeyId、Signature、file），存到 files/key
        /// </summary>
        private void Upload(HttpListenerRequest request)
        {
            // 按字节原样读成字符串再切分
            var latin1 = Encoding.GetEncoding(28591);
            string body;
            using (var reader = new StreamReader(request.InputStream, latin1))
                body = reader.ReadToEnd();
            var boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1];
            var fields = new Dictionary<string, string>();
            foreach (var part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                var head = part.IndexOf("\r\n\r\n");
                var name = Regex.Match(part, "name=\"([^\"]*)\"");
                if (head >= 0 && name.Success)
                    fields[name.Groups[1].Value] = part.Substring(head + 4, part.Length - head - 6);
            }
            var key = Encoding.UTF8.GetString(latin1.GetBytes(fields["key"]));
            if (fields["Signature"] != Sign(fields["policy"]) || !key.StartsWith(Encoding.UTF8.GetString(Convert.FromBase64String(fields["policy"]))) || key.Contains(".."))
                throw new Refusal(403, "上传凭证无效");
            var fileName = Path.Combine(_folder, "files", key);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllBytes(fileName, latin1.GetBytes(fields["file"]));
        }
    }
}
