using System.Collections.Generic;
using FENSATRA.Contract.Entites.Template;

namespace FENSATRA.Contract.Query
{
    /// <summary>
    /// Read-only access to a template database given its file path.
    /// </summary>
    public interface ITemplateQueries
    {
        /// <summary>
        /// 查找模板中的Template, Standard
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        IEnumerable<TemplateInfo> FindAllTemplateInfo(string dbPath);

        /// <summary>
        /// 获取模版的版本信息
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        TemplateVersionInfo GetTemplateVersionInfo(string dbPath);

        /// <summary>
        /// 获取线性表
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="id"></param>
        /// <param name="varName"></param>
        /// <returns></returns>
        Standard GetStandard(string dbPath, string id, string varName);
    }
}
