/*
 * Holds the lowercase letters a to f; SystemSetting.Type compares the first character of SNote
 * against some of them.
 */
namespace FENSATRA.Contract.Entites
{
    public class SettingTypes
    {
        public const string A = "a";
        public const string B = "b";
        public const string C = "c";
        public const string D = "d";
        public const string E = "e";
        public const string F = "f";
    }
}
