/*
 * Replaces the byte content of the info row InfoId in the project at ProjectFilePath; the
 * constructor stores the array reference as given, without copying.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class UpdateInfoContentCommand : Command
    {
        ///<summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        public string InfoId { get; set; }

        public byte[] Content { get; set; }

        public UpdateInfoContentCommand( string projectFilePath, string infoId, byte[] content)
        {
            this.ProjectFilePath = projectFilePath;
            this.InfoId = infoId;
            this.Content = content;
        }
    }
}
