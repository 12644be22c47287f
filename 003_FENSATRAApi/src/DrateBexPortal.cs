using FENSATRA.Api.Utils;
using System;
using System.Text;
using System.Web;

namespace FENSATRA.Api
{
    public class DrateBexPortal
    {
        public enum PageType
        {
            Index = 0,
            /// <summary>
            /// 欢迎界面
            /// </summary>
            WelcomePage = 1,
            /// <summary>
            /// 用户中心
            /// </summary>
            UserCenterPage = 2,
            /// <summary>
            /// 工作台
            /// </summary>
            WorkTable = 3,
            /// <summary>
            /// 购买
            /// </summary>
            BuySoftware = 4,
            /// <summary>
            /// 课程
            /// </summary>
            Courses = 5,
            /// <summary>
            /// 忘记密码
            /// </summary>
            ForgetPassword = 6,
            /// <summary>
            /// 注册
            /// </summary>
            Register = 7,
            /// <summary>
            /// 服务
            /// </summary>
            Servicies = 8,
        }

        
        /// <summary>
        /// Static base address. The query is appended directly after it, so it must not already
        /// contain a query string.
        /// </summary>
        private static string _portalUrl;

        /// <summary>
        /// Separate from the default key of DrateBexApi, so each one must be set on its own.
        /// </summary>
        private static string _defaultSignKey;

        public DrateBexPortal(string os, string softVersion, string cpuNumber, string diskNumber, string userName, string signKey, LoginType? loginType, string dogHardwareNumber)
        {
            // An empty signKey falls back to the default key current at construction time.
            if (string.IsNullOrEmpty(signKey))
            {
                signKey = _defaultSignKey;
            }
            _os = os;
            _softVersion = softVersion;
            _cpuNumber = cpuNumber;
            _diskNumber = diskNumber;
            _userName = userName;
            _signKey = signKey;
            _loginType = loginType;
            _dogHardwareNumber = dogHardwareNumber;
        }

        private string _os;
        private string _softVersion;
        private string _cpuNumber;
        private string _diskNumber;
        private string _userName;
        private string _signKey;
        private LoginType? _loginType;
        private string _dogHardwareNumber;

        /// <summary>
        /// 设置Portal的根地址
        /// </summary>
        public static void SetPortalUrl(string value)
        {
            _portalUrl = value;
        }

        /// <summary>
        /// 设置默认的签名key，在使用new DrateBexPortal(os, softVersion, cpuNumber, diskNumber, userName, signKey, dogHardwareNumber) 时，若signKey为空时，将会使用默认的signKey
        /// </summary>
        public static void SetDefaultSignKey(string value)
        {
            _defaultSignKey = value;
        }

        public string GetPortalUrl(PageType type)
        {
            // The page type is signed and sent as its number, so Courses becomes "5".
            string pageType = ((int)type).ToString();
            string loginType = _loginType.HasValue ? _loginType.ToString().ToLower() : null;
            // Seconds since the epoch, with both sides of the subtraction taken in local time.
            string time = CommonUtils.ToUnixTime(DateTime.Now).ToString();
            // The server must rebuild this text in the same field order. The sign key is hashed
            // but never placed in the URL.
            string signText = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", _os, _cpuNumber, _diskNumber, _softVersion, _userName, pageType, time, _signKey);
            if(!string.IsNullOrEmpty(loginType))
            {
                // loginType is joined with a leading '|', while the hardware number below is
                // appended with no separator.
                signText += string.Format("|{0}", loginType);
            }
            if(!string.IsNullOrEmpty(_dogHardwareNumber))
            {
                signText += string.Format("{0}", _dogHardwareNumber);
            }
            string sign = CommonUtils.SHA1(signText);

            // loginType and dogHardwareNumber always appear in the query, as empty values when
            // absent.
            var url = _portalUrl + string.Format("?os={0}&cpuNumber={1}&diskNumber={2}&softVersion={3}&userName={4}&pageType={5}&time={6}&sign={7}&loginType={8}&dogHardwareNumber={9}",
                                                        HttpUtility.UrlEncode(_os, Encoding.UTF8), HttpUtility.UrlEncode(_cpuNumber, Encoding.UTF8), HttpUtility.UrlEncode(_diskNumber, Encoding.UTF8), HttpUtility.UrlEncode(_softVersion, Encoding.UTF8), HttpUtility.UrlEncode(_userName, Encoding.UTF8), HttpUtility.UrlEncode(pageType, Encoding.UTF8), HttpUtility.UrlEncode(time, Encoding.UTF8), HttpUtility.UrlEncode(sign, Encoding.UTF8), HttpUtility.UrlEncode(loginType ?? string.Empty, Encoding.UTF8), HttpUtility.UrlEncode(_dogHardwareNumber ?? string.Empty, Encoding.UTF8));
            return url;
        }
    }

}
