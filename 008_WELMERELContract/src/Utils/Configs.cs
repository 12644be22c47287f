/*
 * Holds fixed codes and Uris for the system template set and for the user template slots.
 */
namespace WELMEREL.Contract.Utils
{
    /// <summary>
    /// The three Uri constants begin with SYSTEM_TEMPLATE_SET_CODE followed by a colon. Being
    /// const, they are copied into calling assemblies, which must be rebuilt after a change.
    /// </summary>
    public class Configs
    {
        /// <summary>模板库模板集编码</summary>
        public const string SYSTEM_TEMPLATE_SET_CODE = "SYSTEM_TEMPLATE";

		/// <summary>模板库模板集国标表格3的Uri</summary>
		public const string SYSTEM_TEMPLATE_SET_GCGK_URI = "SYSTEM_TEMPLATE:全国系统模板/国标表格/工程概况3";

		/// <summary>模板库模板集报验单的Uri</summary>
		public const string SYSTEM_TEMPLATE_SET_BYD_URI = "SYSTEM_TEMPLATE:全国系统模板/报验单";

		/// <summary>模板库原始记录根的Uri</summary>
		public const string SYSTEM_ORIGINAL_RECORD_URI = "SYSTEM_TEMPLATE:全国系统模板/原始记录";

        /// <summary>用户使用的表格模板的栏目ID</summary>
        public const string USER_TEMPLATE_TABLE_ID = "1";

        /// <summary>用户使用的报验单模板的栏目ID</summary>
        public const string USER_TEMPALTE_BYD_ID = "2";
    }
}
