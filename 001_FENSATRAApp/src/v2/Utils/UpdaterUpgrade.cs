/*
 * Checks with the server whether the local updater file is current and, when told it is not,
 * downloads a replacement over it. Start reads the file's product version, sends it in a
 * CheckUpdaterUpgradeCommand and waits for the result, then downloads to a temporary file before
 * copying onto Configs.UpdaterFileName.
 */
using System;
using System.Net;
using System.Diagnostics;
using System.IO;
using NY.Common.Bus;
using NY.Common.Logging;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.DratebexApi.Common;

namespace FENSATRA.App.v2.Utils
{
    class UpdaterUpgrade
    {
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;
        private ILogFactory _logFactory;
        private ILog _log;

        public UpdaterUpgrade(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
        {
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _logFactory = logFactory;
            _log = logFactory.Create<UpdaterUpgrade>();
        }

        public void Start()
        {
            // A missing updater file sends an empty version string rather than skipping the check.
            var version = File.Exists(Configs.UpdaterFileName) ? FileVersionInfo.GetVersionInfo(Configs.UpdaterFileName).ProductVersion : "";

            _log.Debug(string.Format("UpdateVersion:{0}", version));

            var result = _commandSender.SendAndGetResult(new CheckUpdaterUpgradeCommand { UpdaterVersion = version }, new NY.Common.Delegates.Func<CheckUpdaterUpgradeCommand.ResultInfo, CheckUpdaterUpgradeCommand>(m => m.ReturnResultInfo));

            if (result != null)
            {
                _log.Debug(string.Format("CheckUpdater:{0},{1}", result.NeedUpdate, result.DownloadUrl));

                if (result.NeedUpdate)
                {
                    // A fresh GUID name keeps runs from clashing. Downloading here first means a
                    // failed DownloadFile, whose exception leaves Start uncaught, never touches
                    // the existing updater file.
                    var updaterTmpFileName = Path.Combine(ComputerUtils.GetTemplatePath(), string.Format("{0}.tmp", Guid.NewGuid()));

                    var webClient = new WebClient();
                    webClient.DownloadFile(result.DownloadUrl, updaterTmpFileName);

                    IOUtils.CopyFile(updaterTmpFileName, Configs.UpdaterFileName, true);
                    try
                    {
                        // A failure to remove the temporary file is ignored, since the copy has
                        // already completed by this point.
                        System.IO.File.Delete(updaterTmpFileName);
                    }
                    catch
                    {

                    }

                    _log.Debug("Download Updater success");
                }
            }
        }


    }
}
