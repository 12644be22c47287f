/*
 * Sets a new SortNo for the project info row InfoId in the file at ProjectFilePath; unlike
 * UpdateInfoParentCommand, it carries no ParentId.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class UpdateInfoSortCommand : Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        public string InfoId { get; set; }

        /// <summary>
        /// 排序号，相同排序号按照名称排
        /// </summary>
        public int SortNo { get; set; }

        public UpdateInfoSortCommand(string projectFilePath, string infoId, int sortNo)
        {
            this.ProjectFilePath = projectFilePath;
            this.InfoId = infoId;
            this.SortNo = sortNo;
        }
    }
}
