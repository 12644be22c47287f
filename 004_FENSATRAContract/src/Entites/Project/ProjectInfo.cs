/*
 * Holds one project info row: id, byte content, name, InfoType, sort number, parent id, JianBu,
 * JianNo and a file path. The nested FieldNames class gives column names as string constants, and
 * each constant equals its own identifier.
 */
using System;

namespace FENSATRA.Contract.Entites.Project
{
    public class ProjectInfo
    {
        public string Id { get; set; }
        public byte[] Content { get; set; }
        public string Name { get; set; }
        public InfoType Type { get; set; }
        /// <summary>
        /// 排序号，相同排序号按照名称排
        /// </summary>
        public int SortNo { get; set; }
        public string ParentId { get; set; }
        public string JianBu { get; set; }
        public string JianNo { get; set; }
        public string FilePath { get; set; }

        /// <summary>
        /// [path] 表的列名
        /// </summary>
        public static class FieldNames
        {
            public const string Id = "Id";
            public const string Content = "Content";
            public const string Name = "Name";
            public const string Type = "Type";
            /// <summary>
            /// The column constant here is named No; FieldNames has no constant named SortNo.
            /// </summary>
            public const string No = "No";
            public const string ParentId = "ParentId";
            public const string JianBu = "JianBu";
            public const string JianNo = "JianNo";
            public const string FilePath = "FilePath";
        }
    }
}
