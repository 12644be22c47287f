using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using NY.Common.Utils;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 程序配置：文件路径、扩展名和开关；可调的项读程序配置文件（.exe.config）的 appSettings
    /// </summary>
    public static class Configs
    {
        /// <summary>
        /// 进程名称（用于查找已运行的实例）
        /// </summary>
        public static string AppName
        {
            // The name has no ".exe", which is the form Process.ProcessName uses, so it can be
            // compared with running processes.
            get { return Path.GetFileNameWithoutExtension(Application.ExecutablePath); }
        }

        /// <summary>
        /// 程序文件（重新启动时运行）
        /// </summary>
        public static string SoftFileName
        {
            get { return Application.ExecutablePath; }
        }

        /// <summary>
        /// 升级程序
        /// </summary>
        public static string UpdaterFileName
        {
            // Paths are built from the startup folder, not the current directory, so they still
            // hold when the program is launched from another folder.
            get { return IOUtils.PathCombine(Application.StartupPath, "Update.exe"); }
        }

        /// <summary>
        /// 帮助文档
        /// </summary>
        public static string HelpFileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "操作手册.chm"); }
        }

        /// <summary>
        /// 服务器地址；appSettings 的 ApiBaseUrl，未配置时为默认地址
        /// </summary>
        public static string ApiBaseUrl
        {
            // Only a missing key falls back to the default. An empty value in the config is
            // returned as it is.
            get { return ConfigurationManager.AppSettings["ApiBaseUrl"] ?? "https://www.records-service.example/"; }
        }

        /// <summary>
        /// 上传地址（表单上传到 OSS）；appSettings 的 UploadBaseUrl，{0} 为 Bucket、{1} 为 Region，未配置时为 OSS 的地址
        /// </summary>
        public static string UploadBaseUrl
        {
            // Only a missing key falls back. A configured value is expected to use the same {0}
            // and {1} placeholders as the default.
            get { return ConfigurationManager.AppSettings["UploadBaseUrl"] ?? "https://{0}.{1}.aliyuncs.com"; }
        }

        /// <summary>
        /// 接口请求超时（毫秒）；未配置为 null
        /// </summary>
        public static int? ApiTimeout
        {
            get { return GetInt("ApiTimeout"); }
        }

        /// <summary>
        /// 上传超时（毫秒）；未配置为 null
        /// </summary>
        public static int? UploadTimeout
        {
            get { return GetInt("UploadTimeout"); }
        }

        /// <summary>
        /// 接口请求是否不走代理；未配置为 null（由程序检测网络决定）
        /// </summary>
        public static bool? ApiRequestCloseProxy
        {
            // bool.TryParse accepts only "true" or "false" in any case, with surrounding spaces
            // allowed. Other text such as "1" gives null, the same as a missing key.
            get { return bool.TryParse(ConfigurationManager.AppSettings["ApiRequestCloseProxy"], out var value) ? value : (bool?)null; }
        }

        /// <summary>
        /// 用户数据目录（所有用户共用：工程文件、用户文件、用户库）
        /// </summary>
        public static string UserUnityDataFolder
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "用户"); }
        }

        /// <summary>
        /// 分部分项库
        /// </summary>
        public static string FbfxDBFileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "Data", "Fbfx.nydb"); }
        }

        /// <summary>
        /// 标记库
        /// </summary>
        public static string TagDBFileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "Data", "Tag.nydb"); }
        }

        /// <summary>
        /// 模板库目录
        /// </summary>
        public static string MbFolder
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "MbData"); }
        }

        /// <summary>
        /// 已下载模板记录
        /// </summary>
        public static string MbRecordsJsonFileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "Data", "mbRecords.json"); }
        }

        /// <summary>
        /// 离线模板信息
        /// </summary>
        public static string OfflineMbInfoFileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "Data", "offlineMbInfo.json"); }
        }

        /// <summary>
        /// 临时文件（夹）记录
        /// </summary>
        public static string TempFileListFileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "Data", "tempFiles.json"); }
        }

        /// <summary>
        /// 登录记录
        /// </summary>
        public static string HistoryDataFileName
        {
            // This file sits under the shared user folder's Data, not the program's Data folder
            // like the files above.
            get { return IOUtils.PathCombine(UserUnityDataFolder, "Data", "appHistory.json"); }
        }

        /// <summary>
        /// 特殊字符安装程序及其两个附带文件
        /// </summary>
        public static string CharInstallPackage2FileName
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "ZuJian", "Char", "CharInstall.exe"); }
        }

        public static string CharInstallPackage2File1Name
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "ZuJian", "Char", "CharInstall1.dat"); }
        }

        public static string CharInstallPackage2File2Name
        {
            get { return IOUtils.PathCombine(Application.StartupPath, "ZuJian", "Char", "CharInstall2.dat"); }
        }

        /// <summary>
        /// 工程文件扩展名
        /// </summary>
        public const string ProjectFileExtensions = ".inyx";

        /// <summary>
        /// 数据包扩展名
        /// </summary>
        public const string PackageFileExtensions = ".inyb";

        /// <summary>
        /// The file dialog filter is "description|pattern", and the pattern must match
        /// PackageFileExtensions.
        /// </summary>
        public const string PackageFileFilter = "数据包(*.inyb)|*.inyb";

        /// <summary>
        /// 允许作为附件的文件扩展名（小写）
        /// </summary>
        public static readonly List<string> AllowAttachmentFileExts = new List<string>
        {
            ".doc", ".docx", ".xls", ".xlsx", ".pdf", ".txt", ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".dwg"
        };

        /// <summary>
        /// Keep this in step with AllowAttachmentFileExts. The part after '|' decides which files
        /// the dialog shows.
        /// </summary>
        public const string AllowAttachmentFileFilter = "附件(*.doc;*.docx;*.xls;*.xlsx;*.pdf;*.txt;*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.dwg)|*.doc;*.docx;*.xls;*.xlsx;*.pdf;*.txt;*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.dwg";

        /// <summary>
        /// 非VIP每个工程可新建的表格数
        /// </summary>
        public const int NotVipCreateTableAmount = 20;

        /// <summary>
        /// 支持的项表最大层级
        /// </summary>
        public const int SupportXiangCelLevel = 3;

        /// <summary>
        /// 表格按钮功能号：跳转关联文档
        /// </summary>
        public const int HandlerTypeJumpToRelateDoc = 1;

        /// <summary>
        /// 表格按钮功能号：检验批组复制
        /// </summary>
        public const int HandlerTypeJianZuCopy = 2;

        /// <summary>
        /// 表格按钮功能号：检验批添加动用组复制
        /// </summary>
        public const int HandlerTypeJianJianTianJiaDongYongZuCopy = 3;

        /// <summary>
        /// 帮助页名称；appSettings 的 HelpPage.页名，未配置返回 null（该页帮助尚未完善）
        /// </summary>
        public static string GetHelpPageName(string page)
        {
            // The key is "HelpPage." plus the page name, e.g. page "Print" reads HelpPage.Print.
            return ConfigurationManager.AppSettings["HelpPage." + page];
        }

        private static int? GetInt(string key)
        {
            // Empty, non-numeric or out-of-range text gives null rather than an exception. Zero
            // and negative values pass through.
            return int.TryParse(ConfigurationManager.AppSettings[key], out var value) ? value : (int?)null;
        }
    }
}
