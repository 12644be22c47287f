/*
 * Carries the new Name, InfoType, JianBu and JianNo for the project info row InfoId in the file at
 * ProjectFilePath. The one constructor requires all six values, and the public setters allow later
 * changes.
 */
using System;
using NY.Common.Bus;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;

namespace FENSATRA.Contract.Commands.Project
{
    public class UpdateInfoCommand: Command
    {
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public string ProjectFilePath { get; set; }

        public string InfoId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public InfoType Type { get; set; }

        public string JianBu { get; set; }

        public string JianNo { get; set; }

        /// <summary>
        /// A class with the same name exists in the Template namespace, so code importing both
        /// namespaces must qualify it.
        /// </summary>
        public UpdateInfoCommand(string projectFilePath, string infoId, string name, InfoType type, string jianBu, string jianNo)
        {
            this.ProjectFilePath = projectFilePath;
            this.InfoId = infoId;
            this.Name = name;
            this.Type = type;
            this.JianBu = jianBu;
            this.JianNo = jianNo;
        }
    }
}
