/*
 * Holds one template info row: id, byte content, name, InfoType, No, parent id, JianBu, JianNo and
 * FenXiangId. The nine Ep constants give column names equal to the nine property names, one for
 * each.
 */
using System;

namespace FENSATRA.Contract.Entites.Template
{
    public class TemplateInfo
    {
        public string Id { get; set; }

        public byte[] Content { get; set; }

        public string Name { get; set; }

        public InfoType Type { get; set; }

        public string No { get; set; }

        public string ParentId { get; set; }

        public string JianBu { get; set; }

        public string JianNo { get; set; }

        /// <summary>
        /// 项目的 JianKFenXiang 列的值
        /// </summary>
        public string FenXiangId { get; set; }

        /// <summary>
        /// These are const, so their strings are embedded in calling code, and editing one needs
        /// the callers rebuilt to match.
        /// </summary>
        public const string EpIdFieldName = "Id";
        public const string EpContentFieldName = "Content";
        public const string EpNameFieldName = "Name";
        public const string EpTypeFieldName = "Type";
        public const string EpNoFieldName = "No";
        public const string EpParentIdFieldName = "ParentId";
        public const string EpJianBuFieldName = "JianBu";
        public const string EpJianNoFieldName = "JianNo";
        public const string EpFenXiangIdFieldName = "FenXiangId";
    }
}
