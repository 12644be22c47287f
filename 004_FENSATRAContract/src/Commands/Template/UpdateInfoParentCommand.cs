/*
 * Moves the template info row InfoId under ParentId and sets its SortNo in one command, mirroring
 * the project version but keyed by DbFilePath.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Template
{
    public class UpdateInfoParentCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string ParentId { get; set; }

        public string InfoId { get; set; }

        public int SortNo { get; set; }

        public UpdateInfoParentCommand(string dbFilePath, string parentId, string infoId, int sortNo)
        {
            this.DbFilePath = dbFilePath;
            this.ParentId = parentId;
            this.InfoId = infoId;
            this.SortNo = sortNo;
        }
    }
}
