using System.Collections.Generic;
using FENSATRA.Contract.Entites.Project;

namespace FENSATRA.Contract.Query
{
    /// <summary>
    /// Read-only access to a project file's nodes and settings.
    /// </summary>
    public interface IProjectQueries
    {
        /// <summary>
        /// 根据项目文件路径获取
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <returns></returns>
        IEnumerable<ProjectInfo> FindAllInfo(string projectFilePath);

        /// <summary>
        /// 根据Id获取Info
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <param name="infoId"></param>
        /// <returns></returns>
        ProjectInfo GetInfo(string projectFilePath, string infoId);

        /// <summary>
        /// A null type is passed through to the implementation, which decides how to filter.
        /// </summary>
        IEnumerable<ProjectSetting> FindSettings(string projectFilePath, ProjectSettingType? type, string note);
    }
}
