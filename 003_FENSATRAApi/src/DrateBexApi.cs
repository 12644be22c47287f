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
        private static string _apiPrefix;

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

        private class ApiPath
        {
            public static readonly string Login = "zl/v1/login";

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
            }

            public class Template
            {
                public static readonly string Categories = "zl/v1/template/categories";
                public static readonly string Templates = "zl/v1/template/templates";
                public static readonly string DownloadInfo = "zl/v1/template/downloadInfo";
                public static readonly string GetTemplate = "zl/v1/template/template";
            }
        }

        private ApiRequest _apiRequest;

        public DrateBexApi(string os, string softVersion, string cpuNumber, string diskNumber, string loginedUserName, string signKey, LoginType? loginType, string dogHardwareNumber)
        {
            if (string.IsNullOrEmpty(signKey))
            {
                signKey = _defaultSignKey;
            }
            _apiRequest = new ApiRequest(os, softVersion, cpuNumber, diskNumber, loginedUserName, signKey, loginType.HasValue ? loginType.ToString().ToLower() : null, dogHardwareNumber);
        }
    }
}
