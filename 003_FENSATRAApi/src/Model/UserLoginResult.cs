using System;

namespace FENSATRA.Api.Model
{
    public class UserLoginResult
    {
        public string UserName { get; set; }
        public DateTime? VipEndDateTime { get; set; }
        public DateTime? PreviousLoginDateTime { get; set; }
        public string PasswordSign { get; set; }
        public string SessionSignKey { get; set; }

        public bool CanPrint { get; set; }
        public bool CanTotal { get; set; }
        public bool CanDownload { get; set; }
        public bool CanUpload { get; set; }
        public bool CanBack { get; set; }
        public bool CanImportPDF { get; set; }

        public bool NeedTipOpenVip { get; set; }

        /// <summary>
        /// NyUserInfo Id
        /// </summary>
        public int NyUserInfoId { get; set; }

        public bool? IsAdmin { get; set; }

        /// <summary>
        /// Returns null when there is no previous login. A null or empty format falls back to the
        /// default ToString, which follows the current culture; pass a format such as "yyyy-MM-dd"
        /// for fixed output.
        /// </summary>
        public string GetPreviousLoginDateTimeString(string format = null)
        {
            if (this.PreviousLoginDateTime.HasValue)
            {
                if (!string.IsNullOrEmpty(format))
                {
                    return PreviousLoginDateTime.Value.ToString(format);
                }
                else
                {
                    return PreviousLoginDateTime.Value.ToString();
                }
            }
            else
            {
                return null;
            }
        }
    }
}
