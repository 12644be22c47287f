/*
 * Row shapes for user settings. Axis and Part share one form: a name, content and two timestamps.
 * TagValue pairs a tag id with content. Relation holds a template link for one province and
 * profession, and its RelationSubInfo rows tie back to it through RelationId.
 */
using System;

namespace WELMEREL.Contract.Entities.UserSettings
{
    #region Axises 你的轴线格式
    public class Axis
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// The create and update commands for axes and parts carry neither timestamp, so a sender
        /// cannot set them through those messages.
        /// </summary>
        public DateTime CreateDateTime { get; set; }
        public DateTime UpdateDateTime { get; set; }
    }
    #endregion

    #region Parts 你的分部缩写
    public class Part
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime UpdateDateTime { get; set; }
    }
    #endregion

    #region TagValues 你的系统变量
    public class TagValue
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
    #endregion

    #region Relations 你的关联资料
    public class Relation
    {
        public string Id { get; set; }
        public int ProvinceId { get; set; }
        public int ProfessionId { get; set; }
        public string Name { get; set; }
        public string MbUri { get; set; }
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        public string FolderName { get; set; }
        /// <summary>
        /// Relation has no DateDiffer; only its RelationSubInfo rows carry one, as a nullable int.
        /// </summary>
        public int SortNo { get; set; }
    }

    public class RelationSubInfo
    {
        public string Id { get; set; }
        public string RelationId { get; set; }
        public string MbUri { get; set; }
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        public string FolderName { get; set; }
        public int? DateDiffer { get; set; }
        public int SortNo { get; set; }
    }
    #endregion
}
