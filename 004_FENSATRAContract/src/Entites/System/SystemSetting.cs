/*
 * Holds one system setting row and derives its category from SNote. The Type getter lowercases the
 * first character of SNote, matches it against the SettingTypes letters and caches the result in
 * _type. Setting SNote clears that cache, so the next read recomputes it.
 */
using System.ComponentModel;

namespace FENSATRA.Contract.Entites.System
{
    public class SystemSetting
    {
        private string _snote;

        /// <summary>
        /// Null means not yet computed; it is filled on the first read of Type.
        /// </summary>
        private Types? _type;

        public long Id { get; set; }

        public long S_Id { get; set; }

        public long P_Id { get; set; }

        public long SortId { get; set; }

        public long ProvinceId { get; set; }

        public string SNote
        {
            get => _snote;
            set
            {
                _snote = value;
                // Clearing the cache keeps Type in step with the new note; without it, Type would
                // keep reporting the old category.
                _type = null;
            }
        }

        public Types Type
        {
            get
            {
                if (!_type.HasValue)
                {
                    // A null or empty note maps to None, so SNote[0] is never read on an empty
                    // string.
                    if (string.IsNullOrEmpty(SNote)) _type = Types.None;
                    else
                        switch (SNote[0].ToString().ToLower())
                        {
                            case SettingTypes.A:
                                _type = Types.a;
                                break;
                            case SettingTypes.B:
                                _type = Types.b;
                                break;
                            case SettingTypes.D:
                                _type = Types.d;
                                break;
                            case SettingTypes.E:
                                _type = Types.e;
                                break;
                            // Letters with no case here, including c and f from SettingTypes, map
                            // to None. For example, "Dxx" gives d and "Cxx" gives None.
                            default:
                                _type = Types.None;
                                break;
                        }
                }

                return _type.Value;
            }
        }

        public string SItem { get; set; }

        public string SContent { get; set; }

        public string LinkType { get; set; }

        public enum Types
        {
            [Description("")]
            None,

            [Description("工程概况")]
            a,

            [Description("验收结论")]
            b,

            [Description("分部信息")]
            d,

            [Description("其他设置")]
            e
        }
    }

    public class SystemSettingContent
    {
        public string PNote { get; set; }

        public string PContent { get; set; }
    }
}
