using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FENSATRA.Api.Exceptions;
using FENSATRA.App.BusHandlers;
using FENSATRA.App.v2.Forms;
using FENSATRA.Tests.App;
using Newtonsoft.Json;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.DratebexApi.Actions;
using WELMEREL.AppContract.Commands.DratebexApi.Common;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.DratebexApi.GcYun;
using WELMEREL.AppContract.Commands.DratebexApi.Port;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.AppContract.Configs;
using Xunit;

namespace FENSATRA.Tests.Api
{
    /// <summary>
    /// DrateBexApi 的接口前缀是静态的：用到它的测试不与其它测试同时运行
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ApiPrefixCollection
    {
        public const string Name = "DrateBexApi prefix";
    }

    /// <summary>
    /// DratebexApiCommandHandlers 按 Program 的方式注册到总线（和访问令牌、会话处理者一起），
    /// 对面是在本机空闲端口、临时数据目录上启动的 RecordsService 替身
    /// </summary>
    [Collection(ApiPrefixCollection.Name)]
    public class DratebexApiCommandHandlersTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();
        private readonly string _serverFolder = Path.Combine(Path.GetTempPath(), "records-service-" + Guid.NewGuid().ToString("N"));
        private readonly string _prefix;
        private readonly RecordsService.Server _server;
        private readonly ILogFactory _logFactory;

