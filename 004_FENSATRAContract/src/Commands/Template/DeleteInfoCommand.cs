/*
 * Names one template info row to delete by InfoId within the database at DbFilePath.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Template
{
    public class DeleteInfoCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string InfoId { get; set; }

        public DeleteInfoCommand(string dbFilePath, string infoId)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
        }
    }
}
