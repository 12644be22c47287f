/*
 * Carries only the database path and a Standard Id; unlike DeleteStandardByIdAndVarNameCommand, it
 * has no VarName to narrow the match.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Template
{
    /// <summary>
    /// 根据线性表的Id删除
    /// </summary>
    public class DeleteStandardByIdCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string Id { get; set; }

        public DeleteStandardByIdCommand(string dbFilePath, string id)
        {
            this.DbFilePath = dbFilePath;
            this.Id = id;
        }
    }
}
