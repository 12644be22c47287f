/*
 * Describes a request to add a child node under ParentId in the template database at DbFilePath.
 * The private constructor leaves the two static factories as the only way to build it. AddFolder
 * fixes InfoType to folder, while AddWithContent takes the type, the content and JianNo from the
 * caller.
 */
using NY.Common.Bus;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Template;

namespace FENSATRA.Contract.Commands.Template
{
    public class AddChildInfoCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string Name { get; set; }

        public string JianNo { get; set; }

        /// <summary>
        /// 类型Folder,jian,shi,li
        /// </summary>
        public InfoType InfoType { get; set; }

        /// <summary>
        /// 检验批内部内容
        /// </summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// Neither factory sets this, so it stays null unless assigned afterwards.
        /// </summary>
        public string FenXiangId { get; set; }

        /// <summary>
        /// 排序号，相同排序号按照名称排
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// Not set by either factory, so it is null on a new command.
        /// </summary>
        public TemplateInfo ReturnInfo { get; set; }

        private AddChildInfoCommand()
        {

        }

        /// <summary>
        /// Content and JianNo stay null for folders.
        /// </summary>
        public static AddChildInfoCommand AddFolder(string dbFilePath, string parentId, string name, int sortNo)
        {
            AddChildInfoCommand command = new AddChildInfoCommand
            {
                DbFilePath = dbFilePath,
                ParentId = parentId,
                Name = name,
                InfoType = InfoType.folder,
                SortNo = sortNo,
            };
            return command;
        }

        /// <summary>
        /// Unlike the project AppendTable, this takes no id parameter, and the type has no InfoId
        /// property at all.
        /// </summary>
        public static AddChildInfoCommand AddWithContent(string dbFilePath, InfoType infoType, string parentId, string name, byte[] content, string jianNo, int sortNo)
        {
            AddChildInfoCommand command = new AddChildInfoCommand
            {
                DbFilePath = dbFilePath,
                ParentId = parentId,
                Name = name,
                JianNo = jianNo,
                InfoType = infoType,
                Content = content,
                SortNo = sortNo,
            };
            return command;
        }
    }
}
