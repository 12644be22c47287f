/*
 * Carries one template set for import in a single message: the set's header fields, which match
 * Entities.Templates.Set, plus flat lists of Info and Li records, each holding its cell bytes
 * inline rather than in separate content rows. Inside this command the names Info and Li bind to
 * the nested classes, not to the entity types of the same names.
 */
using System;
using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.Templates;

namespace WELMEREL.Contract.Commands.Templates
{
    /// <summary>导入模板集及其下层对象</summary>
    public class ImportSetAndInfoCommand : Command
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        public DateTime GetDateTime { get; set; }
        public int? ProvinceId { get; set; }
        public int? ProfessionId { get; set; }
        public int SortNo { get; set; }

        /// <summary>下层对象</summary>
        public List<Info> Infos { get; set; }
        /// <summary>下层对象</summary>
        public List<Li> Lies { get; set; }

        /// <summary>导入的简略Info</summary>
        public class Info
        {
            public string Id { get; set; }
            /// <summary>
            /// ParentId lets the flat Infos list describe a tree.
            /// </summary>
            public string ParentId { get; set; }
            public string OriginalId { get; set; }
            public string SetCode { get; set; }
            public string InfoUri { get; set; }
            public string Name { get; set; }
            public InfoType InfoType { get; set; }
            public string FbfxId { get; set; }
            public int SortNo { get; set; }
            public string XiangInfoUri { get; set; }

            public byte[] CellContent { get; set; }
        }

        /// <summary>导入的简略Li</summary>
        public class Li
        {
            public string Id { get; set; }
            /// <summary>
            /// InfoId ties each Li to an Info in the same import.
            /// </summary>
            public string InfoId { get; set; }
            public string Path { get; set; }
            public string FolderName { get; set; }
            public string Name { get; set; }
            public int SortNo { get; set; }

            public byte[] CellContent { get; set; }
        }
    }
}
