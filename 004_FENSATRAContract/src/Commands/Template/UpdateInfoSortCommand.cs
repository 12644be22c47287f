/*
 * Sets a new SortNo for the template info row InfoId in the database at DbFilePath; unlike
 * UpdateInfoParentCommand, it carries no ParentId.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Template
{
    public class UpdateInfoSortCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string InfoId { get; set; }

        /// <summary>
        /// 排序号，相同排序号按照名称排
        /// </summary>
        public int SortNo { get; set; }

        public UpdateInfoSortCommand(string dbFilePath, string infoId, int sortNo)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
            this.SortNo = sortNo;
        }
    }
}
