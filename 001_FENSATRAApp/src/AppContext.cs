/*
 * Holds application-wide state in one static class. It lazily loads three JSON files from the
 * config folder beside the executable, falling back to built-in defaults, and lazily caches system
 * settings, setting contents and aliases queried through AppComponent.SystemQueries. It tracks the
 * opened project and template paths and caches the settings and info tree of the opened project.
 * Its update methods change those in-memory lists and then send a command or publish an event
 * through AppComponent, so stored data follows the cache. Members that build per-user folders read
 * CurrentLoginUser without a null check, so a Set...LoginUser method must run before them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NY.Common.Exceptions;
using NY.Common.Utils;
using FENSATRA.Api;
using FENSATRA.App.Events.Project;
using FENSATRA.App.Forms.MainForm;
using FENSATRA.App.Models;
using FENSATRA.App.Utils;
using FENSATRA.Contract;
using FENSATRA.Contract.Commands.Project;
using FENSATRA.Contract.Commands.System;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Entites.System;
using Newtonsoft.Json;
using SystemHelper = System.Windows.Forms.Help;
using System.Windows.Forms;


namespace FENSATRA.App
{
    //应用程序上下文
    static class AppContext
    {
        /// <summary>
        /// Null until one of the three Set...LoginUser methods runs; DrateBexApi, DrateBexPortal
        /// and every per-user folder path depend on it.
        /// </summary>
        private static LoginUserInfo _currentLoginUser;
        /// <summary>
        /// Built on the first DrateBexApi read made while a user is logged in, then returned on
        /// every later read.
        /// </summary>
        private static DrateBexApi _dratebexApi;
        /// <summary>
        /// Built on the first DrateBexPortal read made while a user is logged in, then reused in
        /// the same way as _dratebexApi.
        /// </summary>
        private static DrateBexPortal _dratebexPortal;

        /// <summary>
        /// Backing field for AppSetting. Null means the file has not been read yet, so the next
        /// read loads it.
        /// </summary>
        private static AppSettingInfo _appSetting;
        /// <summary>
        /// Backing field for UserData. Null means the file has not been read yet.
        /// </summary>
        private static UserDataInfo _userData;
        /// <summary>
        /// Backing field for AppHistory. Null means the file has not been read yet.
        /// </summary>
        private static AppHistoryInfo _appHistory;

        /// <summary>
        /// Recomputed on each read from Application.StartupPath. For a start folder "C:\App" it
        /// gives "C:\App\config\config.json". The file need not exist; readers and SaveAppSetting
        /// both handle that.
        /// </summary>
        private static string _appSettingFilePath
        {
            get { return Path.Combine(Application.StartupPath, "config\\config.json"); }
        }

        /// <summary>
        /// Lives in the same config folder as the other two settings files, so any of the three
        /// save methods creates that folder for all of them.
        /// </summary>
        private static string _userDataFilePath
        {
            get { return Path.Combine(Application.StartupPath, "config\\userdata.json"); }
        }

        private static string _appHistoryFilePath
        {
            get { return Path.Combine(Application.StartupPath, "config\\history.json"); }
        }

        /// <summary>
        /// Copies filePath into backFolder under a time-stamped name, leaving the source in place.
        /// It is shared by the template and project backup methods, which check that something is
        /// open before calling it.
        /// </summary>
        private static void BackFile(string filePath, string backFolder)
        {
            // Checked before the folder is created, so a missing source leaves no empty backup
            // folder behind.
            if (File.Exists(filePath) == false)
            {
                throw new BizException(string.Format("要备份的文件“{0}”不存在", filePath));
            }
            // Directory.CreateDirectory also creates any missing parent folders, so a backup
            // folder nested two levels deep works on first use.
            if (Directory.Exists(backFolder) == false)
            {
                Directory.CreateDirectory(backFolder);
            }
            // Inserts 14 digits of local time between name and extension. For example "Demo.inyx"
            // becomes "Demo" plus year, month, day, hour, minute and second, then ".inyx". The
            // hour uses "hh", which is the 12-hour clock with no AM/PM marker.
            var fileName = Path.GetFileNameWithoutExtension(filePath) + DateTime.Now.ToString("yyyyMMddhhmmss")
                + Path.GetExtension(filePath);
            var backFile = Path.Combine(backFolder, fileName);
            IOUtils.CopyFile(filePath, backFile, true);
        }

        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static LoginUserInfo CurrentLoginUser
        {
            get { return _currentLoginUser; }
        }

        /// <summary>
        /// 用户本机数据
        /// </summary>
        public static UserDataInfo UserData
        {
            // Loads userdata.json once and keeps the result for the rest of the process. Later
            // changes made through this object reach disk only when SaveUserData runs.
            get
            {
                if (_userData == null)
                {
                    try
                    {
                        string content = null;
                        // When the file is missing, content stays null and becomes an empty string
                        // below. Json.NET returns null for empty input, which leads to the default
                        // object.
                        if (File.Exists(_userDataFilePath))
                        {
                            content = File.ReadAllText(_userDataFilePath);
                        }
                        // A malformed file throws here. The exception is caught, so the getter
                        // never fails because of the file's content.
                        _userData = JsonConvert.DeserializeObject<UserDataInfo>(content ?? string.Empty);
                    }
                    catch (Exception ex)
                    {
                        // The error is only logged. _userData stays null and the default below
                        // takes its place, so a damaged file is silently replaced on the next
                        // SaveUserData.
                        AppComponent.LogFactory.Create(typeof(AppContext)).Error(ex);
                    }
                    if (_userData == null)
                    {
                        _userData = UserDataInfo.DefaultInfo;
                    }
                    // Runs for loaded and default data alike, so callers can index both
                    // dictionaries without their own null checks.
                    if (_userData.Axises == null)
                    {
                        _userData.Axises = new Dictionary<string, string>();
                    }
                    if (_userData.Partes == null)
                    {
                        _userData.Partes = new Dictionary<string, string>();
                    }
                }
                return _userData;
            }
        }

        /// <summary>
        /// Same load-once pattern as UserData: a missing, empty or unreadable config.json yields
        /// AppSettingInfo.DefaultSettingInfo. Unlike UserData, no nested members are filled in
        /// afterwards.
        /// </summary>
        public static AppSettingInfo AppSetting
        {
            get
            {
                if (_appSetting == null)
                {
                    try
                    {
                        string content = null;
                        if (File.Exists(_appSettingFilePath))
                        {
                            content = File.ReadAllText(_appSettingFilePath);
                        }
                        _appSetting = JsonConvert.DeserializeObject<AppSettingInfo>(content ?? string.Empty);
                    }
                    catch (Exception ex)
                    {
                        AppComponent.LogFactory.Create(typeof(AppContext)).Error(ex);
                    }
                    if (_appSetting == null)
                    {
                        _appSetting = AppSettingInfo.DefaultSettingInfo;
                    }
                }
                return _appSetting;
            }
        }
        
        /// <summary>
        /// Same load-once pattern for history.json. Any failure ends in AppHistoryInfo.Default, and
        /// changes reach disk only through SaveAppHistory.
        /// </summary>
        public static AppHistoryInfo AppHistory
        {
            get
            {
                if (_appHistory == null)
                {
                    try
                    {
                        string content = null;
                        if (File.Exists(_appHistoryFilePath))
                        {
                            content = File.ReadAllText(_appHistoryFilePath);
                        }
                        _appHistory = JsonConvert.DeserializeObject<AppHistoryInfo>(content ?? string.Empty);
                    }
                    catch (Exception ex)
                    {
                        AppComponent.LogFactory.Create(typeof(AppContext)).Error(ex);
                    }
                    if (_appHistory == null)
                    {
                        _appHistory = AppHistoryInfo.Default;
                    }
                }
                return _appHistory;
            }
        }

        /// <summary>
        /// 系统库路径
        /// </summary>
        public static string SystemDbPath
        {
            // These four Data paths are fixed below the start folder and are not checked for
            // existence here.
            get { return Path.Combine(Application.StartupPath, "Data\\ProjectDB.nydb"); }
        }

        /// <summary>
        /// 系统模板库的路径
        /// </summary>
        public static string SystemTemplateDbPath
        {
            get { return Path.Combine(Application.StartupPath, "Data\\系统模板.nydb"); }
        }

        /// <summary>
        /// 新建工程文件的路径
        /// </summary>
        public static string BlankProjectFilePath
        {
            get { return Path.Combine(Application.StartupPath, "Data\\Engineer.inyx"); }
        }

        /// <summary>
        /// 新建模板文件的路径
        /// </summary>
        public static string BlankTemplateFilePath
        {
            get { return Path.Combine(Application.StartupPath, "Data\\Templet.nytm"); }
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        public static List<SystemSetting> SystemSettings
        {
            // Queries the system database on the first read only. A null result becomes an empty
            // list. The result is copied into a new List, and that same list is handed to every
            // caller, so changes a caller makes are seen by all later readers.
            get
            {
                if (_systemSettingsCache == null)
                {
                    // Nothing in this class resets _systemSettingsCache, so this query runs at
                    // most once per process.
                    var queryResult = AppComponent.SystemQueries.FindSettings();
                    if (queryResult == null)
                    {
                        _systemSettingsCache = new List<SystemSetting>();
                    }
                    else
                    {
                        _systemSettingsCache = new List<SystemSetting>(queryResult);
                    }
                }
                return _systemSettingsCache;
            }
        }

        /// <summary>
        /// Cached list of every system setting content. UpdateSystemSettingContent edits this list
        /// in place, which is how later readers see new values without querying again.
        /// </summary>
        public static List<SystemSettingContent> SystemSettingContents
        {
            get
            {
                if (_systemSettingContentsCache == null)
                {
                    // Runs only while the cache is null, and nothing in this class sets it back to
                    // null.
                    var queryResult = AppComponent.SystemQueries.FindAllSettingContents();
                    if (queryResult == null)
                    {
                        _systemSettingContentsCache = new List<SystemSettingContent>();
                    }
                    else
                    {
                        _systemSettingContentsCache = new List<SystemSettingContent>(queryResult);
                    }
                }
                return _systemSettingContentsCache;
            }
        }

        /// <summary>
        /// Declared after the properties that use them. Static field order has no effect here
        /// because each field starts as null and is filled only by its getter.
        /// </summary>
        private static List<SystemSetting> _systemSettingsCache;
        private static List<SystemSettingContent> _systemSettingContentsCache;
        private static List<Alias> _aliasesCache;

        /// <summary>
        /// Loaded once from SystemQueries.FindAllAlias. A null result becomes an empty list, and
        /// the list is never reloaded by this class.
        /// </summary>
        public static List<Alias> Aliases
        {
            get
            {
                if (_aliasesCache == null)
                {
                    var queryResult = AppComponent.SystemQueries.FindAllAlias();
                    if (queryResult == null)
                    {
                        _aliasesCache = new List<Alias>();
                    }
                    else
                    {
                        _aliasesCache = new List<Alias>(queryResult);
                    }
                }
                return _aliasesCache;
            }
        }

        /// <summary>
        /// Set by SetCurrentOpenedProjectInfo and cleared by ClearCurrentOpenedProjectInfo. Both
        /// also drop the two project caches, so the caches always belong to this path.
        /// </summary>
        private static string _currentOpendProjectPath;
        
        /// <summary>
        /// 当前打开的工程路径
        /// </summary>
        public static string CurrentOpenedProjectPath
        {
            get { return _currentOpendProjectPath; }
        }

        /// <summary>
        /// 当前打开的工程的设置
        /// </summary>
        public static List<FENSATRA.Contract.Entites.Project.ProjectSetting> CurrentProjectSettings
        {
            // Loaded on first read for the path in CurrentOpenedProjectPath. Because opening or
            // clearing a project nulls the cache, the first read after a switch queries the new
            // project.
            get
            {
                if (_currentProjectSettingsCache == null)
                {
                    // The path is passed as is, so reading this before a project is opened queries
                    // with a null path.
                    var queryResult = AppComponent.ProjectQueries.FindSettings(CurrentOpenedProjectPath);
                    if (queryResult == null)
                    {
                        _currentProjectSettingsCache = new List<FENSATRA.Contract.Entites.Project.ProjectSetting>();
                    }
                    else
                    {
                        _currentProjectSettingsCache = new List<FENSATRA.Contract.Entites.Project.ProjectSetting>(queryResult);
                    }
                }
                return _currentProjectSettingsCache;
            }
        }

        private static List<FENSATRA.Contract.Entites.Project.ProjectSetting> _currentProjectSettingsCache;

        /// <summary>
        /// 当前打开的工程的信息
        /// </summary>
        public static List<ProjectInfo> CurrentProjectInfos
        {
            // Info rows of the opened project. Every add, update and delete method below finds
            // entries in this list and keeps it in step with the commands and events it sends.
            get
            {
                if (_currentProjectInfosCache == null)
                {
                    // A null query result becomes an empty list, so the renaming step below is
                    // skipped for it.
                    var queryResult = AppComponent.ProjectQueries.FindAllInfo(CurrentOpenedProjectPath);
                    if (queryResult == null)
                    {
                        _currentProjectInfosCache = new List<ProjectInfo>();
                    }
                    else
                    {
                        _currentProjectInfosCache = new List<ProjectInfo>(queryResult);
                        // Entry 0 is treated as the root and renamed in memory only, with no event
                        // published. For a project at "D:\Work\Bridge.inyx" the root shows as
                        // "Bridge", whatever name is stored.
                        if (_currentProjectInfosCache.Count > 0)
                        {
                            //根ID的名称设置为工程名称
                            _currentProjectInfosCache[0].Name = Path.GetFileNameWithoutExtension(CurrentOpenedProjectPath);
                        }
                    }
                }
                return _currentProjectInfosCache;
            }
        }

        private static List<ProjectInfo> _currentProjectInfosCache;

        /// <summary>
        /// Set only by SetCurrentOpenedTemplateInfo and cleared only by
        /// ClearCurrentOpenedTemplateInfo. No cache depends on it.
        /// </summary>
        private static string _currentOpenedTemplatePath;

        /// <summary>
        /// 当前打开的模板的路径
        /// </summary>
        public static string CurrentOpenedTemplatePath
        {
            get { return _currentOpenedTemplatePath; }
        }

        /// <summary>
        /// 默认的文件夹
        /// </summary>
        public static string DefaultWorkFolder
        {
            // The folder used as WorkFolder when the settings name no root folder. It is not
            // created here.
            get { return Path.Combine(Application.StartupPath, "用户"); }
        }

        /// <summary>
        /// 临时文件夹
        /// </summary>
        public static string FolderOfTempFile
        {
            get { return Path.Combine(Application.StartupPath, "temp"); }
        }

        /// <summary>
        /// 模板文件所在的文件夹
        /// </summary>
        public static string FolderOfTemplates
        {
            // Searched by GetTemplateFileInfos. The template backup folder is nested inside it.
            get { return Path.Combine(Application.StartupPath, "模板文件"); }
        }
        /// <summary>
        /// 模板备份文件所在的文件夹
        /// </summary>
        public static string FolderOfTemplateBack
        {
            get { return Path.Combine(FolderOfTemplates, "模板备份"); }
        }

        /// <summary>
        /// 工作文件夹，“用户”，程序启动的bin目录下的用户文件夹
        /// </summary>
        public static string WorkFolder
        {
            // Reading this loads AppSetting if it has not been loaded yet. A null or empty
            // RootFolderOfAllUser both fall back to DefaultWorkFolder.
            get
            {
                if (string.IsNullOrEmpty(AppSetting.RootFolderOfAllUser))
                {
                    return DefaultWorkFolder;
                }
                else
                {
                    return AppSetting.RootFolderOfAllUser;
                }
            }
        }

        /// <summary>
        /// 当前用户的文件夹
        /// </summary>
        public static string FolderOfCurrentUser
        {
            get { return Path.Combine(AppContext.WorkFolder, AppContext.CurrentLoginUser.GetUserName()); }
        }

        /// <summary>
        /// 当前用户的工程文件夹
        /// </summary>
        public static string FolderOfCurrentUserProjects
        {
            get { return Path.Combine(FolderOfCurrentUser, "工程文件"); }
        }

        /// <summary>
        /// 当前用户工程备份文件夹
        /// </summary>
        public static string FolderOfCurrentUserProjectBack
        {
            get { return Path.Combine(FolderOfCurrentUserProjects, "工程备份"); }
        }

        /// <summary>
        /// 当前用户的本机文件夹
        /// </summary>
        public static string FolderOfCurrentUserLocalFile
        {
            get { return Path.Combine(FolderOfCurrentUser, "用户文件"); }
        }

        /// <summary>
        /// 更新文件的文件名
        /// </summary>
        public static string UpdaterFileName
        {
            // Built from the start folder like the other fixed paths, despite the property name,
            // so it holds a full path to Update.exe.
            get { return Path.Combine(Application.StartupPath, "Update.exe"); }
        }

        /// <summary>
        /// 云你网络api对象
        /// </summary>
        public static DrateBexApi DrateBexApi
        {
            get
            {
                // With no user logged in, a new client carrying only machine identity and null
                // user fields is built on every read and not cached.
                if (CurrentLoginUser == null)
                {
                    return new DrateBexApi(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber,
                            CommonUtils.DiskVolumeSerialNumber, null, null, null, null);
                }
                else
                {
                    // The cached client is built once, from the user who is logged in at that
                    // first read.
                    if (_dratebexApi == null)
                    {
                        var name = CurrentLoginUser.GetUserName();
                        var signKey = CurrentLoginUser.GetApiSignKey();
                        LoginType loginType;
                        // Maps the login user's mode onto the API's LoginType one to one. Any
                        // other value throws before _dratebexApi is assigned, so the next read
                        // tries again.
                        switch (CurrentLoginUser.LoginMode)
                        {
                            case LoginUserInfo.LoginModeType.Dog1:
                                loginType = LoginType.Dog1;
                                break;
                            case LoginUserInfo.LoginModeType.Dog2:
                                loginType = LoginType.Dog2;
                                break;
                            case LoginUserInfo.LoginModeType.Network:
                                loginType = LoginType.Network;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("LoginMode");
                        }
                        // The machine identity values come first, the same as for the anonymous
                        // client, followed by the user's name, API sign key, login type and dog
                        // hardware id.
                        _dratebexApi = new DrateBexApi(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber, CommonUtils.DiskVolumeSerialNumber,
                            name, signKey, loginType, CurrentLoginUser.DogHardwareId);
                    }
                    return _dratebexApi;
                }
            }
        }
        
        /// <summary>
        /// 云你网络门户接口
        /// </summary>
        public static DrateBexPortal DrateBexPortal
        {
            get
            {
                // This follows the same pattern as DrateBexApi, but it uses the portal sign key.
                // The cached portal is likewise never cleared when the user changes.
                if (CurrentLoginUser == null)
                {
                    return new DrateBexPortal(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber,
                            CommonUtils.DiskVolumeSerialNumber, null, null, null, null);
                }
                else
                {
                    if (_dratebexPortal == null)
                    {
                        var name = CurrentLoginUser.GetUserName();
                        // Uses the portal sign key here. The API client above is built with
                        // GetApiSignKey instead.
                        var signKey = CurrentLoginUser.GetPortalSignKey();
                        LoginType loginType;
                        switch (CurrentLoginUser.LoginMode)
                        {
                            case LoginUserInfo.LoginModeType.Dog1:
                                loginType = LoginType.Dog1;
                                break;
                            case LoginUserInfo.LoginModeType.Dog2:
                                loginType = LoginType.Dog2;
                                break;
                            case LoginUserInfo.LoginModeType.Network:
                                loginType = LoginType.Network;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("LoginMode");
                        }
                        _dratebexPortal = new DrateBexPortal(CommonUtils.OsCode, CommonUtils.SoftwareVersion, CommonUtils.CpuNumber, CommonUtils.DiskVolumeSerialNumber,
                            name, signKey, loginType, CurrentLoginUser.DogHardwareId);
                    }
                    return _dratebexPortal;
                }
            }
        }

        /// <summary>
        /// Created on the first ManagerForm read, on whichever thread makes that read, and then
        /// shared. OpenHelpChm and CreateHideCellInMainThread both go through it.
        /// </summary>
        private static ManagerForm _managerForm;
        /// <summary>
        /// 主窗体
        /// </summary>
        public static ManagerForm ManagerForm
        {
            get
            {
                if(_managerForm == null)
                {
                    _managerForm = new ManagerForm();
                }
                return _managerForm;
            }
        }

        /// <summary>
        /// 设置softkey登录时的当前登录用户
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="hardwareId"></param>
        public static void SetDog1LoginUser(string loginName, string hardwareId)
        {
            // These setters only replace the user. The cached DrateBexApi and DrateBexPortal
            // instances, and paths derived from the user, are not reset here.
            _currentLoginUser = LoginUserInfo.Dog1Info(loginName, hardwareId);
        }

        /// <summary>
        /// 设置hardkey登录时的当前登陆用户
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="hardwareId"></param>
        /// <param name="apiSignKey"></param>
        public static void SetDog2LoginUser(string loginName, string hardwareId, string apiSignKey)
        {
            // Only the Dog2 login carries an API sign key supplied by the caller. The arguments
            // are passed on without validation.
            _currentLoginUser = LoginUserInfo.Dog2Info(loginName, hardwareId, apiSignKey);
        }

        /// <summary>
        /// 设置网络登录时的当前登录用户
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="userInfo"></param>
        public static void SetNetLoginUser(string loginName, LoginUserInfo.UserNetInfo userInfo)
        {
            // Replaces any earlier user. The network details object is handed to
            // LoginUserInfo.NetworkInfo as given.
            _currentLoginUser = LoginUserInfo.NetworkInfo(loginName, userInfo);
        }

        /// <summary>
        /// 保存用户数据
        /// </summary>
        public static void SaveUserData()
        {
            // Going through the UserData property means that if the data was never read, it is
            // loaded or defaulted first and then written back. A save before any read can
            // therefore write the defaults.
            string content = JsonConvert.SerializeObject(UserData);
            // The folder check runs only when the file is missing. An existing file implies its
            // folder exists.
            if (File.Exists(_userDataFilePath) == false)
            {
                string folderPath = Path.GetDirectoryName(_userDataFilePath);
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            // Overwrites the whole file. Encoding.UTF8 writes a byte order mark, which
            // File.ReadAllText in the getter recognises and strips.
            File.WriteAllText(_userDataFilePath, content, Encoding.UTF8);
        }

        /// <summary>
        /// 保存应用程序设置
        /// </summary>
        public static void SaveAppSetting()
        {
            // Same save pattern as SaveUserData, applied to config.json. A save before any read
            // writes whatever the getter loads or defaults.
            string content = JsonConvert.SerializeObject(AppSetting);
            if (File.Exists(_appSettingFilePath) == false)
            {
                string folderPath = Path.GetDirectoryName(_appSettingFilePath);
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            File.WriteAllText(_appSettingFilePath, content, Encoding.UTF8);
        }
        
        /// <summary>
        /// 保存历史记录
        /// </summary>
        public static void SaveAppHistory()
        {
            // Same save pattern for history.json. In-memory history changes are lost unless this
            // runs.
            string content = JsonConvert.SerializeObject(AppHistory);
            if (File.Exists(_appHistoryFilePath) == false)
            {
                string folderPath = Path.GetDirectoryName(_appHistoryFilePath);
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            File.WriteAllText(_appHistoryFilePath, content, Encoding.UTF8);
        }

        /// <summary>
        /// 修改系统设置的内容
        /// </summary>
        /// <param name="note"></param>
        /// <param name="newContents"></param>
        public static void UpdateSystemSettingContent(string note, string[] newContents)
        {
            // Replaces all cached contents for one note, matching the note without regard to case.
            // FindAll returns a separate list, so removing from the cache inside the loop does not
            // disturb the enumeration. Example: cache ("A","x"), ("a","y"), ("B","z") with note
            // "A" and new ["p"] becomes ("B","z"), ("A","p"). New rows take the caller's spelling
            // of the note.
            var currentSettings = SystemSettingContents.FindAll(m => m.PNote.Equals(note, StringComparison.OrdinalIgnoreCase));
            if(CollectionUtils.HasLength(currentSettings))
            {
                foreach (var cs in currentSettings)
                {
                    SystemSettingContents.Remove(cs);
                }
            }
            // A null newContents only removes the old rows. The command below still receives the
            // null.
            if(newContents != null)
            {
                foreach (var newConent in newContents)
                {
                    SystemSettingContents.Add(new SystemSettingContent {PNote = note, PContent = newConent});
                }
            }
            // The cache is changed before the command is sent, so an exception from Send leaves
            // the cache already updated.
            AppComponent.CommandSender.Send(new SetSettingContentCommand(note, newContents));
        }

        /// <summary>
        /// 获取模板文件夹下的所有模板文件
        /// </summary>
        /// <returns></returns>
        public static List<FileInfo> GetTemplateFileInfos()
        {
            // Lists only files directly inside the template folder, without subfolders, so the
            // backup folder inside it is skipped. A missing template folder gives an empty list
            // rather than an exception.
            var fileInfos = new List<FileInfo>();
            if (Directory.Exists(FolderOfTemplates))
            {
                var folder = new DirectoryInfo(FolderOfTemplates);
                var fileSysInfos = folder.GetFileSystemInfos();
                foreach (var fsi in fileSysInfos)
                {
                    if (fsi is FileInfo)
                    {
                        var fileInfo = (FileInfo)fsi;
                        // Path.GetExtension includes the leading dot, for example ".nytm". The
                        // match ignores case, so "A.NYTM" and "a.nytm" count the same.
                        if (Path.GetExtension(fileInfo.FullName).Equals(Configs.TemplateFileExtensions, StringComparison.OrdinalIgnoreCase))
                        {
                            fileInfos.Add(fileInfo);
                        }
                    }
                }
            }
            return fileInfos;
        }

        /// <summary>
        /// 备份当前打开的模板
        /// </summary>
        public static void BackCurrentOpendTemplate()
        {
            // An empty path counts as nothing open. BackFile then throws if the file itself has
            // disappeared.
            if (string.IsNullOrEmpty(CurrentOpenedTemplatePath))
            {
                throw new BizException("当前未打开模板");
            }
            BackFile(CurrentOpenedTemplatePath, FolderOfTemplateBack);
        }

        /// <summary>
        /// 设置当前打开的模板信息
        /// </summary>
        /// <param name="templatePath"></param>
        public static void SetCurrentOpenedTemplateInfo(string templatePath)
        {
            // An empty string is rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(templatePath))
            {
                throw new ArgumentNullException("templatePath");
            }
            _currentOpenedTemplatePath = templatePath;
        }

        /// <summary>
        /// 清空当前打开的模板的信息
        /// </summary>
        public static void ClearCurrentOpenedTemplateInfo()
        {
            _currentOpenedTemplatePath = null;
        }

        /// <summary>
        /// 获取当前登录用户文件夹下面的所有工程文件
        /// </summary>
        /// <returns></returns>
        public static List<FileInfo> GetCurrentUserProjectFileInfos()
        {
            // Needs a logged-in user, because FolderOfCurrentUserProjects is built from the user
            // name. A missing folder yields an empty list.
            var fileInfos = new List<FileInfo>();
            if (Directory.Exists(FolderOfCurrentUserProjects))
            {
                var folder = new DirectoryInfo(FolderOfCurrentUserProjects);
                var fileSysInfos = folder.GetFileSystemInfos();
                foreach (var fsi in fileSysInfos)
                {
                    if (fsi is FileInfo)
                    {
                        var fileInfo = (FileInfo)fsi;
                        // Same top-level, case-insensitive extension filter as
                        // GetTemplateFileInfos, but using the project extension from Configs.
                        if (Path.GetExtension(fileInfo.FullName).Equals(Configs.ProjectFileExtensions, StringComparison.OrdinalIgnoreCase))
                        {
                            fileInfos.Add(fileInfo);
                        }
                    }
                }
            }
            return fileInfos;
        }

        /// <summary>
        /// 备份当前打开的工程
        /// </summary>
        public static void BackCurrentOpendProject()
        {
            // The backup goes into the per-user backup folder, so a logged-in user is also
            // required here.
            if (string.IsNullOrEmpty(CurrentOpenedProjectPath))
            {
                throw new BizException("当前未打开工程");
            }
            BackFile(CurrentOpenedProjectPath, FolderOfCurrentUserProjectBack);
        }

        /// <summary>
        /// 设置当前打开的工程的信息
        /// </summary>
        /// <param name="projectPath"></param>
        public static void SetCurrentOpenedProjectInfo(string projectPath)
        {
            if(string.IsNullOrEmpty(projectPath))
            {
                throw new ArgumentNullException("projectPath");
            }
            // Both caches are dropped even when the same path is opened again, so a reopen always
            // queries fresh data.
            _currentProjectSettingsCache = null;
            _currentProjectInfosCache = null;
            _currentOpendProjectPath = projectPath;
        }

        /// <summary>
        /// 清空当前打开的工程的信息
        /// </summary>
        public static void ClearCurrentOpenedProjectInfo()
        {
            // After this, reading either project cache queries again with a null path.
            _currentOpendProjectPath = null;
            _currentProjectSettingsCache = null;
            _currentProjectInfosCache = null;
        }

        /// <summary>
        /// 更新当前工程的设置信息
        /// </summary>
        /// <param name="note"></param>
        /// <param name="newContents"></param>
        public static void UpdateCurrentProjectSetting(string note, string[] newContents)
        {
            // Same replace-by-note steps as UpdateSystemSettingContent, matching through
            // StringUtils.CommonCompare. newContents must not be null, because the loop below
            // enumerates it directly after the old rows are already removed.
            var currentContents =
                CurrentProjectSettings.FindAll(m => StringUtils.CommonCompare(m.PNote, note, StringComparison.OrdinalIgnoreCase));
            if(CollectionUtils.HasLength(currentContents))
            {
                foreach (var cv in currentContents)
                {
                    CurrentProjectSettings.Remove(cv);
                }
            }
            foreach (var newCon in newContents)
            {
                // Every new row is marked ProjectSettingType.Common, whatever type the removed
                // rows had.
                CurrentProjectSettings.Add(new FENSATRA.Contract.Entites.Project.ProjectSetting
                                               {
                                                   PNote = note, PContent = newCon,
                                                   PType = ProjectSettingType.Common
                                               });
            }
            // The command is addressed by project path, so it targets the project file that was
            // open when this ran.
            AppComponent.CommandSender.Send(new SetSettingCommand(CurrentOpenedProjectPath,
                                                                      note, newContents));
        }

        /// <summary>
        /// 获取当前工程的信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static ProjectInfo GetCurrentProjectInfo(string id)
        {
            // List.Find returns null when no entry matches, so callers must handle a missing id.
            return CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 添加当前工程的文件夹子项
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="name"></param>
        /// <param name="sortNo"></param>
        /// <returns></returns>
        public static ProjectInfo AppendFolderCurrentProjectInfo(string parentId, string name, int sortNo)
        {
            // The command is sent first, and the info it carries afterwards is what gets cached
            // and returned. The tree therefore gains the entry without a reload.
            var command = AddInfoCommand.AddFolder(CurrentOpenedProjectPath, parentId, name, sortNo);
            AppComponent.CommandSender.Send(command);
            
            var result = command.ReturnInfo;
            CurrentProjectInfos.Add(result);
            
            return result;
        }

        /// <summary>
        /// 添加当前工程的下级表的信息
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="name"></param>
        /// <param name="content"></param>
        /// <param name="jianNo"></param>
        /// <param name="sortNo"></param>
        /// <param name="infoId"></param>
        /// <returns></returns>
        public static ProjectInfo AppendTableCurrentProjectInfo(InfoType infoType, string parentId, string name, byte[] content, string jianNo, int sortNo,
                                                                    string infoId = null)
        {
            // infoId is optional and passed through as given, including null. The add-then-cache
            // order matches AppendFolderCurrentProjectInfo.
            var command = AddInfoCommand.AppendTable(CurrentOpenedProjectPath, infoType, parentId, name, content, jianNo, sortNo, infoId);
            AppComponent.CommandSender.Send(command);

            var result = command.ReturnInfo;
            CurrentProjectInfos.Add(result);
            return result;
        }

        /// <summary>
        /// 添加当前工程的文件子项（非报表系统文件）
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="name"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static ProjectInfo AppendOtherFileCurrentProjectInfo(string parentId, string name, string filePath, int sortNo)
        {
            // filePath goes into the command unchanged. Attachment paths are later resolved
            // against the user folder by GetProjectAttachmentFileRealPath.
            var command = AddInfoCommand.AddOtherFile(CurrentOpenedProjectPath, parentId, name, filePath, sortNo);
            AppComponent.CommandSender.Send(command);

            var result = command.ReturnInfo;
            CurrentProjectInfos.Add(result);

            return result;
        }

        /// <summary>
        /// 更新当前工程的信息的内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="content"></param>
        public static void UpdateCurrentProjectInfo(string id, byte[] content)
        {
            // An id missing from the cache is ignored, with no event published. Otherwise the
            // event goes out first and the cached entry's Content is replaced afterwards.
            var cv = CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
            if (cv == null)
            {
                return;
            }
            AppComponent.EventPublisher.Publish(new UpdateInfoContentEvent
                                                {
                                                    ProjectDBPath = CurrentOpenedProjectPath,
                                                    InfoId = id,
                                                    Content = content,
                                                    DateTime = DateTime.Now
                                                });
            cv.Content = content;
        }

        /// <summary>
        /// 更新当前工程的信息的名称
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public static void UpdateCurrentProjectInfo(string id, string name)
        {
            // Same lookup-publish-update order as the content overload, for the name only.
            var cv = CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
            if (cv == null)
            {
                return;
            }
            AppComponent.EventPublisher.Publish(new UpdateInfoNameEvent
                                                {
                                                    ProjectDBPath = CurrentOpenedProjectPath,
                                                    InfoId = id,
                                                    Name = name,
                                                    DateTime = DateTime.Now
                                                });
            cv.Name = name;
        }

        /// <summary>
        /// 更新当前工程的信息的停靠节点和排序值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newParentId"></param>
        /// <param name="sortNo"></param>
        public static void UpdateCurrentProjectInfo(string id, string newParentId, int sortNo)
        {
            // Moves an entry under a new parent with a new sort number. Both fields change in the
            // cache only after the event is published.
            var cv = CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
            if (cv == null)
            {
                return;
            }
            AppComponent.EventPublisher.Publish(new UpdateInfoParentEvent
            {
                ProjectDBPath = CurrentOpenedProjectPath,
                InfoId = id,
                ParentId = newParentId,
                SortNo = sortNo,
                DateTime = DateTime.Now
            });

            cv.ParentId = newParentId;
            cv.SortNo = sortNo;
        }

        /// <summary>
        /// 更新当前工程的信息的排序值（上移，下移，移动）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sortNo"></param>
        public static void UpdateCurrentProjectInfo(string id, int sortNo)
        {
            // Changes only the sort number. The parent stays as it is, unlike the three-argument
            // overload.
            var cv = CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
            if (cv == null)
            {
                return;
            }
            AppComponent.EventPublisher.Publish(new UpdateInfoSortEvent
                                               {
                                                   ProjectDBPath = CurrentOpenedProjectPath,
                                                   InfoId = id,
                                                   SortNo = sortNo,
                                                   DateTime = DateTime.Now
                                               });
            cv.SortNo = sortNo;
        }

        /// <summary>
        /// 更新当前工程的信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="jianBu"></param>
        /// <param name="jianNo"></param>
        public static void UpdateCurrentProjectInfo(string id, string name, InfoType type, string jianBu, string jianNo)
        {
            // Publishes one event carrying all four fields and then overwrites them together in
            // the cache. Content, parent and sort number stay unchanged.
            var cv = CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
            if (cv == null)
            {
                return;
            }
            AppComponent.EventPublisher.Publish(new UpdateInfoEvent
                                                {
                                                    ProjectDBPath = CurrentOpenedProjectPath,
                                                    InfoId = id,
                                                    Name = name,
                                                    Type = type,
                                                    JianBu = jianBu,
                                                    JianNo = jianNo,
                                                    DateTime = DateTime.Now
                                                });
            cv.Name = name;
            cv.Type = type;
            cv.JianBu = jianBu;
            cv.JianNo = jianNo;
        }

        /// <summary>
        /// 删除当前工程的信息
        /// </summary>
        /// <param name="id"></param>
        public static void DeleteCurrentProjectInfo(string id)
        {
            // Deletion uses a command, whereas the update overloads publish events. Only the
            // matching entry leaves the cache; entries whose ParentId names it are not touched
            // here.
            var cv = CurrentProjectInfos.Find(m => StringUtils.CommonCompare(m.Id, id, StringComparison.OrdinalIgnoreCase));
            if (cv == null)
            {
                return;
            }
            AppComponent.CommandSender.Send(new DeleteInfoCommand(CurrentOpenedProjectPath, id));
            CurrentProjectInfos.Remove(cv);
        }

        /// <summary>
        /// 获取当前工程的附件文件的真实路径
        /// </summary>
        /// <param name="projectAttachmentFilePath"></param>
        /// <returns></returns>
        public static string GetProjectAttachmentFileRealPath(string projectAttachmentFilePath)
        {
            // Resolves a stored relative path against the user folder. For example "files\a.pdf"
            // becomes FolderOfCurrentUser\files\a.pdf. Path.Combine returns the second argument
            // unchanged if it is already rooted.
            return Path.Combine(FolderOfCurrentUser, projectAttachmentFilePath);
        }

        /// <summary>
        /// Does nothing when the help file is absent. Otherwise it shows the file with ManagerForm
        /// as parent, which creates that form if it does not exist yet.
        /// </summary>
        public static void OpenHelpChm()
        {
            string chmFile = Application.StartupPath + "\\那云内业资料管理系统操作手册.chm";
            if (File.Exists(chmFile))
            {
                SystemHelper.ShowHelp(ManagerForm, chmFile);
            }
        }

        /// <summary>
        /// Delegates to the shared ManagerForm. The optional content bytes, null by default, are
        /// passed on unchanged, and the method returns whatever control the form builds.
        /// </summary>
        public static AxCELL50Lib.AxCell CreateHideCellInMainThread(byte[] cellContent = null)
        {
            return ManagerForm.CreateHideCell(cellContent);
        }
    }
}
