/*
 * Declares the create, delete and update messages for Parts entries, each a Name with a Content
 * string; CreateCommand returns the string Id that the other two take.
 */
using NY.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Parts
{
    #region 添加相关
    /// <summary>添加一个分部缩写</summary>
    public class CreateCommand : Command
    {
        /// <summary>
        /// These class names repeat those in UserSettings.Axises, so code importing both namespaces
        /// has to qualify them.
        /// </summary>
        public string Name { get; set; }
        public string Content { get; set; }

        /// <summary>添加结果Id</summary>
        public string ReturnId { get; set; }
    }
    #endregion

    #region 删除相关
    /// <summary>删除一个分部缩写</summary>
    public class DeleteCommand : Command
    {
        public string Id { get; set; }
    }
    #endregion

    #region 更新相关
    /// <summary>更新一个分部缩写</summary>
    public class UpdateCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
    }
    #endregion
}
