/*
 * Moves the project info row InfoId under ParentId and gives it SortNo in the same command, so the
 * new parent and the new position travel together.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class UpdateInfoParentCommand : Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        public string ParentId { get; set; }

        public string InfoId { get; set; }

        public int SortNo { get; set; }

        public UpdateInfoParentCommand(string projectFilePath, string parentId, string infoId, int sortNo)
        {
            this.ProjectFilePath = projectFilePath;
            this.ParentId = parentId;
            this.InfoId = infoId;
            this.SortNo = sortNo;
        }
    }
}
