using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Settings
{
    /// <summary>保存一个系统变量</summary>
    public class SaveSettingCommand : Command
    {
        /// <summary>Key值</summary>
        public string Key { get; set; }
        /// <summary>Value值</summary>
        public string Value { get; set; }
    }

    /// <summary>保存一个组系统变量</summary>
    public class SaveSettingsCommand : Command
    {
        /// <summary>系统变量</summary>
        public Dictionary<string, string> Settings { get; set; } 
    }
}
