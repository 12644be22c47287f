/*
 * Names one info row to delete by its id within the project file at ProjectFilePath; both values
 * are set through the constructor.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class DeleteInfoCommand : Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        /// <summary>
        /// id
        /// </summary>
        public string InfoId { get; set; }

        public DeleteInfoCommand(string projectFilePath, string infoId)
        {
            this.ProjectFilePath = projectFilePath;
            this.InfoId = infoId;
        }
    }
}
