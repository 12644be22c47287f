/*
 * Identifies a Standard row by both Id and VarName in the database at DbFilePath, which is
 * narrower than DeleteStandardByIdCommand, where Id is the only key.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Template
{
    public class DeleteStandardByIdAndVarNameCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string Id { get; set; }

        public string VarName { get; set; }

        public DeleteStandardByIdAndVarNameCommand(string dbFilePath, string id, string varName)
        {
            this.DbFilePath = dbFilePath;
            this.Id = id;
            this.VarName = varName;
        }
    }
}
