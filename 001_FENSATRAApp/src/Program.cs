/*
 * Starts the desktop application. It builds a command bus and an event bus that share one log
 * factory, subscribes the command handlers and form objects to both, installs global exception
 * handlers, then runs a fixed sequence of startup steps on the main thread. Before any window
 * opens, it parses a file path from the command line. If another process with the same name
 * answers over IPC remoting, it hands that process the path or a show-window request and exits.
 * Otherwise it publishes its own IPC endpoint, prepares local files, registry associations and OCX
 * controls behind a progress form, runs login and province/profession selection, and finally runs
 * the main form. The static IpcMessager actions are re-pointed at the current window at each
 * stage, so a later launch reaches the form visible at that time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;

using Log4NetLogFactory = FENSATRA.App.v2.Utils.Log4NetLogFactory;

using NY.Common.Bus;
using NY.Common.Bus.Impl;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Models;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using NY.Cell;
using FENSATRA.App.BusHandlers;
using FENSATRA.App.v2.Forms;
using FENSATRA.App.v2.Utils;
using FENSATRA.SecurityCode;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.ProjectManager;
using WELMEREL.AppContract.Commands.DratebexApi;
using WELMEREL.AppContract.Commands.DratebexApi.Actions;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.Contract.Entities.Tags;
using CommonCommandHandlers = FENSATRA.App.BusHandlers.CommonCommandHandlers;
using FbfxCommandHandlers = DalveMex.DBCommandHandlesr.FbfxCommandHandlers;
using JianV2CommandHanlders = DalveMex.CellCommandHandlesr.JianV2CommandHanlders;
using JianV3CommandHanlders = DalveMex.CellCommandHandlesr.JianV3CommandHanlders;
using JianV4CommandHanlders = DalveMex.CellCommandHandlesr.JianV4CommandHanlders;
using LinkCommandHandlers = FENSATRA.App.BusHandlers.LinkCommandHandlers;
using MbCommandHandlers = DalveMex.DBCommandHandlesr.MbCommandHandlers;
using DratebexApiCommandHandlers = FENSATRA.App.BusHandlers.DratebexApiCommandHandlers;
using DratebexPackageCommandHandlers = FENSATRA.App.BusHandlers.DratebexPackageCommandHandlers;
using ProjectCommandHandlers = DalveMex.DBCommandHandlesr.ProjectCommandHandlers;
using TagCommandHandlers = DalveMex.DBCommandHandlesr.TagCommandHandlers;
using TemplateEditorCommandHandlers = DalveMex.DBCommandHandlesr.TemplateEditorCommandHandlers;
using TemplateUserLiesCommandHandlers = DalveMex.DBCommandHandlesr.TemplateUserLiesCommandHandlers;
using UserSettingsCommandHandlers = DalveMex.DBCommandHandlesr.UserSettingsCommandHandlers;
using UserTableCommandHandlers = DalveMex.DBCommandHandlesr.UserTableCommandHandlers;
using YuanCommandHandlers = DalveMex.CellCommandHandlesr.YuanCommandHandlers;

using Configs = FENSATRA.App.v2.Utils.Configs;

namespace FENSATRA.App
{
    /// <summary>
    /// Static entry point. It also keeps the command sender and the form list that other code uses
    /// through OpenMainFormOrShowForm.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Set once in Main to the command bus. OpenMainFormOrShowForm relies on it, so it must not
        /// be called before Main has run its first step.
        /// </summary>
        private static ICommandSender _commandSender;

        /// <summary>
        /// 程序的窗体（主窗体和其中的工程窗体）
        /// </summary>
        public static List<Form> Forms { get; } = new List<Form>();

        /// <summary>
        /// 在主窗体中打开工程，返回显示它的工程窗体；没有打开时返回 null
        /// </summary>
        public static Form OpenMainFormOrShowForm(OpenProject formInfo)
        {
            // Asks the bus to open the project, then asks which project is actually open. If the
            // reported path differs, ignoring case, the open did not take effect and null is
            // returned. Example: requesting D:\p\A.inyx while the bus reports d:\P\a.inyx still
            // counts as a match. ProjectFilePath must be non-null, since Equals is called on it.
            _commandSender.Send(new OpenProjectCommand { ProjectFilePath = formInfo.ProjectFilePath });
            var filePath = _commandSender.SendAndGetResult(new GetCurrentOpenProjectFilePathCommand(), m => m.ReturnFilePath);
            if (!formInfo.ProjectFilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // Returns the first ProjectForm in Forms. Main adds it together with the main form, so
            // before that point the result is null.
            return Forms.Find(m => m is ProjectForm);
        }

        /// <summary>
        /// Writes a file association under HKEY_CLASSES_ROOT. It creates a ProgID key INYX with a
        /// display text, a shell\open\command value that starts this executable with the clicked
        /// file as %1, and a DefaultIcon pointing at the executable's first icon (index 0). Finally
        /// it points the .inyx extension key's default value at the ProgID. Main wraps the call in
        /// a try/catch that only logs, because writing this hive can fail without sufficient
        /// rights.
        /// </summary>
        private static void RelationFileTypeOpen()
        {
            string applicationPath = Application.ExecutablePath;
            string fileType = ".inyx";
            string fileTypeKey = "INYX";
            string fileTypeText = "工程文件";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(fileTypeKey);
            key.SetValue("", fileTypeText);
            key = key.CreateSubKey("shell");
            key = key.CreateSubKey("open");
            key = key.CreateSubKey("command");
            // The executable path is quoted so a path with spaces stays one argument. The shell
            // replaces %1 with the opened file's path.
            key.SetValue("", string.Format("\"{0}\" %1", applicationPath));
            // Reopens the ProgID root as writable, because key now points at the command subkey.
            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileTypeKey, true);
            key = key.CreateSubKey("DefaultIcon");
            key.SetValue("", string.Format("{0},0", applicationPath));
            key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(fileType);
            key.SetValue("", fileTypeKey);
        }

        /// <summary>
        /// Performs the same registration as RelationFileTypeOpen, for the .inyb package extension
        /// under the INYB ProgID. Main calls both, so a change to the key layout of one usually
        /// belongs in both.
        /// </summary>
        private static void RelationPackageFileTypeOpen()
        {
            string applicationPath = Application.ExecutablePath;
            string fileType = ".inyb";
            string fileTypeKey = "INYB";
            string fileTypeText = "那云数据包";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(fileTypeKey);
            key.SetValue("", fileTypeText);
            key = key.CreateSubKey("shell");
            key = key.CreateSubKey("open");
            key = key.CreateSubKey("command");
            key.SetValue("", string.Format("\"{0}\" %1", applicationPath));
            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileTypeKey, true);
            key = key.CreateSubKey("DefaultIcon");
            key.SetValue("", string.Format("{0},0", applicationPath));
            key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(fileType);
            key.SetValue("", fileTypeKey);
        }

        /// <summary>
        /// Lists other processes whose name equals Configs.AppName, excluding this process by Id.
        /// Example: with processes 100 (this one) and 200 under that name, the result holds only
        /// 200. An empty list means this is the only instance.
        /// </summary>
        private static List<System.Diagnostics.Process> GetRunningInstances()
        {
            //当前进程
            var current = System.Diagnostics.Process.GetCurrentProcess();
            //当前进程名称
            var name = Configs.AppName;
            //根据名称获取所有的程序
            var processes = System.Diagnostics.Process.GetProcessesByName(name);
            //检查出当前进程
            var list = processes.XFindAll(m => m.Id != current.Id);
            return list;
        }

        /// <summary>
        /// Probes Configs.ApiBaseUrl over a direct connection (Proxy = null), with no caching and a
        /// 10-second limit. Only a timeout yields false. A successful response or any other
        /// WebException status, such as a refused connection or an HTTP error status, yields true.
        /// Exceptions other than WebException are not caught here.
        /// </summary>
        private static bool CheckNetWorkWithNullProxyStatus()
        {
            string url = Configs.ApiBaseUrl.TrimEnd('/');
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "GET";
                req.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                req.Timeout = 10 * 1000;
                req.ContentType = "text/html; charset=utf-8";
                req.Proxy = null;
                req.UserAgent = "Client";
                // The response is only opened and disposed, not read. Reaching the server is all
                // that counts.
                using (var response = (HttpWebResponse)req.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Because of ||, the second probe runs only when the first timed out, so this can take
        /// about 20 seconds. Main therefore runs it on a BackgroundWorker.
        /// </summary>
        private static bool CheckNetWorkWithNullProxyStatusTwice()
        {
            return CheckNetWorkWithNullProxyStatus() || CheckNetWorkWithNullProxyStatus();
        }

        /// <summary>
        /// The main thread must be a single-threaded apartment for WinForms and the COM/OCX
        /// controls it hosts.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            #region 第一步，初始化通信模块
            
            // The buses are built before the log factory, which needs them. The lambda captures
            // the variable rather than its value, so once logFactory is assigned the buses see the
            // real factory; a log request before that gets null.
            ILogFactory logFactory = null;
            XFunc<ILogFactory> logFactoryFunc = () => logFactory;
            CommandBus commandBus = new CommandBus(logFactoryFunc);
            EventBus eventBus = new EventBus(logFactoryFunc) { EmptyWaitSecond = 2 };
            logFactory = new Log4NetLogFactory(commandBus, eventBus);
            _commandSender = commandBus;

            #endregion

            #region 第一点五步，初始化日志模块

            ILog log = logFactory.Create("Program");

            #endregion

            #region 第二步：注册消息模块

            // Subscribes each object in the array to both buses, as command handlers and as event
            // handlers. The same delegate is used later for the forms and for each template
            // editor.
            Action<object[]> registerAction = handlers =>
            {
                BusUtils.CommandHandlersSubscribe(commandBus, handlers);
                BusUtils.EventHandlersSubscriber(eventBus, handlers);
            };

            #endregion

            #region 加载安全控使用

            Injection.Do();

            #endregion

            //第二点五步
            XFunc<Form> getMainFormFunc = null;


            // Registers the data, cell and UI handlers before any form exists, so commands sent
            // during login and province selection already find handlers. Several handlers receive
            // delegates that resolve tag info or alias names by sending further commands through
            // the same bus, rather than calling another handler directly.
            registerAction(new object[]
            {
                //中央服务注册
                new ProjectCommandHandlers(),
                new FbfxCommandHandlers(commandBus, eventBus, logFactory, Configs.FbfxDBFileName),
                new TagCommandHandlers(commandBus, eventBus, logFactory, Configs.TagDBFileName),
                new MbCommandHandlers(commandBus, eventBus, logFactory),
                new UserTableCommandHandlers(IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\userTable.nydb")),
                new TemplateUserLiesCommandHandlers(IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\mbUserLi.nydb")),
                new UserSettingsCommandHandlers(IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\userSetting.nydb")),
                new TemplateEditorCommandHandlers(),
                new LinkCommandHandlers(
                    commandBus
                    , tagId =>
                    {
                        // Looks up tag info through the bus each time it is needed. The link
                        // handlers therefore depend only on whichever handler answers
                        // GetTagInfoCommand.
                        return commandBus.SendAndGetResult<TagInfo, GetTagInfoCommand>(new GetTagInfoCommand { TagId = tagId }, m => m.ReturnTagInfo);
                    }),
                new CommonCommandHandlers(
                    commandBus,
                    eventBus,
                    logFactory,
                    //根据标记工号获取标记信息
                    tagId =>
                    {
                        return commandBus.SendAndGetResult<TagInfo, GetTagInfoCommand>(new GetTagInfoCommand { TagId = tagId }, m => m.ReturnTagInfo);
                    },
                    //根据符号标识，获取地区的别名
                    (tagId, aliasProvinceId) =>
                    {
                        // Resolves a region alias from a tag id and a province id through
                        // GetAliasNameCommand. The result is the ReturnAliasName set by the
                        // answering handler.
                        return commandBus.SendAndGetResult<string, GetAliasNameCommand>(new GetAliasNameCommand { TagId = tagId, ProvinceId = aliasProvinceId }, m => m.ReturnAliasName);
                    }),
                new DratebexPackageCommandHandlers(commandBus, eventBus, logFactory, "PACKAGE_PASSWORD_PLACEHOLDER"),
                new DataProxyHandlers(commandBus, eventBus, logFactory),
                new AppDataCommandHandlers(commandBus, eventBus, logFactory),
                new AppSettingCommandHandlers(commandBus, eventBus, logFactory),
                new AppOldDataCommandHandlers(logFactory),
                new CopyManagerCommandHandlers(),
                new DratebexApiCommandHandlers(Configs.ApiBaseUrl, commandBus, eventBus, logFactory),
                new UserSessionCommandHandlers(commandBus, eventBus, logFactory),
                new AccessTokenHandlers(commandBus, eventBus, logFactory),

            //CELL
                new DalveMex.CellCommandHandlesr.CommonCommandHandlers(commandBus),
                new YuanCommandHandlers(),
                new JianV2CommandHanlders(commandBus),
                new JianV3CommandHanlders(commandBus),
                new JianV4CommandHanlders(commandBus),

            //界面处理
                new AppHanlders(commandBus, eventBus, eventBus, eventBus, logFactory)
            });

            #region API消息超时

            // ApiTimeout is nullable. When the setting is absent, the API timeout is left
            // unchanged.
            if (Configs.ApiTimeout != null)
            {
                DratebexApiCommandHandlers.SetApiTimeout(Configs.ApiTimeout.Value);
            }

            #endregion

            //全局异常捕捉
            Application.EnableVisualStyles();
            // Must run before the first window is created; WinForms throws if it is called
            // afterwards.
            Application.SetCompatibleTextRenderingDefault(false);

            // On Windows XP only, replaces the global TLS certificate check with one that accepts
            // a server certificate exactly when the SslPolicyErrors value is None.
            if (CommonUtils.IsXp)
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback =
                    (p1, p2, p3, p4) => p4 == System.Net.Security.SslPolicyErrors.None;
            }

            // CatchException sends UI-thread exceptions to ThreadException instead of ending the
            // process. Like the rendering default, this must be set before any window exists.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) =>
            {
                // getMainFormFunc is null until the main form is created. Errors during login and
                // selection therefore show dialogs with no owner.
                var owner = getMainFormFunc?.Invoke();
                var exception = e.Exception;
                // A VIP-permission error offers an upgrade. Choosing code 1 asks the bus for the
                // purchase command info and sends it back as ExecuteServerCommandInfoCommand; code
                // 2 or closing the dialog does nothing. An empty message falls back to the default
                // VIP text.
                if (exception is NotVipPermissionException)
                {
                    var msg = exception.Message.IfEmptyBecome("该操作需要VIP权限！");
                    var buttons = new List<MessageDialog.ButtonItem>
                    {
                        new MessageDialog.ButtonItem{Code="1",Text="现在就开通VIP"},
                        new MessageDialog.ButtonItem{Code="2",Text="取消"},
                    };
                    using (var md = new MessageDialog(msg, buttons, "提示"))
                    {
                        md.StartPosition = FormStartPosition.CenterScreen;

                        var rs = owner != null ? md.ShowMessageDialog(owner) : md.ShowMessageDialog();
                        if (rs == "1")
                        {
                            var buyCommandInfo = commandBus.SendAndGetResult<CommandInfo, BuyCommand>(new BuyCommand(), m => m.ReturnCommandInfo);
                            commandBus.Send(new ExecuteServerCommandInfoCommand { CommandCode = buyCommandInfo.CommandCode, CommandParameter = buyCommandInfo.CommandParameter });
                        }
                    }
                }
                else if (exception is BizException)
                {
                    //业务异常
                    if (owner != null)
                    {
                        // Business exceptions show their message as a warning and are not logged.
                        // Only the final branch writes to the log.
                        MessageBox.Show(owner, exception.Message, "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(exception.Message, "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Any other exception is logged first, then shown with a generic prefix. The
                    // application keeps running after the dialog closes.
                    log.Error(exception);
                    if (owner != null)
                    {
                        MessageBox.Show(owner, string.Format("应用程序异常：{0}", exception.Message),
                            "异常提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(string.Format("应用程序异常：{0}", exception.Message),
                            "异常提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            };

            // Covers exceptions on non-UI threads, such as the BackgroundWorker, and only logs
            // them. If ExceptionObject is not an Exception, the cast yields null and null is
            // logged.
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                Exception exception = e.ExceptionObject as Exception;
                if (exception is BizException)
                {
                    //业务异常
                }
                else
                {
                    log.Error(exception);
                }
            };

            #region ---------第三步，处理参数---------

            //获取传递过来的文件名
            String oldFileName;
            // Takes everything after the quote that closes the quoted executable path. Example:
            // for "C:\App\app.exe" D:\work\a.inyx, the closing quote is at index 15 and the
            // trimmed remainder is D:\work\a.inyx. With no argument, or with only trailing spaces,
            // the name stays empty.
            var cmd = Environment.CommandLine;
            var commandLineSplitIndex = cmd.IndexOf('"', 1);
            if (commandLineSplitIndex > 1 && Environment.CommandLine.Length > commandLineSplitIndex + 1)
            {
                oldFileName = Environment.CommandLine.Substring(commandLineSplitIndex + 1).Trim();
            }
            else
            {
                oldFileName = string.Empty;
            }

            #endregion

            #region ---------第四步，检查进程运行状态，判断是否重复启动了程序---------

            {
                // Asks each other instance in turn. The first that answers and is not closing
                // takes over the request, and this process exits without creating any window.
                // Remoting failures, such as a process that has not yet registered its endpoint,
                // are logged and the next instance is tried.
                var processes = GetRunningInstances();
                if (processes?.Count > 0)
                {
                    foreach (System.Diagnostics.Process process in processes)
                    {
                        // A client channel is registered for each attempt and unregistered before
                        // leaving the loop body, whether the hand-off succeeded or not. This lets
                        // the next iteration register a channel again.
                        IpcClientChannel channel = new IpcClientChannel();
                        ChannelServices.RegisterChannel(channel, false);
                        // The URL matches the dratebex_{pid} port name that each instance
                        // publishes in step five, so the target is chosen by process Id.
                        IpcMessager messager = (IpcMessager)Activator.GetObject(
                                                typeof(IpcMessager),
                                                string.Format("ipc://dratebex_{0}/messager", process.Id)
                                                );
                        if (!string.IsNullOrEmpty(oldFileName))
                        {
                            try
                            {
                                // An instance that reports it is closing is skipped, so a file is
                                // not handed to a window about to disappear.
                                if (!messager.CheckIsCloseing())
                                {
                                    messager.OpenFile(oldFileName);
                                    ChannelServices.UnregisterChannel(channel);
                                    log.Info("call another app and exit");
                                    // No message loop is running yet, so the return is what
                                    // actually ends Main and the process.
                                    Application.Exit();
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                if (!messager.CheckIsCloseing())
                                {
                                    messager.ShowWindows();
                                    ChannelServices.UnregisterChannel(channel);
                                    log.Info("call another app and exit");
                                    Application.Exit();
                                    return;
                                }

                            }
                            catch (Exception ex)
                            {
                                log.Error(ex);
                            }
                        }
                        ChannelServices.UnregisterChannel(channel);
                    }
                }
            }

            #endregion

            // Starts from the command-line file. IPC requests received during startup overwrite
            // it, and MainForm reads the final value through a delegate.
            string willOpenFileName = oldFileName;

            #region ---------第五步，转入等待状态---------

            // No window exists while files are prepared, so a forwarded file is only remembered.
            // ShowWindowsAction is not set at this stage.
            IpcMessager.OpenFileAction = fileName =>
            {
                willOpenFileName = fileName;
            };
            IpcMessager.State = IpcMessager.StateType.Preparing;
            // The server channel's port name includes this process Id, the same name later
            // instances build in their lookup. authorizedGroup Everyone opens the port to any
            // account's processes, and the Low type filter limits which types the binary formatter
            // deserializes.
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            IDictionary dictionary = new Dictionary<string, string>();
            dictionary["portName"] = string.Format("dratebex_{0}", Process.GetCurrentProcess().Id);
            dictionary["authorizedGroup"] = "Everyone";
            IpcServerChannel channel1 = new IpcServerChannel(dictionary, provider);
            ChannelServices.RegisterChannel(channel1, false);
            // SingleCall creates a fresh IpcMessager for each remote call. Anything a call must
            // reach, such as State and the actions, therefore lives in static members that Main
            // re-points at each stage.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(IpcMessager), "messager", WellKnownObjectMode.SingleCall);

            // When the setting is true, the API proxy is cleared at once. Otherwise a background
            // probe clears it only if a direct connection does not time out; when both probes time
            // out, the system proxy is kept. ApiRequestCloseProxy is nullable, so null behaves
            // like false.
            if (Configs.ApiRequestCloseProxy == true)
            {
                DratebexApiCommandHandlers.ClearWebRequestProxy();
            }
            else
            {
                var backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += (s, e) =>
                {
                    if (CheckNetWorkWithNullProxyStatusTwice())
                    {
                        DratebexApiCommandHandlers.ClearWebRequestProxy();
                    }
                };
                backgroundWorker.RunWorkerAsync();
            }

            #endregion

            #region ---------第六步，加载初始化相关文件---------

            //启动前初始化数据

            AutoResetEvent resetEvent = new AutoResetEvent(false);
            // Runs the preparation work under a progress form. The delegate passed after the work
            // sets resetEvent, and WaitOne keeps Main from continuing to login until that has
            // happened. Failures inside each section are logged and do not stop startup.
            ProgressTaskForm.Start("正在加载程序", false, (progressReport, checkCancel, form) =>
            {
                #region 安装特殊字符

                try
                {
                    // isInstall is set only when the main installer file had to be written, so the
                    // installer runs after a fresh extraction, not on every start. The two
                    // companion files are restored when missing but do not trigger it.
                    var isInstall = false;

                    if (!File.Exists(Configs.CharInstallPackage2FileName))
                    {
                        IOUtils.CreateDirectoryForFileIfNot(Configs.CharInstallPackage2FileName);
                        File.WriteAllBytes(Configs.CharInstallPackage2FileName, Properties.Resources.CharInstallPackage2FileName);

                        isInstall = true;
                    }

                    if (!File.Exists(Configs.CharInstallPackage2File1Name))
                    {
                        IOUtils.CreateDirectoryForFileIfNot(Configs.CharInstallPackage2File1Name);
                        File.WriteAllBytes(Configs.CharInstallPackage2File1Name, Properties.Resources.CharInstallPackage2File1Name);
                    }

                    if (!File.Exists(Configs.CharInstallPackage2File2Name))
                    {
                        IOUtils.CreateDirectoryForFileIfNot(Configs.CharInstallPackage2File2Name);
                        File.WriteAllBytes(Configs.CharInstallPackage2File2Name, Properties.Resources.CharInstallPackage2File2Name);
                    }

                    if (isInstall)
                    {
                        if (File.Exists(Configs.CharInstallPackage2FileName))
                        {
                            progressReport.Invoke(-1, "正在安装特殊字符");
                            // The installer gets 2 seconds. If it is still running after that, it
                            // is killed so startup does not wait longer.
                            using (var process = Process.Start(Configs.CharInstallPackage2FileName))
                            {
                                process.WaitForExit(2000);
                                if (!process.HasExited)
                                {
                                    process.Kill();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

                #endregion

                #region 错误日志目录

                try
                {
                    progressReport.Invoke(-1, "正在准备相关文件");

                    // Creates the folders under the executable's directory and the user data
                    // folder. Directory.CreateDirectory also creates missing parents and does
                    // nothing when the folder already exists.
                    String fdLogError = Path.Combine(Application.StartupPath, "ErrLog");
                    if (!Directory.Exists(fdLogError)) Directory.CreateDirectory(fdLogError);

                    string dataFolder = IOUtils.PathCombine(Application.StartupPath, "Data");
                    if (!Directory.Exists(dataFolder))
                        Directory.CreateDirectory(dataFolder);

                    string mbDataFolder = IOUtils.PathCombine(Application.StartupPath, "MbData");
                    if (!Directory.Exists(mbDataFolder))
                        Directory.CreateDirectory(mbDataFolder);

                    Directory.CreateDirectory(IOUtils.PathCombine(Configs.UserUnityDataFolder, "工程文件", "工程备份"));
                    Directory.CreateDirectory(IOUtils.PathCombine(Configs.UserUnityDataFolder, "用户文件"));

                    // Seeds the tag database only when it is missing, so existing data is not
                    // overwritten. The default resource is used only when it is larger than the
                    // blank one; for example, a 0-byte default resource falls back to the blank
                    // database.
                    if (!File.Exists(Configs.TagDBFileName))
                    {
                        if (Properties.Resources.db_default_Tag.Length > Properties.Resources.db_blank_Tag.Length)
                        {
                            File.WriteAllBytes(Configs.TagDBFileName, Properties.Resources.db_default_Tag);
                        }
                        else
                        {
                            File.WriteAllBytes(Configs.TagDBFileName, Properties.Resources.db_blank_Tag);
                        }
                    }

                    if (!File.Exists(Configs.FbfxDBFileName))
                    {
                        if (Properties.Resources.db_default_Fbfx.Length > Properties.Resources.db_blank_Fbfx.Length)
                        {
                            File.WriteAllBytes(Configs.FbfxDBFileName, Properties.Resources.db_default_Fbfx);
                        }
                        else
                        {
                            File.WriteAllBytes(Configs.FbfxDBFileName, Properties.Resources.db_blank_Fbfx);
                        }
                    }

                    //个人数据库（个人表格、模板用户例、个人设置）
                    var userTableDBFileName = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\userTable.nydb");
                    var mbUserLiDBFileName = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\mbUserLi.nydb");
                    var userSettingDBFileName = IOUtils.PathCombine(Configs.UserUnityDataFolder, @"Data\userSetting.nydb");
                    // These paths match the ones given to the user handlers registered earlier.
                    // One directory call is enough because all three files share the Data folder.
                    IOUtils.CreateDirectoryForFileIfNot(userTableDBFileName);
                    if (!File.Exists(userTableDBFileName))
                        File.WriteAllBytes(userTableDBFileName, Properties.Resources.db_blank_UserTable);
                    if (!File.Exists(mbUserLiDBFileName))
                        File.WriteAllBytes(mbUserLiDBFileName, Properties.Resources.db_blank_MbUserLi);
                    if (!File.Exists(userSettingDBFileName))
                        File.WriteAllBytes(userSettingDBFileName, Properties.Resources.db_blank_UserSetting);

                    progressReport.Invoke(-1, "正在注册OCX组件");
                    var cellOcxFolder = IOUtils.PathCombine(Application.StartupPath, "ZuJian", "Cell");
                    var cellCtrlOcxPath = Path.Combine(cellOcxFolder, "CellCtrl5.ocx");
                    var yrwXlsOcxPath = Path.Combine(cellOcxFolder, "YRWXls.ocx");

                    // Registers both controls silently (/s), and only when both files are present.
                    // It waits up to 5 seconds for each regsvr32 run and does not check the exit
                    // code.
                    if (File.Exists(cellCtrlOcxPath) && File.Exists(yrwXlsOcxPath))
                    {
                        String regsvr32 = "Regsvr32.exe";
                        using (var process1 = Process.Start(regsvr32, string.Format(" /s \"{0}\"", cellCtrlOcxPath)))
                        {
                            process1.WaitForExit(5000);
                        }

                        using (var process2 = Process.Start(regsvr32, string.Format(" /s \"{0}\"", yrwXlsOcxPath)))
                        {
                            process2.WaitForExit(5000);
                        }
                    }

                    #region 关联那云程序

                    progressReport.Invoke(-1, "正在关联那云程序");
                    // Association failures, such as missing registry rights, are only logged, so
                    // the application still starts.
                    try
                    {
                        RelationFileTypeOpen();
                        RelationPackageFileTypeOpen();
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // Errors in the folder and database preparation are shown to the user, but
                    // startup continues to login.
                    log.Error(ex);
                    MessageBox.Show(ex.Message);
                }

                #endregion
            }, form =>
            {
                resetEvent.Set();
            }, null, null, log, 500);
            //申请等待
            resetEvent.WaitOne();

            #endregion

            #region 实型验证

            // While the login dialog is shown, IPC requests bring it to the front and record any
            // forwarded file. Cancelling the login exits before the main forms are built.
            using (LoginForm loginDialog = new LoginForm(commandBus, 
                eventBus
                , logFactory
                ))
            {
                loginDialog.StartPosition = FormStartPosition.CenterScreen;
                IpcMessager.ShowWindowsAction = () =>
                {
                    loginDialog.Show();
                    loginDialog.WindowState = FormWindowState.Normal;
                    loginDialog.Activate();
                };
                IpcMessager.OpenFileAction = (fileName) =>
                {
                    willOpenFileName = fileName;
                    loginDialog.Show();
                    loginDialog.WindowState = FormWindowState.Normal;
                    loginDialog.Activate();
                };
                // ShowDialog runs its own modal loop. Since Application.Run has not been called,
                // the return is what ends the process.
                if (loginDialog.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }
            }

            #endregion
            

            #region ---------第九步 处理参数---------

            //获取当前登录用户可以界面的省份

            var canSeeProvinceIds = commandBus.SendAndGetResult<List<int>, GetCanSeeProvincesCommand>(
                new GetCanSeeProvincesCommand(), m => m.ReturnProvinceIdList) ?? new List<int>();

            // A null province list from the bus is treated as empty. The saved selection is reused
            // only when both nullable ids are positive and the province is still visible; a null
            // id is not greater than 0. Example: saved province 3, profession 2 and visible [1, 3]
            // skip the dialog, while visible [1, 2] shows it.
            var appSetting = commandBus.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(
                new GetAppSettingCommand(), m => m.ReturnSetting);

            int provinceId;
            int professionId;
            //如果上次选择 了专业，并且还在权限范围内，则直接打开，不需要选择
            if (appSetting != null
                && appSetting.ProvinceId > 0
                && appSetting.ProfessionId > 0
                && canSeeProvinceIds.Contains(appSetting.ProvinceId.Value))
            {
                provinceId = appSetting.ProvinceId.Value;
                professionId = appSetting.ProfessionId.Value;
            }
            else
            {
                // The switch form is pre-filled with any saved ids. Its choice is saved through
                // the bus before use, so the next start can skip this dialog.
                using (var switchForm = new v2.Forms.Common.SwitchForm(commandBus, "设置省份专业"
                    , appSetting?.ProvinceId, appSetting?.ProfessionId))
                {
                    IpcMessager.ShowWindowsAction = () =>
                    {
                        switchForm.Show();
                        switchForm.WindowState = FormWindowState.Normal;
                        switchForm.Activate();
                    };
                    IpcMessager.OpenFileAction = (fileName) =>
                    {
                        willOpenFileName = fileName;
                        switchForm.Show();
                        switchForm.WindowState = FormWindowState.Normal;
                        switchForm.Activate();
                    };
                    switchForm.StartPosition = FormStartPosition.CenterScreen;
                    
                    if (switchForm.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                        return;
                    }

                    commandBus.Send(new SaveProvinceAndProfessionCommand
                    {
                        ProvinceId = switchForm.SelectedProvinceId,
                        ProfessionId = switchForm.SelectedProfessionId
                    });
                    provinceId = switchForm.SelectedProvinceId;
                    professionId = switchForm.SelectedProfessionId;
                }
            }

            // The child forms are created before MainForm because it receives them in its
            // constructor. Only the template editor is built on demand.
            var projectForm = new ProjectForm(commandBus, eventBus, logFactory);
            var projectTrashForm = new ProjectTrashForm(commandBus, eventBus, logFactory);

            var centerForm = new CenterForm(commandBus, eventBus, logFactory);
            var mbForm = new MbForm(commandBus, eventBus, logFactory, provinceId, professionId);
            var cellVarManagerForm = new CellVarManagerForm(commandBus, eventBus, logFactory);
            var systemTemplateForm = new SystemTemplateForm(commandBus, eventBus, logFactory);
            var userTemplateForm = new UserTemplateForm(commandBus, eventBus, logFactory);
            var userFileForm = new UserFileForm(commandBus, eventBus, logFactory);

            // Each editor created by this factory is subscribed to both buses at creation, since
            // it is not in the registration list below.
            XFunc<Form> templateEditorCreator =
                () =>
                {
                    var templateEditorForm
                        = new TemplateEditorForm(commandBus, eventBus, logFactory);
                    registerAction(new object[] { templateEditorForm });
                    return templateEditorForm;
                };

            // The first delegate lets MainForm read the file remembered during startup when it
            // needs it. The second sets the static IpcMessager State to Closeing.
            Form mainForm = new MainForm(commandBus, eventBus, logFactory,
                () => willOpenFileName,
                () => { IpcMessager.State = IpcMessager.StateType.Closeing; },
                projectForm,
                projectTrashForm,
                userFileForm,
                mbForm,
                centerForm,
                cellVarManagerForm,
                systemTemplateForm,
                userTemplateForm,
                templateEditorCreator);

            // From here on, exception dialogs are owned by the main form.
            getMainFormFunc = () => mainForm;
            // Only the main and project forms go into Forms, which is the list
            // OpenMainFormOrShowForm searches.
            Forms.AddRange(new Form[] { mainForm, projectForm });

            // The forms are subscribed only after construction, so they receive commands and
            // events from this point, before the message loop starts.
            registerAction(new object[]
            {
                projectForm,
                projectTrashForm,
                userFileForm,
                centerForm,
                mbForm,
                mainForm,
                cellVarManagerForm,
                systemTemplateForm,
                userTemplateForm
            });

            CellUtils.SetUIControl(mainForm);

            // After startup, a forwarded file is sent as OpenFileCommand and the main form is
            // shown maximized and activated. willOpenFileName is no longer updated.
            IpcMessager.OpenFileAction = fileName =>
            {
                mainForm.Show();
                mainForm.WindowState = FormWindowState.Maximized;
                mainForm.Activate();
                //释放事件
                commandBus.Send(new OpenFileCommand
                {
                    FileName = fileName
                });

            };
            IpcMessager.ShowWindowsAction = () =>
            {
                mainForm.Show();
                mainForm.WindowState = FormWindowState.Maximized;
                mainForm.Activate();
            };
            mainForm.WindowState = FormWindowState.Maximized;

            // Runs the message loop until the main form closes, and Main then returns.
            Application.Run(mainForm);

            #endregion

        }

    }

    /// <summary>
    /// 要打开的工程
    /// </summary>
    public class OpenProject
    {
        /// <summary>
        /// Holds the path of the project to open. It is fixed at construction, and
        /// OpenMainFormOrShowForm compares it case-insensitively with the path the bus reports.
        /// </summary>
        public OpenProject(string projectFilePath)
        {
            ProjectFilePath = projectFilePath;
        }

        public string ProjectFilePath { get; private set; }
    }

}
