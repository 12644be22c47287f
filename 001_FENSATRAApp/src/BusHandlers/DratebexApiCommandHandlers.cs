using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Models;
using FENSATRA.Api;
using FENSATRA.Api.Exceptions;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AccessTokens;
using WELMEREL.AppContract.Commands.DratebexApi.Actions;
using WELMEREL.AppContract.Commands.DratebexApi.Common;
using WELMEREL.AppContract.Commands.DratebexApi.Datas;
using WELMEREL.AppContract.Commands.DratebexApi.GcYun;
using WELMEREL.AppContract.Commands.DratebexApi.Port;
using WELMEREL.AppContract.Commands.DratebexApi.Table;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// 服务器接口：每条命令向服务器发一次请求，用答复填命令的 Return 属性。
    /// 003 的 DrateBexApi 已有的调用（更新程序检查、异常和加密狗登录上报）直接用它；其余同样方式：
    /// 路径 zl/v1/区域/名称，GET 带查询参数、POST 带表单，答复为 JSON，以保存的访问令牌按 nyapiv1 签名；
    /// 出错时 409 为 BizException，其它 4xx 为 RequestException，5xx 为 ServerException
    /// </summary>
    public class DratebexApiCommandHandlers :
        ICommandHandler<AskServiceCommand>,
        ICommandHandler<BuyCommand>,
        ICommandHandler<FeedbackCommand>,
        ICommandHandler<OpenCourseCommand>,
        ICommandHandler<OpenGcYunCommand>,
        ICommandHandler<CheckSoftUpgradeCommand>,
        ICommandHandler<CheckUpdaterUpgradeCommand>,
        ICommandHandler<GetCanNotViewMbTipsUrlCommand>,
        ICommandHandler<GetUserHomePageUrlCommand>,
        ICommandHandler<GetUserStatesCommand>,
        ICommandHandler<ReportCommand>,
        ICommandHandler<ReportDogLoginCommand>,
        ICommandHandler<ReportExceptionCommand>,
        ICommandHandler<CheckFbfxUpdateCommand>,
        ICommandHandler<CheckTagUpdateCommand>,
        ICommandHandler<GetFbfxDataCommand>,
        ICommandHandler<GetTagDataCommand>,
        ICommandHandler<GetMbRecordUpdateInfoCommand>,
        ICommandHandler<GetTemplateInfosCommand>,
        ICommandHandler<ApplyUploadProjectPackageCommand>,
        ICommandHandler<SaveUploadProjectPackageCommand>,
        ICommandHandler<GetDownloadInfoCommand>,
        ICommandHandler<LoginCommand>,
        ICommandHandler<Report2Command>,
        ICommandHandler<ShowTableInfoCommand>,
        ICommandHandler<BrowseOnlieTablesCommand>,
        ICommandHandler<ApplyShareTableCommand>,
        ICommandHandler<ShareTableCommand>
    {
        private static int _apiTimeout = 5000;

        private string _baseUrl;
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        public DratebexApiCommandHandlers(string baseUrl, ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            this._baseUrl = baseUrl;
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;

            DrateBexApi.SetApiPrefix(baseUrl);
        }

        /// <summary>
        /// 设置请求超时（毫秒）
        /// </summary>
        public static void SetApiTimeout(int value)
        {
            _apiTimeout = value;
        }

        /// <summary>
        /// 请求不经过系统代理
        /// </summary>
        public static void ClearWebRequestProxy()
        {
            WebRequest.DefaultWebProxy = null;
        }

        #region 操作（服务器答复要执行的命令或页面地址）

        public void Handle(AskServiceCommand command)
        {
            command.ReturnCommandInfo = this.Get<CommandInfo>("zl/v1/action/AskService", null);
        }

        public void Handle(BuyCommand command)
        {
            command.ReturnCommandInfo = this.Get<CommandInfo>("zl/v1/action/Buy", null);
        }

        public void Handle(FeedbackCommand command)
        {
            command.ReturnCommandInfo = this.Get<CommandInfo>("zl/v1/action/Feedback", null);
        }

        public void Handle(OpenCourseCommand command)
        {
            command.ReturnCommandInfo = this.Get<CommandInfo>("zl/v1/action/OpenCourse", null);
        }

        public void Handle(OpenGcYunCommand command)
        {
            command.ReturnCommandInfo = this.Get<CommandInfo>("zl/v1/action/OpenGcYun", null);
        }

        public void Handle(GetUserHomePageUrlCommand command)
        {
            command.ReturnUrl = this.Get<string>("zl/v1/action/UserHomePageUrl", null);
        }

        public void Handle(GetCanNotViewMbTipsUrlCommand command)
        {
            command.ReturnUrl = this.Get<string>("zl/v1/action/CanNotViewMbTipsUrl", new Dictionary<string, string> { { "provinceId", command.ProvinceId.ToString() }, { "professionId", command.ProfessionId.ToString() } });
        }

        public void Handle(ShowTableInfoCommand command)
        {
            command.ReturnCommandInfos = this.Get<List<CommandInfo>>("zl/v1/action/ShowTableInfo", new Dictionary<string, string> { { "provinceId", command.ProvinceId.ToString() }, { "professionId", command.ProfessionId.ToString() }, { "tableUri", command.TableUri } });
        }

        public void Handle(BrowseOnlieTablesCommand command)
        {
            command.ReturnResult = this.Get<CommandInfo>("zl/v1/action/BrowseOnlieTables", new Dictionary<string, string> { { "infoUri", command.InfoUri } });
        }

        #endregion

        #region 通用

        public void Handle(CheckSoftUpgradeCommand command)
        {
            // 没有新版本时答复 null
            command.ReturnResultInfo = this.Get<CheckSoftUpgradeCommand.ResultInfo>("zl/v1/common/CheckUpgrade", null);
        }

        public void Handle(CheckUpdaterUpgradeCommand command)
        {
            var result = this.CreateApi().CheckUpdater(command.UpdaterVersion);
            command.ReturnResultInfo = result == null ? null : new CheckUpdaterUpgradeCommand.ResultInfo { NeedUpdate = result.NeedUpdate, DownloadUrl = result.DownloadUrl };
        }

        public void Handle(GetUserStatesCommand command)
        {
            command.ReturnUserStates = this.Get<Dictionary<string, string>>("zl/v1/common/UserStates", null);
        }

        public void Handle(ReportCommand command)
        {
            command.ReturnCommandInfos = this.Get<List<CommandInfo>>("zl/v1/common/Report", new Dictionary<string, string> { { "clientRequestIndex", command.ClientRequestIndex.ToString() } });
        }

        public void Handle(ReportDogLoginCommand command)
        {
            this.CreateApi().DogLoginReport();
        }

        public void Handle(ReportExceptionCommand command)
        {
            var api = this.CreateApi();
            foreach (var item in command.Exceptions)
            {
                api.ExceptionInfo(item.ErrorTypeName, item.Message, item.StackTrace);
            }
        }

        #endregion

        #region 基础数据和模板

        public void Handle(CheckTagUpdateCommand command)
        {
            command.ReturnResult = this.Get<bool>("zl/v1/data/Tag/Check", new Dictionary<string, string> { { "version", command.TagVersion.ToString() } });
        }

        public void Handle(GetTagDataCommand command)
        {
            command.ReturnResult = this.Get<GetTagDataCommand.Result>("zl/v1/data/Tag", new Dictionary<string, string> { { "version", command.TagVersion.ToString() } });
        }

        public void Handle(CheckFbfxUpdateCommand command)
        {
            command.ReturnResult = this.Get<bool>("zl/v1/data/Fbfx/Check", new Dictionary<string, string> { { "version", command.FbfxVersion.ToString() } });
        }

        public void Handle(GetFbfxDataCommand command)
        {
            command.ReturnResult = this.Get<GetFbfxDataCommand.Result>("zl/v1/data/Fbfx", new Dictionary<string, string> { { "version", command.FbfxVersion.ToString() } });
        }

        public void Handle(GetTemplateInfosCommand command)
        {
            command.ReturnInfos = this.Get<List<GetTemplateInfosCommand.ResultInfo>>("zl/v1/template/Infos", null);
        }

        public void Handle(GetMbRecordUpdateInfoCommand command)
        {
            // 服务器没有该模板时答复 null
            command.ReturnInfo = this.Get<GetMbRecordUpdateInfoCommand.MbRecordUpdateInfo>("zl/v1/template/UpdateInfo", new Dictionary<string, string> { { "code", command.MbCode } });
        }

        #endregion

        #region 工程云和表格分享（上传凭证、保存记录、下载信息）

        public void Handle(ApplyUploadProjectPackageCommand command)
        {
            command.ReturnResult = this.Post<ApplyUploadProjectPackageCommand.Result>("zl/v1/gcyun/ApplyUpload", new Dictionary<string, string> { { "ProjectName", command.ProjectName }, { "FileSize", command.FileSize.ToString() } });
        }

        public void Handle(SaveUploadProjectPackageCommand command)
        {
            this.Post<object>("zl/v1/gcyun/SaveUpload", new Dictionary<string, string> { { "ProjectName", command.ProjectName }, { "FileSize", command.FileSize.ToString() }, { "FileUrl", command.FileUrl } });
        }

        public void Handle(GetDownloadInfoCommand command)
        {
            command.ReturnResult = this.Get<GetDownloadInfoCommand.DownloadResult>("zl/v1/gcyun/DownloadInfo", new Dictionary<string, string> { { "projectRecordId", command.ProjectRecordId.ToString() } });
        }

        public void Handle(ApplyShareTableCommand command)
        {
            command.ReturnUploadInfo = this.Post<ApplyShareTableCommand.ApplyShareTableResult>("zl/v1/table/ApplyShare", new Dictionary<string, string> { { "TableUri", command.TableUri }, { "ClientTableId", command.ClientTableId } });
        }

        public void Handle(ShareTableCommand command)
        {
            this.Post<object>("zl/v1/table/Share", new Dictionary<string, string>
            {
                { "InfoUri", command.InfoUri },
                { "ClientTableId", command.ClientTableId },
                { "Name", command.Name },
                { "TempCellUrl", command.TempCellUrl },
                { "TempXlsUrl", command.TempXlsUrl },
                { "TempJpgUrls", JsonConvert.SerializeObject(command.TempJpgUrls) }
            });
        }

        #endregion

        #region 登录

        public void Handle(LoginCommand command)
        {
            command.ReturnResult = this.Post<LoginCommand.ResultModel>("zl/v1/port/Login", new Dictionary<string, string>
            {
                { "LoginName", command.LoginName },
                { "Password", command.Password },
                { "CpuNumber", command.CpuNumber },
                { "Os", command.Os },
                { "DiskNumber", command.DiskNumber },
                { "SoftVersion", command.SoftVersion },
                { "NETVersion", command.NETVersion }
            });
        }

        public void Handle(Report2Command command)
        {
            // 以命令带来的令牌签名
            command.ReturnCommandInfos = this.Request<List<CommandInfo>>("GET", "zl/v1/port/Report2", null, command.Token, command.SignKey);
        }

        #endregion

        #region 请求

        private GetAccessTokenIfExistsCommand.ResultInfo GetAccessToken()
        {
            return this._commandSender.SendAndGetResult(new GetAccessTokenIfExistsCommand(), m => m.ReturnResult);
        }

        /// <summary>
        /// 003 的接口客户端，以访问令牌作用户名、令牌的签名 Key 签名
        /// </summary>
        private DrateBexApi CreateApi()
        {
            var accessToken = this.GetAccessToken();
            return new DrateBexApi(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber, CommonUtils.DiskVolumeSerialNumber, accessToken?.TokenKey, accessToken?.SignKey, null, null);
        }

        private T Get<T>(string path, Dictionary<string, string> parameters)
        {
            var accessToken = this.GetAccessToken();
            return this.Request<T>("GET", path, parameters, accessToken?.TokenKey, accessToken?.SignKey);
        }

        private T Post<T>(string path, Dictionary<string, string> parameters)
        {
            var accessToken = this.GetAccessToken();
            return this.Request<T>("POST", path, parameters, accessToken?.TokenKey, accessToken?.SignKey);
        }

        private T Request<T>(string method, string path, Dictionary<string, string> parameters, string tokenKey, string signKey)
        {
            var content = parameters == null ? null : string.Join("&", parameters.Select(m => HttpUtility.UrlEncode(m.Key, Encoding.UTF8) + "=" + HttpUtility.UrlEncode(m.Value, Encoding.UTF8)));
            var url = this._baseUrl + path + (method == "GET" && content != null ? "?" + content : "");

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = _apiTimeout;
            // 签名：METHOD|url|令牌|签名Key 的 SHA1，与令牌一起 base64
            string sign;
            using (var sha1 = SHA1.Create())
            {
                sign = BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(string.Format("{0}|{1}|{2}|{3}", method, url, tokenKey, signKey)))).Replace("-", "");
            }
            request.Headers.Add("Authorization", "nyapiv1 " + Convert.ToBase64String(Encoding.UTF8.GetBytes(tokenKey + ":" + sign)));
            if (method == "POST")
            {
                request.ContentType = "application/x-www-form-urlencoded";
                var data = Encoding.UTF8.GetBytes(content ?? "");
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }

            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                var code = (int)response.StatusCode / 100;
                if (code == 2)
                {
                    return JsonConvert.DeserializeObject<T>(text);
                }

                string message = null;
                try
                {
                    message = JsonConvert.DeserializeAnonymousType(text, new { Message = "" })?.Message;
                }
                catch (Exception)
                {
                }
                if (response.StatusCode == HttpStatusCode.Conflict)
                {
                    throw new BizException(message);
                }
                if (code == 4)
                {
                    throw new RequestException(response.StatusCode, message);
                }
                throw new ServerException(response.StatusCode, message);
            }
        }

        #endregion
    }
}
