using System;
using System.IO;
using System.Text;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Logging;
using NY.Common.Utils;
using Newtonsoft.Json;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AccessTokens;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// 访问令牌：保存在用户数据目录的 Data\accessToken.json，重启后仍可用
    /// </summary>
    class AccessTokenHandlers : ICommandHandler<GetAccessTokenCommand>, ICommandHandler<GetAccessTokenIfExistsCommand>, ICommandHandler<StoreAccessTokenCommand>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private string _accessTokenFilePath;

        public AccessTokenHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;

            // The token is kept in this file so it survives a restart. Only
            // StoreAccessTokenCommand writes the file.
            this._accessTokenFilePath = IOUtils.PathCombine(Configs.UserUnityDataFolder, "Data", "accessToken.json");
        }

        private AccessTokenInfo _accessToken = null;
        /// <summary>
        /// Caches the first token that is read successfully. While nothing is cached, the file is
        /// read again on every call, and an unparsable file logs an error each time. Null means
        /// there is no usable token.
        /// </summary>
        private AccessTokenInfo GetAccessToken()
        {
            if (this._accessToken == null && File.Exists(this._accessTokenFilePath))
            {
                try
                {
                    this._accessToken = JsonConvert.DeserializeObject<AccessTokenInfo>(File.ReadAllText(this._accessTokenFilePath));
                }
                catch (Exception ex)
                {
                    this._logFactory.Create<AccessTokenHandlers>().Error(ex);
                }
            }

            return this._accessToken;
        }

        public void Handle(GetAccessTokenCommand command)
        {
            var accessToken = this.GetAccessToken();
            if (accessToken == null)
            {
                // Callers that can go on without a login should send GetAccessTokenIfExistsCommand
                // instead, which leaves ReturnResult null rather than throwing.
                throw new BizException("访问令牌不存在，请重新登录");
            }
            command.ReturnResult = new GetAccessTokenCommand.ResultInfo { TokenKey = accessToken.TokenKey, SignKey = accessToken.SignKey };
        }

        public void Handle(GetAccessTokenIfExistsCommand command)
        {
            var accessToken = this.GetAccessToken();
            if (accessToken != null)
            {
                command.ReturnResult = new GetAccessTokenIfExistsCommand.ResultInfo { TokenKey = accessToken.TokenKey, SignKey = accessToken.SignKey };
            }
        }

        public void Handle(StoreAccessTokenCommand command)
        {
            // The cache is replaced before the file is written. If the write throws, this process
            // still uses the new token while the file keeps the old one.
            this._accessToken = new AccessTokenInfo { TokenKey = command.TokenKey, SignKey = command.SignKey };
            // Creates the Data folder first, because the first store may happen before it exists.
            IOUtils.CreateDirectoryForFileIfNot(this._accessTokenFilePath);
            File.WriteAllText(this._accessTokenFilePath, JsonConvert.SerializeObject(this._accessToken), Encoding.UTF8);
        }

        private class AccessTokenInfo
        {
            public string TokenKey { get; set; }
            public string SignKey { get; set; }
        }
    }
}
