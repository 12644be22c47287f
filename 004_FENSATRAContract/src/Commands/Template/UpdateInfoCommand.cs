/*
 * Carries the new Name, InfoType, JianBu and JianNo for the template info row InfoId in the
 * database at DbFilePath. It mirrors the project UpdateInfoCommand field for field, except that
 * the path is named DbFilePath, and its one constructor takes all six values.
 */
using NY.Common.Bus;
using FENSATRA.Contract.Entites;
using System;

namespace FENSATRA.Contract.Commands.Template
{
    public class UpdateInfoCommand: Command
    {
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbFilePath { get; set; }

        public string InfoId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public InfoType Type { get; set; }

        public string JianBu { get; set; }

        public string JianNo { get; set; }

        public UpdateInfoCommand(string dbFilePath, string infoId, string name, InfoType type, string jianBu, string jianNo)
        {
            this.DbFilePath = dbFilePath;
            this.InfoId = infoId;
            this.Name = name;
            this.Type = type;
            this.JianBu = jianBu;
            this.JianNo = jianNo;
        }
    }
}
