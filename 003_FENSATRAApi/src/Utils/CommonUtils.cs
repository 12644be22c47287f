using System;
using System.Web.Security;

namespace FENSATRA.Api.Utils
{
    class CommonUtils
    {
        /// <summary>
        /// The epoch converted to local time, so subtracting it from a local time gives the elapsed
        /// seconds.
        /// </summary>
        private readonly static DateTime START_UT_DT = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
        public static double ToUnixTime(System.DateTime dt)
        {
            // Fractions are dropped, so 12.9 seconds counts as 12.
            return Math.Floor((dt - START_UT_DT).TotalSeconds);
        }

        /// <summary>
        /// 生成MD5
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string MD5(string text)
        {
            if (text == null) throw new ArgumentException("text");
            return FormsAuthentication.HashPasswordForStoringInConfigFile(text, "MD5");
        }

        public static string SHA1(string text)
        {
            // Returns the hash as 40 uppercase hex characters.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(text, "SHA1");
        }
    }
}
