/*
 * Keeps a JSON history file of remembered login user names and their password codes, and answers
 * the bus commands that read and save it. Both handlers go through GetAppHistoryData, which loads
 * the file once and caches the result in _appHistoryData. The save handler then edits that cached
 * object and writes the whole object back to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Models;
using Newtonsoft.Json;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppData;


namespace FENSATRA.App.BusHandlers
{
    class AppDataCommandHandlers : ICommandHandler<GetLoginUserDataCommand>, ICommandHandler<SaveLoginUserDataCommand>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private string _appHistoryFilePath;

        public AppDataCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;

            // The path is read from Configs once, when the handler is built.
            this._appHistoryFilePath = Configs.HistoryDataFileName;
        }

        /// <summary>
        /// The cache lives as long as this handler instance, so the file is never read again after
        /// the first load.
        /// </summary>
        private AppHistoryDataInfo _appHistoryData = null;
        private AppHistoryDataInfo GetAppHistoryData()
        {
            if (this._appHistoryData == null)
            {
                try
                {
                    string json = null;
                    if (File.Exists(this._appHistoryFilePath))
                    {
                        json = File.ReadAllText(this._appHistoryFilePath);
                    }
                    // A missing file gives an empty string, which deserializes to null and so
                    // falls through to the empty instance below.
                    this._appHistoryData = JsonConvert.DeserializeObject<AppHistoryDataInfo>(json ?? string.Empty);
                }
                catch (Exception ex)
                {
                    // A read or parse failure is logged and not rethrown, so the handler starts
                    // from empty data and the next save overwrites the file.
                    this._logFactory.Create<AppDataCommandHandlers>().Error(ex);
                }
                if (this._appHistoryData == null)
                {
                    this._appHistoryData = new AppHistoryDataInfo();
                }
            }

            return this._appHistoryData;
        }

        private void SaveAppHistoryData(AppHistoryDataInfo data)
        {
            string json = JsonConvert.SerializeObject(data);

            // WriteAllText does not create folders, so the parent directory is made first when the
            // file is absent.
            if (!File.Exists(this._appHistoryFilePath))
            {
                var directory = Path.GetDirectoryName(this._appHistoryFilePath);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }

            File.WriteAllText(this._appHistoryFilePath, json, Encoding.UTF8);
        }

        public void Handle(GetLoginUserDataCommand command)
        {
            var historyData = this.GetAppHistoryData();
            // This hands out the cached list itself, which is null when the file lacked that
            // property.
            command.ReturnNearestLoginUserAndPasswordCodes = historyData.NearestLoginUserAndPasswordCodes;
        }

        public void Handle(SaveLoginUserDataCommand command)
        {
            var historyData = this.GetAppHistoryData();
            if (historyData.NearestLoginUserAndPasswordCodes == null)
            {
                historyData.NearestLoginUserAndPasswordCodes = new List<XTuple<string, string>>();
            }
            // Any entry for the same user is dropped, ignoring case, and the new one is appended,
            // so each name appears once and the latest login is last: saving "ann" over
            // ["Ann","Bob"] gives ["Bob","ann"].
            historyData.NearestLoginUserAndPasswordCodes.RemoveAll(m => m.Item1.Equals(command.UserName, StringComparison.OrdinalIgnoreCase));
            historyData.NearestLoginUserAndPasswordCodes.Add(new XTuple<string, string>() { Item1 = command.UserName, Item2 = command.PasswordCode });
            this.SaveAppHistoryData(historyData);
        }

        private class AppHistoryDataInfo
        {
            public List<XTuple<string, string>> NearestLoginUserAndPasswordCodes { get; set; }
        }
    }
}
