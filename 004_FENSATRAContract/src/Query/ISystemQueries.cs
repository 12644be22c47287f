using System.Collections.Generic;
using FENSATRA.Contract.Entites.System;

namespace FENSATRA.Contract.Query
{
    /// <summary>
    /// Read-only access to system data: sub-project lists, templates, settings and aliases.
    /// </summary>
    public interface ISystemQueries
    {
        /// <summary>
        ///     返回省份分部列表
        /// </summary>
        /// <param name="provinceId">如果为空，则返回全部，包括子节点</param>
        /// <returns></returns>
        IList<Fbfx> FindProvinceFbfx(int? provinceId);

        /// <summary>
        ///     根据Id返回分部
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Fbfx GetFbfx(int id);

        /// <summary>
        /// 获取模板内容
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        byte[] GetTemplateContent(string id);

        /// <summary>
        /// Returns the direct children of the given parent node.
        /// </summary>
        IEnumerable<SystemTemplateInfo> FindSystemTemplateInfos(string parentId);

        SystemTemplateInfo GetSystemTemplateInfo(string id);

        /// <summary>
        /// 返回系统设置
        /// </summary>
        /// <returns></returns>
        IEnumerable<SystemSetting> FindSettings();

        /// <summary>
        ///     返回系统设置内容
        /// </summary>
        /// <returns></returns>
        IEnumerable<SystemSettingContent> FindAllSettingContents();

        IEnumerable<Alias> FindAllAlias();
    }
}
