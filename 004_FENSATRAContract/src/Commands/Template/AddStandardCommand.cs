/*
 * Carries one Standard row for the template database at DbFilePath, and its thirteen string
 * properties mirror those of Standard. No constructor is declared, so it gets the public
 * parameterless one and is filled through setters or an object initializer.
 */
using NY.Common.Bus;
using FENSATRA.Contract.Entites.Template;

namespace FENSATRA.Contract.Commands.Template
{
    public class AddStandardCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }
        public string Id { get; set; }
        public string VarName { get; set; }
        public string TableName { get; set; }
        public string ItemType { get; set; }
        public string ItemName { get; set; }
        public string ItemNo { get; set; }
        public string ItemContent { get; set; }
        public string MinCol { get; set; }
        public string RealCol { get; set; }
        public string SaveCol { get; set; }
        public string ResultCol { get; set; }
        public string Coefficient { get; set; }
        public string RandomNum { get; set; }
    }
}
