namespace WELMEREL.AppContract.Configs
{
    /// <summary>
    /// 用户状态的键：编辑者、可上传理由，以及按省份的 VIP 到期时间和模板查看到期时间（键后缀为省份ID）
    /// </summary>
    public static class UserStateKeys
    {
        public const string IsEditor = "IsEditor";

        public const string CanUploadLi = "CanUploadLi";

        private const string VipProvinceExpireDateTimePrefix = "VipProvinceExpireDateTime_";

        private const string MbViewProvinceExpireDateTimePrefix = "MbViewProvinceExpireDateTime_";

        /// <summary>
        /// For provinceId 12 this returns "VipProvinceExpireDateTime_12", and the Try methods parse
        /// that suffix back.
        /// </summary>
        public static string GetVipProvinceExpireDateTimeKey(int provinceId)
        {
            return VipProvinceExpireDateTimePrefix + provinceId;
        }

        public static bool CheckIsVipProvinceExpireDateTimeKey(string key)
        {
            return key != null && key.StartsWith(VipProvinceExpireDateTimePrefix);
        }

        public static bool TryGetProvinceIdFromVipProvinceExpireDateTimeKey(string key, out int provinceId)
        {
            provinceId = 0;
            // The && short-circuits, so null or unrelated keys never reach Substring; whenever
            // false is returned, provinceId is 0.
            return CheckIsVipProvinceExpireDateTimeKey(key) && int.TryParse(key.Substring(VipProvinceExpireDateTimePrefix.Length), out provinceId);
        }

        public static bool CheckIsMbViewProvinceExpireDateTimeKey(string key)
        {
            return key != null && key.StartsWith(MbViewProvinceExpireDateTimePrefix);
        }

        public static bool TryGetProvinceIdFromMbViewProvinceExpireDateTimeKey(string key, out int provinceId)
        {
            provinceId = 0;
            // Follows the same rules as the VIP key: "MbViewProvinceExpireDateTime_7" returns true
            // with provinceId 7.
            return CheckIsMbViewProvinceExpireDateTimeKey(key) && int.TryParse(key.Substring(MbViewProvinceExpireDateTimePrefix.Length), out provinceId);
        }
    }
}
