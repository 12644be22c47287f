using Microsoft.Win32;
using NY.Common.Utils;
using FENSATRA.Api.Model;
using FENSATRA.Api.Model.Common;
using FENSATRA.Api.Model.Template;
using FENSATRA.Api.Utils;
using System;

namespace FENSATRA.Api
{
    /// <summary>
    /// Api客户端
    /// </summary>
    public partial class DrateBexApi
    {
        /// <summary>
        /// Static and shared by every instance, so it must be set before the first request. Paths
        /// such as "zl/v1/login" are appended with no separator, so the prefix has to end with '/'.
        /// </summary>
        private static string _apiPrefix;

        /// <summary>
        /// Read only in the constructor, so changing it later does not affect instances already
        /// built.
        /// </summary>
        private static string _defaultSignKey;

        /// <summary>
        /// 设置Api的前缀
        /// </summary>
        public static void SetApiPrefix(string value)
        {
            _apiPrefix = value;
        }

        /// <summary>
        /// 设置默认的签名Key，使用NaYunApi(os, softVersion, cpuNumber, diskNumber, loginedUserName, signKey, dogHardwareNumber)构造函数设置的签名Key将会覆盖默认的
        /// </summary>
        public static void SetDefaultSignKey(string value)
        {
            _defaultSignKey = value;
        }

        /// <summary>
        /// 设置请求超时（毫秒）
        /// </summary>
        public static void SetApiTimeout(int value)
        {
            // Static and process-wide. The value, in milliseconds, applies to every later request
            // from any instance.
            HttpRequestUtils.Timeout = value;
        }

        /// <summary>
        /// Paths relative to the API prefix. The full URL, query included, is signed, so changing a
        /// path also changes the signed text.
        /// </summary>
        private class ApiPath
        {
            public static readonly string Login = "zl/v1/login";

            public class Action
            {
                public static readonly string AskService = "zl/v1/action/AskService";
                public static readonly string Buy = "zl/v1/action/Buy";
                public static readonly string Feedback = "zl/v1/action/Feedback";
                public static readonly string OpenCourse = "zl/v1/action/OpenCourse";
                public static readonly string OpenGcYun = "zl/v1/action/OpenGcYun";
                public static readonly string UserHomePageUrl = "zl/v1/action/UserHomePageUrl";
                public static readonly string CanNotViewMbTipsUrl = "zl/v1/action/CanNotViewMbTipsUrl";
                public static readonly string ShowTableInfo = "zl/v1/action/ShowTableInfo";
                public static readonly string BrowseOnlieTables = "zl/v1/action/BrowseOnlieTables";
            }

            public class Common
            {
                public static readonly string ExceptionInfo = "zl/v1/common/ExceptionInfo";
                public static readonly string FeedbackInfo = "zl/v1/common/FeedbackInfo";              
                public static readonly string Bulletin = "zl/v1/common/Bulletin";
                public static readonly string RealTimeInfo = "zl/v1/common/RealTimeInfo";
                public static readonly string CheckUpdater = "zl/v1/common/CheckUpdater";
                public static readonly string CheckUpgrade = "zl/v1/common/CheckUpgrade";
                public static readonly string GetSettings = "zl/v1/common/Settings";
                public static readonly string DogLoginReport = "zl/v1/common/DogLoginReport";
                public static readonly string UserStates = "zl/v1/common/UserStates";
                public static readonly string Report = "zl/v1/common/Report";
            }

            public class Data
            {
                public static readonly string CheckTag = "zl/v1/data/Tag/Check";
                public static readonly string Tag = "zl/v1/data/Tag";
                public static readonly string CheckFbfx = "zl/v1/data/Fbfx/Check";
                public static readonly string Fbfx = "zl/v1/data/Fbfx";
            }

            public class Template
            {
                public static readonly string Categories = "zl/v1/template/categories";
                public static readonly string Templates = "zl/v1/template/templates";
                public static readonly string DownloadInfo = "zl/v1/template/downloadInfo";
                public static readonly string GetTemplate = "zl/v1/template/template";
                public static readonly string Infos = "zl/v1/template/Infos";
                public static readonly string UpdateInfo = "zl/v1/template/UpdateInfo";
            }

            public class GcYun
            {
                public static readonly string ApplyUpload = "zl/v1/gcyun/ApplyUpload";
                public static readonly string SaveUpload = "zl/v1/gcyun/SaveUpload";
                public static readonly string DownloadInfo = "zl/v1/gcyun/DownloadInfo";
            }

            public class Table
            {
                public static readonly string ApplyShare = "zl/v1/table/ApplyShare";
                public static readonly string Share = "zl/v1/table/Share";
            }

            public class Port
            {
                public static readonly string Login = "zl/v1/port/Login";
                public static readonly string Report2 = "zl/v1/port/Report2";
            }
        }

        private ApiRequest _apiRequest;

        public DrateBexApi(string os, string softVersion, string cpuNumber, string diskNumber, string loginedUserName, string signKey, LoginType? loginType, string dogHardwareNumber)
        {
            // A null or empty signKey falls back to the default key as it stands at this moment.
            if (string.IsNullOrEmpty(signKey))
            {
                signKey = _defaultSignKey;
            }
            // The login type is sent as its lowercased name, so Dog1 becomes "dog1". With no value
            // it is sent as an empty loginType parameter.
            _apiRequest = new ApiRequest(os, softVersion, cpuNumber, diskNumber, loginedUserName, signKey, loginType.HasValue ? loginType.ToString().ToLower() : null, dogHardwareNumber);
        }
    }
}
