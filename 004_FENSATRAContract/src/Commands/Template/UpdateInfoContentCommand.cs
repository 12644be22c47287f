/*
 * Replaces the byte content of the template info row InfoId in the database at DbFilePath; the
 * constructor keeps the array reference it is given.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Template
{
    public class UpdateInfoContentCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string InfoId { get; set; }

        public byte[] Content { get; set; }

        public UpdateInfoContentCommand(string dbFilePath, string infoId, byte[] content)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
            this.Content = content;
        }
    }
}
