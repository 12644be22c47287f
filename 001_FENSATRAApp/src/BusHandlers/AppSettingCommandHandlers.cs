/*
 * Serves three bus commands that read and update the application settings kept as JSON in a Data
 * folder under the user data folder. The settings object is loaded on first use and cached for the
 * life of the handler. A missing or unreadable file falls back to built-in defaults. Every handler
 * works on the cache under one lock, and the save handlers change the cached object in place and
 * then rewrite the whole file.
 */
using System;
using System.IO;
using System.Text;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Utils;
using Newtonsoft.Json;
using FENSATRA.App.v2.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Events.AppSettings;

namespace FENSATRA.App.BusHandlers
{
    /// <summary>
    /// 软件设置：保存在用户数据目录的 Data\appSetting.json
    /// </summary>
    class AppSettingCommandHandlers : ICommandHandler<GetAppSettingCommand>, ICommandHandler<SaveAppSettingCommand>, ICommandHandler<SaveProvinceAndProfessionCommand>
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;

        private string _appSettingFilePath;
        /// <summary>
        /// Guards both the cached settings object and the settings file, so a read never sees a
        /// save half applied.
        /// </summary>
        private object _locker = new object();

        public AppSettingCommandHandlers(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            this._commandSender = commandSender;
            this._eventPublisher = eventPublisher;
            this._logFactory = logFactory;

            this._appSettingFilePath = IOUtils.PathCombine(Configs.UserUnityDataFolder, "Data", "appSetting.json");
        }

        /// <summary>
        /// Stays null until the first GetAppSetting call. After that it is never reset, so the file
        /// is read at most once per handler instance, even when that read failed.
        /// </summary>
        private GetAppSettingCommand.Setting _appSetting = null;
        private GetAppSettingCommand.Setting GetAppSetting()
        {
            if (this._appSetting == null)
            {
                try
                {
                    if (File.Exists(this._appSettingFilePath))
                    {
                        // An empty file or one holding only null deserializes to null, which the
                        // default branch below then covers.
                        this._appSetting = JsonConvert.DeserializeObject<GetAppSettingCommand.Setting>(File.ReadAllText(this._appSettingFilePath));
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so a corrupt file silently yields the
                    // defaults below. The defaults are not written back until some save runs.
                    this._logFactory.Create<AppSettingCommandHandlers>().Error(ex);
                }
                // Reached when the file is absent, failed to parse, or deserialized to null.
                if (this._appSetting == null)
                {
                    //默认设置
                    this._appSetting = new GetAppSettingCommand.Setting
                    {
                        ShowQuickNav = true,
                        AutoFillTableNumber = true,
                        AutoFillCurrentDataTime = true,
                        BackFileKeepDays = 30,
                        ProjectTrashKeepDays = 30,
                        RandomDecimalDigits = 1,
                        RandomLess2DecimalDigits = 2,
                        RandomPassPercentStart = 90,
                        RandomPassPercentEnd = 100,
                        PassRateDecimalDigits = 1
                    };
                }
            }

            return this._appSetting;
        }

        private void SaveAppSetting(GetAppSettingCommand.Setting setting)
        {
            // The folder is created first because WriteAllText does not create missing
            // directories.
            IOUtils.CreateDirectoryForFileIfNot(this._appSettingFilePath);
            File.WriteAllText(this._appSettingFilePath, JsonConvert.SerializeObject(setting), Encoding.UTF8);
        }

        public void Handle(GetAppSettingCommand command)
        {
            lock (this._locker)
            {
                // The cached instance itself is handed back, so a later save also changes the
                // object the caller already holds.
                command.ReturnSetting = this.GetAppSetting();
            }
        }

        /// <summary>
        /// 只保存有值的项
        /// </summary>
        public void Handle(SaveAppSettingCommand command)
        {
            lock (this._locker)
            {
                // Each command field that is null keeps the stored value. For example, a command
                // with only CenterPrint = true changes that one field and writes every other field
                // back unchanged. A stored value therefore cannot be reset to null through this
                // command.
                var setting = this.GetAppSetting();
                setting.SigleColorPrint = command.SigleColorPrint ?? setting.SigleColorPrint;
                setting.CenterPrint = command.CenterPrint ?? setting.CenterPrint;
                setting.ClearBackFile = command.ClearBackFile ?? setting.ClearBackFile;
                setting.BackFileKeepDays = command.BackFileKeepDays ?? setting.BackFileKeepDays;
                setting.ClearProjectTrash = command.ClearProjectTrash ?? setting.ClearProjectTrash;
                setting.ProjectTrashKeepDays = command.ProjectTrashKeepDays ?? setting.ProjectTrashKeepDays;
                setting.ShowQuickNav = command.ShowQuickNav ?? setting.ShowQuickNav;
                setting.ExitNotPrompt = command.ExitNotPrompt ?? setting.ExitNotPrompt;
                setting.AutoFillTableNumber = command.AutoFillTableNumber ?? setting.AutoFillTableNumber;
                setting.AutoFillCurrentDataTime = command.AutoFillCurrentDataTime ?? setting.AutoFillCurrentDataTime;
                setting.AutoFillRandom = command.AutoFillRandom ?? setting.AutoFillRandom;
                setting.JianCheckRecordFormat = command.JianCheckRecordFormat ?? setting.JianCheckRecordFormat;
                setting.TableFont = command.TableFont ?? setting.TableFont;
                setting.UserFont = command.UserFont ?? setting.UserFont;
                setting.RandomDecimalDigits = command.RandomDecimalDigits ?? setting.RandomDecimalDigits;
                setting.RandomLess2DecimalDigits = command.RandomLess2DecimalDigits ?? setting.RandomLess2DecimalDigits;
                setting.RandomPassPercentStart = command.RandomPassPercentStart ?? setting.RandomPassPercentStart;
                setting.RandomPassPercentEnd = command.RandomPassPercentEnd ?? setting.RandomPassPercentEnd;
                setting.PassRateDecimalDigits = command.PassRateDecimalDigits ?? setting.PassRateDecimalDigits;
                setting.OriginalRecordTable = command.OriginalRecordTable ?? setting.OriginalRecordTable;
                // The cache is changed before the write. If the write throws, memory holds the new
                // values while the file keeps the old ones.
                this.SaveAppSetting(setting);
            }
        }

        public void Handle(SaveProvinceAndProfessionCommand command)
        {
            lock (this._locker)
            {
                var setting = this.GetAppSetting();
                // Both fields are copied as given, without the null check used by the general
                // save.
                setting.ProvinceId = command.ProvinceId;
                setting.ProfessionId = command.ProfessionId;
                this.SaveAppSetting(setting);
            }

            // Published outside the lock and only after the save returned. If the write throws, no
            // event is sent.
            this._eventPublisher.Publish(new SaveProvinceAndProfessionEvent
            {
                ProvinceId = command.ProvinceId,
                ProfessionId = command.ProfessionId
            });
        }
    }
}
