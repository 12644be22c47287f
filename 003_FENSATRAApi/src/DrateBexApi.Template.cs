using NY.Common.Utils;
using FENSATRA.Api.Model.Template;
using System.Collections.Generic;

namespace FENSATRA.Api
{
    public partial class DrateBexApi
    {
        /// <summary>
        /// 条件查询分页
        /// </summary>
        /// <param name="keywords">查询关键词</param>
        /// <param name="province">省份</param>
        /// <param name="categoryId">类别Id</param>
        /// <param name="page">页码</param>
        public TemplateResult QueryTemplates(string keywords, string province, int? categoryId, int page)
        {
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("keywords", keywords);
            uriParameters.Add("province", province);
            // A null category is sent as an empty value, so the key is always present.
            uriParameters.Add("categoryId", categoryId.HasValue ? categoryId.ToString() : string.Empty);
            // page is sent as decimal text, so 3 becomes page=3.
            uriParameters.Add("page", page.ToString());

            var api = _apiPrefix + ApiPath.Template.Templates;
            return _apiRequest.Get<TemplateResult>(api, uriParameters);
        }

        public TemplateDownloadInfo GetDownloadInfo(string code)
        {
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("code", code);

            var api = _apiPrefix + ApiPath.Template.DownloadInfo;
            return _apiRequest.Get<TemplateDownloadInfo>(api, uriParameters);
        }

        /// <summary>
        /// 获取试卷分类信息
        /// </summary>
        private IList<TemplateCategory> GetTemplateCategory()
        {
            var api = _apiPrefix + ApiPath.Template.Categories;
            return _apiRequest.Get<IList<TemplateCategory>>(api, null);
        }

        public TemplateItem GetTemplate(string code)
        {
            var uriParameters = new Dictionary<string, string>();
            // code.ToString() throws NullReferenceException when code is null. GetDownloadInfo
            // instead passes a null code through as an empty value.
            uriParameters.Add("code", code.ToString());
            var api = _apiPrefix + ApiPath.Template.GetTemplate;
            return _apiRequest.Get<TemplateItem>(api, uriParameters);
        }

        /// <typeparam name="T">模板信息的类型</typeparam>
        public List<T> GetTemplateInfos<T>()
        {
            // This call has no query of its own. The caller picks the element type, and it must
            // match the JSON the server returns.
            var api = _apiPrefix + ApiPath.Template.Infos;
            return _apiRequest.Get<List<T>>(api, null);
        }

        /// <summary>
        /// 模板的版本和下载地址，服务器没有该模板时为 null
        /// </summary>
        /// <typeparam name="T">更新信息的类型</typeparam>
        public T GetTemplateUpdateInfo<T>(string code)
        {
            var uriParameters = new Dictionary<string, string>();
            uriParameters.Add("code", code);

            var api = _apiPrefix + ApiPath.Template.UpdateInfo;
            return _apiRequest.Get<T>(api, uriParameters);
        }
    }
}
