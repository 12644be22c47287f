/*
 * Declares the read messages for the user settings store. They cover the lists of axis formats and
 * parts, the settings as a key/value dictionary, and tag values, optionally read from a given
 * database path. They also cover one relation by Id, the relations for a province and profession
 * pair, the target items of a relation, and the ordered targets for a template Uri. Each message
 * carries its filter inputs and a Return property for the result. TagValue here binds, through the
 * using directive, to the Entities.UserSettings type, not to the like-named classes in Projects or
 * Tags.
 */
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.UserSettings;

namespace WELMEREL.Contract.Commands.UserSettings.Queries
{
    #region 轴线格式
    /// <summary>读取轴线格式</summary>
    public class QueryAxisesCommand : Command
    {
        /// <summary>返回的数据</summary>
        public List<Axis> ReturnData { get; set; }
    }
    #endregion

    #region 分部/专业缩写
    /// <summary>读取分部/专业缩写</summary>
    public class QueryPartsCommand : Command
    {
        /// <summary>返回的数据</summary>
        public List<Part> ReturnData { get; set; }
    }
    #endregion

    #region 系统变量
    /// <summary>读取系统变量</summary>
    public class QuerySettingsCommand : Command
    {
        /// <summary>返回的数据</summary>
        public Dictionary<string, string> ReturnDate { get; set; }
    }

    /// <summary>查询Tag值</summary>
    public class QueryTagValuesCommand : Command
    {
        /// <summary>指定系统变量的数据库路径，如不指定则使用默认的数据和配置的路径</summary>
        public string DbPath { get; set; }

        /// <summary>返回的结果对象</summary>
        public List<TagValue> ReturnList { get; set; }
    }
    #endregion

    #region 资料关联
    /// <summary>读取资料关联项</summary>
    public class GetRelationCommand : Command
    {
        /// <summary>被读取的ID</summary>
        public string Id { get; set; }

        /// <summary>返回的关联项</summary>
        public Relation ReturnInfo { get; set; }
    }

    /// <summary>读取项目资料关联配置列表</summary>
    public class QueryRelationsByProvinceProfessionCommand : Command
    {
        /// <summary>目标省份的Id</summary>
        public int ProvinceId { get; set; }
        /// <summary>目标专业的Id</summary>
        public int ProfessionId { get; set; }


        /// <summary>返回的记录</summary>
        public List<Relation> ReturnList { get; set; }
    }

    /// <summary>读取项目资料关联配置的目标项列表</summary>
    public class QueryRelationSubInfoByRelationIdCommand : Command
    {
        /// <summary>指定资料关联的ID</summary>
        public string RelationId { get; set; }

        /// <summary>返回的目标项</summary>
        public List<RelationSubInfo> ReturnList { get; set; }
    }

    /// <summary>根据模板Uri读取资料关联的目标项列表</summary>
    public class QueryRelationInfosByUriCommand : Command
    {
        /// <summary>主表的模板Uri</summary>
        public string InfoUri { get; set; }

        /// <summary>
        /// 返回的目标项，按排序号排列；没有资料关联时不赋值
        /// </summary>
        public List<RelationItemModel> ReturnList { get; set; }

        /// <summary>目标项</summary>
        public class RelationItemModel
        {
            /// <summary>
            /// This nested RelationItemModel is a separate type from the one nested in
            /// AddOrSaveRelationCommand, though both hold InfoUri, FolderName and DateDiffer;
            /// moving data between them needs a field-by-field copy.
            /// </summary>
            public string InfoUri { get; set; }
            public string FolderName { get; set; }
            /// <summary>
            /// DateDiffer is a nullable int, so null is a distinct value from 0.
            /// </summary>
            public int? DateDiffer { get; set; }
        }
    }
    #endregion
}
