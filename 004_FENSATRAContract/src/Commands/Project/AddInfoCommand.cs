/*
 * Describes a request to add one node under ParentId in the project file at ProjectFilePath. The
 * constructor is private, so instances come only from the three static factories, and each factory
 * fills a different subset of properties: AppendTable builds content rows, AddFolder builds
 * folders, and AddOtherFile builds file-path entries. Properties that a factory leaves unset keep
 * their defaults, which is null, or 0 for SortNo.
 */
using NY.Common.Bus;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;

namespace FENSATRA.Contract.Commands.Project
{
    public class AddInfoCommand : Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 该行数据的ID，为空的时候，会新生成一个ID
        /// </summary>
        public string InfoId { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Set only by AppendTable; folders and other-file entries leave it null.
        /// </summary>
        public string JianNo { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public InfoType InfoType { get; set; }

        /// <summary>
        /// 检验批或其他内容
        /// </summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// 无内容时存文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 排序号，相同排序号按照名称排
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// No factory assigns this, so it is null on a newly built command.
        /// </summary>
        public ProjectInfo ReturnInfo { get; set; }

        /// <summary>
        /// Private so that callers must go through a factory and get a matching InfoType and field
        /// set.
        /// </summary>
        private AddInfoCommand()
        {
        }

        /// <summary>
        ///     批量插入检验批中使用
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <param name="infoType"></param>
        /// <param name="parentId"></param>
        /// <param name="name"></param>
        /// <param name="content"></param>
        /// <param name="jianNo"></param>
        /// <param name="sortNo"></param>
        /// <returns></returns>
        public static AddInfoCommand AppendTable(
            string projectFilePath,
            InfoType infoType,
            string parentId,
            string name,
            byte[] content,
            string jianNo,
            int sortNo,
            string infoId = null)
        {
            // Here InfoType comes from the caller, unlike the other factories. infoId defaults to
            // null, and FilePath is never set.
            var command = new AddInfoCommand
            {
                ProjectFilePath = projectFilePath,
                ParentId = parentId,
                Name = name,
                JianNo = jianNo,
                InfoType = infoType,
                Content = content,
                SortNo = sortNo,
                InfoId = infoId
            };
            return command;
        }

        /// <summary>
        /// Fixes InfoType to folder and leaves Content, FilePath, JianNo and InfoId null.
        /// </summary>
        public static AddInfoCommand AddFolder(string projectFilePath, string parentId, string name, int sortNo)
        {
            var command = new AddInfoCommand
            {
                ProjectFilePath = projectFilePath,
                ParentId = parentId,
                Name = name,
                InfoType = InfoType.folder,
                SortNo = sortNo
            };
            return command;
        }

        /// <summary>
        /// Fixes InfoType to otherFile and stores filePath instead of Content, which stays null, as
        /// do JianNo and InfoId.
        /// </summary>
        public static AddInfoCommand AddOtherFile(string projectFilePath, string parentId, string name,
            string filePath, int sortNo)
        {
            var command = new AddInfoCommand
            {
                ProjectFilePath = projectFilePath,
                ParentId = parentId,
                Name = name,
                FilePath = filePath,
                InfoType = InfoType.otherFile,
                SortNo = sortNo
            };
            return command;
        }
    }
}
