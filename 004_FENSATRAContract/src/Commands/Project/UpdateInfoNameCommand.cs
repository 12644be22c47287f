/*
 * Renames the project info row InfoId to NewName in the file at ProjectFilePath; all three values
 * come through the constructor.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class UpdateInfoNameCommand : Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        public string InfoId { get; set; }

        public string NewName { get; set; }

        public UpdateInfoNameCommand(string projectFilePath, string infoId, string newName)
        {
            this.ProjectFilePath = projectFilePath;
            this.InfoId = infoId;
            this.NewName = newName;
        }
    }
}
