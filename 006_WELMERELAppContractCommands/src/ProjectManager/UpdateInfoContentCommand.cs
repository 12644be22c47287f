using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    /// <summary>
    /// 写入表格内容；UnSaveInfoIds 中的表格若正打开着，要按新内容重新打开
    /// </summary>
    public class UpdateInfoContentCommand : NY.Common.Bus.Command
    {
        public string InfoId { get; set; }

        /// <summary>
        /// The full new content of InfoId, as bytes.
        /// </summary>
        public byte[] Cell { get; set; }

        public List<string> UnSaveInfoIds { get; set; }
    }
}