        public DratebexApiCommandHandlersTests()
        {
            // Port 0 lets the OS choose a free loopback port. The listener is stopped at once so
            // the RecordsService server can bind that same port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            _prefix = "http://127.0.0.1:" + ((IPEndPoint)socket.LocalEndpoint).Port + "/";
            socket.Stop();
            _server = new RecordsService.Server(_serverFolder, _prefix);
            _server.Start();
            // This is the only account the server knows. Login and SignIn use these exact
            // credentials, including the ampersand and the space in the password.
            ServerFile("accounts.json", new[] { new { LoginName = "zhang", Password = "p&w 1", UserName = "张三" } });

            // QuietLogFactory is private to AppBus, so it is created by reflection. SignIn reuses
            // the same factory for LoginForm.
            var logFactory = _logFactory = (ILogFactory)Activator.CreateInstance(typeof(AppBus).GetNestedType("QuietLogFactory", BindingFlags.NonPublic));
            // AccessTokenHandlers is not public, so it is built by name. Its token file path is
            // then moved into this test's settings folder.
            var accessTokens = Activator.CreateInstance(typeof(DratebexApiCommandHandlers).Assembly.GetType("FENSATRA.App.BusHandlers.AccessTokenHandlers", true), _app.Data.Bus, _app.Events, logFactory);
            accessTokens.GetType().GetField("_accessTokenFilePath", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(accessTokens, IOUtils.PathCombine(_app.SettingsFolder, "Data", "accessToken.json"));
            // The token handlers are subscribed with the API handlers, so the token saved by
            // SignIn reaches later commands on the same bus.
            BusUtils.CommandHandlersSubscribe(_app.Data.Bus, new object[] { new DratebexApiCommandHandlers(_prefix, _app.Data.Bus, _app.Events, logFactory), accessTokens });
        }

        public void Dispose()
        {
            // The server is stopped before the folder it serves is deleted.
            _server.Dispose();
            _app.Dispose();
            Directory.Delete(_serverFolder, true);
        }

        private void ServerFile(string name, object content)
        {
            // This creates any subfolder in the name first, so nested file names can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_serverFolder, name)));
            File.WriteAllText(Path.Combine(_serverFolder, name), JsonConvert.SerializeObject(content));
        }

        private LoginCommand.ResultModel Login(string loginName, string password)
        {
            // Os and SoftVersion are fixed; the tests vary only the login name and password.
            return _app.Send(new LoginCommand { LoginName = loginName, Password = password, Os = "win7", SoftVersion = "2.3.0" }).ReturnResult;
        }

        // 用程序的登录窗体登录：填账号密码、点“登录”（登录、保存令牌、建立会话）
        private void SignIn()
        {
            using (var form = new LoginForm(_app.Data.Bus, _app.Events, _logFactory))
            {
                ((Control)typeof(LoginForm).GetField("LoginNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = "zhang";
                ((Control)typeof(LoginForm).GetField("PasswordTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = "p&w 1";
                // The private click handler is invoked with a null sender. A DialogResult of OK
                // marks a successful sign-in.
                typeof(LoginForm).GetMethod("LoginButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ListedAccountSignsInAndOthersAreRefused()
        {
            var result = Login("zhang", "p&w 1");
            Assert.Equal("张三", result.UserName);
            Assert.False(string.IsNullOrEmpty(result.TokenKey));
            Assert.False(string.IsNullOrEmpty(result.SignKey));
            // A listed account gets no VIP province expiry entry in its user states.
            Assert.DoesNotContain(result.UserStates.Keys, UserStateKeys.CheckIsVipProvinceExpireDateTimeKey);

            // A wrong password and an unknown login name both surface as BizException with the
            // same message.
            Assert.Equal("账号或密码错误", Assert.Throws<BizException>(() => Login("zhang", "p&w")).Message);
            Assert.Equal("账号或密码错误", Assert.Throws<BizException>(() => Login("li", "p&w 1")).Message);
        }

        [Fact]
        public void BaseDataHeldByTheServerIsDownloaded()
        {
            // Before Tag.json exists, no update is reported and fetching the data gives a 404
            // RequestException.
            Assert.False(_app.Send(new CheckTagUpdateCommand { TagVersion = 0 }).ReturnResult);
            Assert.Equal(HttpStatusCode.NotFound, Assert.Throws<RequestException>(() => _app.Send(new GetTagDataCommand())).HttpStatusCode);

            ServerFile("Tag.json", new GetTagDataCommand.Result
            {
                Version = 3,
                Tags = new List<GetTagDataCommand.TagItem> { new GetTagDataCommand.TagItem { Id = "b1", Name = "工程名称", Type = GetTagDataCommand.ZlDataTagType.TXT, DefaultContent = "一号楼", SortNo = 1 } },
                Aliases = new List<GetTagDataCommand.TagAliasItem> { new GetTagDataCommand.TagAliasItem { Id = 1, TagId = "b1", ProvinceId = 11, Name = "项目名称" } }
            });
            ServerFile("Fbfx.json", new GetFbfxDataCommand.Result
            {
                Version = 5,
                Fbfxs = new List<GetFbfxDataCommand.FbfxItem> { new GetFbfxDataCommand.FbfxItem { Id = "f1", Name = "地基与基础", Number = "01", FenBuName = "地基", SortNo = 2 } }
            });

            // An update is reported only when the given version is below the server's: 2 < 3 is
            // true, while 3 against 3 is false.
            Assert.True(_app.Send(new CheckTagUpdateCommand { TagVersion = 2 }).ReturnResult);
            Assert.False(_app.Send(new CheckTagUpdateCommand { TagVersion = 3 }).ReturnResult);
            var tag = _app.Send(new GetTagDataCommand { TagVersion = 2 }).ReturnResult;
            Assert.Equal(3, tag.Version);
            var tagItem = Assert.Single(tag.Tags);
            Assert.Equal(("b1", "工程名称", GetTagDataCommand.ZlDataTagType.TXT, "一号楼", 1), (tagItem.Id, tagItem.Name, tagItem.Type, tagItem.DefaultContent, tagItem.SortNo));
            var alias = Assert.Single(tag.Aliases);
            Assert.Equal(("b1", 11, "项目名称"), (alias.TagId, alias.ProvinceId, alias.Name));

            Assert.True(_app.Send(new CheckFbfxUpdateCommand { FbfxVersion = 4 }).ReturnResult);
            var fbfx = _app.Send(new GetFbfxDataCommand { FbfxVersion = 4 }).ReturnResult;
            Assert.Equal(5, fbfx.Version);
            var fbfxItem = Assert.Single(fbfx.Fbfxs);
            // Fbfx.json sets no ProvinceId, so it comes back null.
            Assert.Equal(("f1", "地基与基础", "01", "地基", (int?)null, 2), (fbfxItem.Id, fbfxItem.Name, fbfxItem.Number, fbfxItem.FenBuName, fbfxItem.ProvinceId, fbfxItem.SortNo));
        }

        [Fact]
        public void TemplatesHeldByTheServerAreListedAndDownloaded()
        {
            // With no templates.json, the list is empty and the update info is null rather than an
            // error.
            Assert.Empty(_app.Send(new GetTemplateInfosCommand()).ReturnInfos);
            Assert.Null(_app.Send(new GetMbRecordUpdateInfoCommand { MbCode = "T1" }).ReturnInfo);

            ServerFile("templates.json", new[] { new GetTemplateInfosCommand.ResultInfo { Code = "T1", Title = "检验批", ProvinceId = 11, Version = 4, SortNo = 1 } });
            Directory.CreateDirectory(Path.Combine(_serverFolder, "files", "templates"));
            // The template file is stored under files/templates by its Code. DownloadUrl must
            // serve exactly these bytes.
            File.WriteAllBytes(Path.Combine(_serverFolder, "files", "templates", "T1"), new byte[] { 1, 2, 3 });

            var info = Assert.Single(_app.Send(new GetTemplateInfosCommand()).ReturnInfos);
            Assert.Equal(("T1", "检验批", (int?)11, (int?)null, 4), (info.Code, info.Title, info.ProvinceId, info.ProfessionId, info.Version));
            var update = _app.Send(new GetMbRecordUpdateInfoCommand { MbCode = "T1" }).ReturnInfo;
            Assert.Equal(4, update.Version);
            // templates.json gives no LiPkg package, so that URL is null.
            Assert.Null(update.LiPkgDownLoadUrl);
            using (var client = new WebClient())
                Assert.Equal(new byte[] { 1, 2, 3 }, client.DownloadData(update.DownloadUrl));
        }

        [Fact]
        public void CloudUploadOfAProjectIsListedAndDownloadedBack()
        {
            SignIn();
            // 程序的上传地址设置指向替身的上传路径（运行时在 .exe.config 里设；这里改测试进程读到的 appSettings）
            var settings = ConfigurationManager.AppSettings;
            // AppSettings is read-only at run time. Clearing its internal IsReadOnly flag lets the
            // test set UploadBaseUrl, and the finally block removes the value again.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
            settings["UploadBaseUrl"] = _prefix + "oss";
            // The form is created without running its constructor, so no window is built. Only
            // _commandSender is set before UploadToGcYun runs.
            var form = (ProjectForm)FormatterServices.GetUninitializedObject(typeof(ProjectForm));
            // Suppressing finalization keeps the finalizer from running on a form that was never
            // constructed.
            GC.SuppressFinalize(form);
            try
            {
                // 工程 > 云备份（UploadToGcYunForCurrentProject）的工作：导出数据包、申请、上传、保存记录
                typeof(ProjectForm).GetField("_commandSender", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, _app.Data.Bus);
                typeof(ProjectForm).GetMethod("UploadToGcYun", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { _app.Data.ProjectDb, (XFunc<bool>)(() => false) });
            }
            finally
            {
                settings.Remove("UploadBaseUrl");
            }

            // The server starts with no records, so the upload above is record 1.
            var download = _app.Send(new GetDownloadInfoCommand { ProjectRecordId = 1 }).ReturnResult;
            Assert.Equal("工程", download.ProjectName);
            // The URL must fall under the UploadBaseUrl set above.
            Assert.StartsWith(_prefix + "oss/gcyun/", download.DownloadUrl);
            var package = Path.Combine(_app.Data.Folder, "下载.inyb");
            using (var client = new WebClient())
                client.DownloadFile(download.DownloadUrl, package);
            // The downloaded package lists the single project, which closes the upload and
            // download round trip.
            Assert.Equal(new[] { "工程" }, _app.Send(new GetPackageDataListCommand { ZipFileName = package }).ReturnData.ProjectNames);
        }

        [Fact]
        public void ReportsAreSentAndUpdateChecksFindNone()
        {
            SignIn();
            _app.Send(new ReportExceptionCommand { Exceptions = new List<ReportExceptionCommand.ExceptionItem> { new ReportExceptionCommand.ExceptionItem { ErrorTypeName = "System.IO.IOException", Message = "磁盘已满", StackTrace = "at A.B()" } } });
            _app.Send(new ReportDogLoginCommand());

            // The server offers no upgrade: the soft upgrade info is null, and the updater reports
            // NeedUpdate false for version "1.0".
            Assert.Null(_app.Send(new CheckSoftUpgradeCommand()).ReturnResultInfo);
            Assert.False(_app.Send(new CheckUpdaterUpgradeCommand { UpdaterVersion = "1.0" }).ReturnResultInfo.NeedUpdate);
        }

        [Fact]
        public void ErrorAnswersBecomeTheExceptionsTheCodeExpects()
        {
            // 未登录（没有令牌）
            var unauthorized = Assert.Throws<RequestException>(() => _app.Send(new GetUserStatesCommand()));
            // Before SignIn no token exists, so the server answers 401.
            Assert.Equal((HttpStatusCode.Unauthorized, "请重新登录"), (unauthorized.HttpStatusCode, unauthorized.Message));
            Assert.Throws<RequestException>(() => _app.Send(new Report2Command { Token = "t", SignKey = "k" }));

            // 没有的记录、服务器没有的页面
            SignIn();
            var notFound = Assert.Throws<RequestException>(() => _app.Send(new GetDownloadInfoCommand { ProjectRecordId = 9 }));
            Assert.Equal((HttpStatusCode.NotFound, "没有该工程记录"), (notFound.HttpStatusCode, notFound.Message));
            // Buy is a 404 until actions.json exists; after the file is written, the same command
            // succeeds.
            Assert.Equal(HttpStatusCode.NotFound, Assert.Throws<RequestException>(() => _app.Send(new BuyCommand())).HttpStatusCode);
            ServerFile("actions.json", new { Buy = new CommandInfo { CommandCode = "OpenUrl", CommandParameter = "http://127.0.0.1/buy" }, UserHomePageUrl = "http://127.0.0.1/home" });
            Assert.Equal("http://127.0.0.1/buy", _app.Send(new BuyCommand()).ReturnCommandInfo.CommandParameter);
            Assert.Equal("http://127.0.0.1/home", _app.Send(new GetUserHomePageUrlCommand()).ReturnUrl);

            // 服务器出错
            File.WriteAllText(Path.Combine(_serverFolder, "accounts.json"), "[{");
            // A malformed accounts.json makes the server fail. This surfaces as a ServerException
            // with status 500, not as a RequestException.
            Assert.Equal(HttpStatusCode.InternalServerError, Assert.Throws<ServerException>(() => Login("zhang", "p&w 1")).HttpStatusCode);
        }
    }
}
