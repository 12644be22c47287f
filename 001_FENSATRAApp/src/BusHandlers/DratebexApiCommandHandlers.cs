using System.Net;
using NY.Common.Bus;
using NY.Common.Logging;
using FENSATRA.Api;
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
    /// 服务器接口：每条命令经 003 的 DrateBexApi 向服务器发一次请求（以保存的访问令牌签名），用答复填命令的 Return 属性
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
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        public DratebexApiCommandHandlers(string baseUrl, ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;

            // The base url goes to a static setter, not to each client made by CreateApi.
            DrateBexApi.SetApiPrefix(baseUrl);
        }

        /// <summary>
        /// 设置请求超时（毫秒）
        /// </summary>
        public static void SetApiTimeout(int value)
        {
            DrateBexApi.SetApiTimeout(value);
        }

        /// <summary>
        /// 请求不经过系统代理
        /// </summary>
        public static void ClearWebRequestProxy()
        {
            // WebRequest.DefaultWebProxy is process-wide. Nulling it affects every
            // WebRequest-based request without its own proxy, not only this API.
            WebRequest.DefaultWebProxy = null;
        }

        #region 操作（服务器答复要执行的命令或页面地址）

        public void Handle(AskServiceCommand command)
        {
            command.ReturnCommandInfo = this.CreateApi().AskService();
        }

        public void Handle(BuyCommand command)
        {
            command.ReturnCommandInfo = this.CreateApi().Buy();
        }

        public void Handle(FeedbackCommand command)
        {
            command.ReturnCommandInfo = this.CreateApi().Feedback();
        }

        public void Handle(OpenCourseCommand command)
        {
            command.ReturnCommandInfo = this.CreateApi().OpenCourse();
        }

        public void Handle(OpenGcYunCommand command)
        {
            command.ReturnCommandInfo = this.CreateApi().OpenGcYun();
        }

        public void Handle(GetUserHomePageUrlCommand command)
        {
            command.ReturnUrl = this.CreateApi().GetUserHomePageUrl();
        }

        public void Handle(GetCanNotViewMbTipsUrlCommand command)
        {
            // Province and profession ids are passed through as given.
            command.ReturnUrl = this.CreateApi().GetCanNotViewMbTipsUrl(command.ProvinceId, command.ProfessionId);
        }

        public void Handle(ShowTableInfoCommand command)
        {
            command.ReturnCommandInfos = this.CreateApi().ShowTableInfo(command.ProvinceId, command.ProfessionId, command.TableUri);
        }

        public void Handle(BrowseOnlieTablesCommand command)
        {
            command.ReturnResult = this.CreateApi().BrowseOnlieTables(command.InfoUri);
        }

        #endregion

        #region 通用

        public void Handle(CheckSoftUpgradeCommand command)
        {
            // 没有新版本时答复 null
            var result = this.CreateApi().CheckUpgrade();
            // Copies the API result into the contract's ResultInfo. A null result stays null, so
            // callers can test for no new version.
            command.ReturnResultInfo = result == null ? null : new CheckSoftUpgradeCommand.ResultInfo { MustUpgrade = result.MustUpgrade, Description = result.Description, UpgraderAppDownloadUrl = result.UpgraderAppDownloadUrl, UpgaderAppStartParameter = result.UpgaderAppStartParameter };
        }

        public void Handle(CheckUpdaterUpgradeCommand command)
        {
            var result = this.CreateApi().CheckUpdater(command.UpdaterVersion);
            // Same mapping as above, and null passes through as null.
            command.ReturnResultInfo = result == null ? null : new CheckUpdaterUpgradeCommand.ResultInfo { NeedUpdate = result.NeedUpdate, DownloadUrl = result.DownloadUrl };
        }

        public void Handle(GetUserStatesCommand command)
        {
            command.ReturnUserStates = this.CreateApi().GetUserStates();
        }

        public void Handle(ReportCommand command)
        {
            command.ReturnCommandInfos = this.CreateApi().Report(command.ClientRequestIndex);
        }

        public void Handle(ReportDogLoginCommand command)
        {
            // The server reply is not read.
            this.CreateApi().DogLoginReport();
        }

        public void Handle(ReportExceptionCommand command)
        {
            var api = this.CreateApi();
            // Sends one request per exception, in order. A request that throws ends the loop, so
            // the remaining exceptions are not sent. A null Exceptions list throws before any
            // request.
            foreach (var item in command.Exceptions)
            {
                api.ExceptionInfo(item.ErrorTypeName, item.Message, item.StackTrace);
            }
        }

        #endregion

        #region 基础数据和模板

        public void Handle(CheckTagUpdateCommand command)
        {
            command.ReturnResult = this.CreateApi().CheckTagUpdate(command.TagVersion);
        }

        public void Handle(GetTagDataCommand command)
        {
            // The command's Result type is the type argument, so the reply comes back in the
            // contract's own shape.
            command.ReturnResult = this.CreateApi().GetTagData<GetTagDataCommand.Result>(command.TagVersion);
        }

        public void Handle(CheckFbfxUpdateCommand command)
        {
            command.ReturnResult = this.CreateApi().CheckFbfxUpdate(command.FbfxVersion);
        }

        public void Handle(GetFbfxDataCommand command)
        {
            command.ReturnResult = this.CreateApi().GetFbfxData<GetFbfxDataCommand.Result>(command.FbfxVersion);
        }

        public void Handle(GetTemplateInfosCommand command)
        {
            command.ReturnInfos = this.CreateApi().GetTemplateInfos<GetTemplateInfosCommand.ResultInfo>();
        }

        public void Handle(GetMbRecordUpdateInfoCommand command)
        {
            // 服务器没有该模板时答复 null
            command.ReturnInfo = this.CreateApi().GetTemplateUpdateInfo<GetMbRecordUpdateInfoCommand.MbRecordUpdateInfo>(command.MbCode);
        }

        #endregion

        #region 工程云和表格分享（上传凭证、保存记录、下载信息）

        public void Handle(ApplyUploadProjectPackageCommand command)
        {
            // First step of a project upload. SaveUploadProjectPackageCommand later sends the same
            // name and size together with the uploaded file's URL.
            command.ReturnResult = this.CreateApi().ApplyUploadProjectPackage<ApplyUploadProjectPackageCommand.Result>(command.ProjectName, command.FileSize);
        }

        public void Handle(SaveUploadProjectPackageCommand command)
        {
            this.CreateApi().SaveUploadProjectPackage(command.ProjectName, command.FileSize, command.FileUrl);
        }

        public void Handle(GetDownloadInfoCommand command)
        {
            command.ReturnResult = this.CreateApi().GetProjectPackageDownloadInfo<GetDownloadInfoCommand.DownloadResult>(command.ProjectRecordId);
        }

        public void Handle(ApplyShareTableCommand command)
        {
            command.ReturnUploadInfo = this.CreateApi().ApplyShareTable<ApplyShareTableCommand.ApplyShareTableResult>(command.TableUri, command.ClientTableId);
        }

        public void Handle(ShareTableCommand command)
        {
            this.CreateApi().ShareTable(command.InfoUri, command.ClientTableId, command.Name, command.TempCellUrl, command.TempXlsUrl, command.TempJpgUrls);
        }

        #endregion

        #region 登录

        public void Handle(LoginCommand command)
        {
            // Builds the client without a token or sign key. OS, version, CPU and disk values come
            // from the command instead of CommonUtils. Nothing here stores the returned token.
            var api = new DrateBexApi(command.Os, command.SoftVersion, command.CpuNumber, command.DiskNumber, null, null, null, null);
            command.ReturnResult = api.PortLogin<LoginCommand.ResultModel>(command.LoginName, command.Password, command.NETVersion);
        }

        public void Handle(Report2Command command)
        {
            // 以命令带来的令牌签名
            var api = new DrateBexApi(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber, CommonUtils.DiskVolumeSerialNumber, command.Token, command.SignKey, null, null);
            // Signs with the token and sign key carried by the command, not the stored token.
            command.ReturnCommandInfos = api.Report2();
        }

        #endregion

        #region 请求

        /// <summary>
        /// 003 的接口客户端，以访问令牌作用户名、令牌的签名 Key 签名
        /// </summary>
        private DrateBexApi CreateApi()
        {
            // The token is fetched through the bus on every request, so a token stored after this
            // handler was built applies to the next call. The IfExists command does not throw when
            // nobody has logged in. TokenKey and SignKey are then passed as null.
            var accessToken = this._commandSender.SendAndGetResult(new GetAccessTokenIfExistsCommand(), m => m.ReturnResult);
            return new DrateBexApi(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber, CommonUtils.DiskVolumeSerialNumber, accessToken?.TokenKey, accessToken?.SignKey, null, null);
        }

        #endregion
    }
}
