/*
 * Declares the write messages for relations. They add one relation with its sub items, rebuild a
 * template's relations from a list of target items, delete one, save the name, folder and sub
 * items of an existing one, and set sort numbers singly or in batch. RelationSubInfoModel is the
 * command-side form of a sub item: it drops the Id and RelationId that
 * Entities.UserSettings.RelationSubInfo carries. The add and save messages carry lists of it.
 */
using System.Collections.Generic;
using NY.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Relations
{
    /// <summary>添加资料关联</summary>
    public class AddRelationCommand : Command
    {
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public string Name { get; set; }
        public string MbUri { get; set; }
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        public string FolderName { get; set; }
        public int SortNo { get; set; }
        /// <summary>
        /// Each item in SubInfos carries its own SortNo besides the relation's SortNo.
        /// </summary>
        public List<RelationSubInfoModel> SubInfos { get; set; }

        /// <summary>返回添加的资料关联的Id</summary>
        public string ReturnId { get; set; }
    }

    /// <summary>添加或替换模板的资料关联</summary>
    public class AddOrSaveRelationCommand : Command
    {
        /// <summary>
        /// Every relation of MainInfoUri is replaced by one new relation; an empty or null
        /// RelationItems only removes them.
        /// </summary>
        public string MainInfoUri { get; set; }
        public string MainInfoName { get; set; }
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        /// <summary>
        /// RelationItems uses this command's nested RelationItemModel, which is distinct from the
        /// like-named type in Queries.QueryRelationInfosByUriCommand.
        /// </summary>
        public List<RelationItemModel> RelationItems { get; set; }

        /// <summary>目标项</summary>
        public class RelationItemModel
        {
            public string InfoUri { get; set; }
            public string FolderName { get; set; }
            public int? DateDiffer { get; set; }
        }
    }

    /// <summary>删除资料关联</summary>
    public class DeleteRelationCommand : Command
    {
        public string Id { get; set; }
    }

    /// <summary>子项的实体</summary>
    public class RelationSubInfoModel
    {
        public string MbUri { get; set; }
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        public string FolderName { get; set; }
        public int? DateDiffer { get; set; }
        public int SortNo { get; set; }
    }

    /// <summary>保存资料关联</summary>
    public class SaveRelationCommand : Command
    {
        /// <summary>
        /// SaveRelationCommand does not carry ProvinceId, ProfessionId or MbUri, so this message
        /// holds no new values for them.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string FolderName { get; set; }
        public List<RelationSubInfoModel> SubInfos { get; set; }
    }

    /// <summary>更新资料关联多个和关系的排序号</summary>
    public class UpdateRelationsSortNoCommand : Command
    {
        /// <summary>Id和排序号</summary>
        public Dictionary<string, int> IdAndSortNos { get; set; }
    }

    /// <summary>更新资料关联和关系的排序号</summary>
    public class UpdateRelationSortNoCommand : Command
    {
        /// <summary>
        /// Single-relation form of UpdateRelationsSortNoCommand, whose dictionary allows each Id
        /// only once per batch.
        /// </summary>
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
