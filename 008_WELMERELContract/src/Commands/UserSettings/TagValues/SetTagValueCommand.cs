/*
 * Sets one tag's Content by its TagId, the same pair the TagValue entities hold.
 */
using NY.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.TagValues
{
    /// <summary>设置一个系统变量的值</summary>
    public class SetTagValueCommand : Command
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
