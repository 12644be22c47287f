/*
 * Builds entity objects from the current row of a data reader, one function per entity, each
 * reading columns by name through the DbUtils readers. Because lookups are by name, column order
 * in a select does not matter, but every named column must be in the result set; only
 * TemplateInfoMapping tolerates an absent column, FenXiangId. NULLs become null strings or byte
 * arrays, 0 numbers or false, following the reader used per field. GetList and GetSigle invoke
 * these functions once per row.
 */
using System;
using System.Data;
using NY.Common.Utils;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Entites.System;
using FENSATRA.Contract.Entites.Template;

namespace FENSATRA.ContractImpl.Utils
{
    static class Mappings
    {
        /// <summary>
        /// Builds the intermediate ProjectInfo2 rather than ProjectInfo, keeping No as text so
        /// ToProjectInfo can turn it into SortNo.
        /// </summary>
        public static ProjectInfo2 ProjectInfo2Mapping(this IDataReader reader)
        {
            return new ProjectInfo2
            {
                Id = DbUtils.GetReaderString(reader, "Id"),
                Content = DbUtils.GetReaderBytes(reader, "Content"),
                FilePath = DbUtils.GetReaderString(reader, "FilePath"),
                JianBu = DbUtils.GetReaderString(reader, "JianBu"),
                JianNo = DbUtils.GetReaderString(reader, "JianNo"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                No = DbUtils.GetReaderString(reader, "No"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Type = DbUtils.GetReaderString(reader, "Type").Parse<InfoType>(true),
            };
        }
        /// <summary>
        /// PType is read as text and parsed into ProjectSettingType, which fits
        /// ProjectQueries.FindSettings filtering that column by the enum's ToString text.
        /// </summary>
        public static ProjectSetting ProjectSettingMapping(IDataReader reader)
        {
            return new ProjectSetting
            {
                PContent = DbUtils.GetReaderString(reader, "PContent"),
                PNote = DbUtils.GetReaderString(reader, "PNote"),
                PType = DbUtils.GetReaderString(reader, "PType").Parse<ProjectSettingType>(true),
            };
        }

        /// <summary>
        /// Identifier and count columns are read as long, Sele as bool and Ord as double; a NULL in
        /// any of them becomes 0 or false, so a NULL ProvinceId maps the same as ProvinceId 0.
        /// </summary>
        public static Fbfx FbfxMapping(IDataReader reader)
        {
            return new Fbfx
            {
                BelongNo = DbUtils.GetReaderString(reader, "BelongNo"),
                Code = DbUtils.GetReaderString(reader, "Code"),
                FenbuName = DbUtils.GetReaderString(reader, "FenbuName"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                FBFXTypeId = DbUtils.GetReaderLong(reader, "FBFXTypeId"),
                Fxsl = DbUtils.GetReaderLong(reader, "Fxsl"),
                Id = DbUtils.GetReaderLong(reader, "Id"),
                Jypsl = DbUtils.GetReaderLong(reader, "Jypsl"),
                Pid = DbUtils.GetReaderLong(reader, "Pid"),
                ProvinceId = DbUtils.GetReaderLong(reader, "ProvinceId"),
                Zid = DbUtils.GetReaderLong(reader, "Zid"),
                Sele = DbUtils.GetReaderBool(reader, "Sele"),
                Ord = DbUtils.GetReaderDouble(reader, "Ord"),
            };
        }

        /// <summary>
        /// Reads the same columns as TemplateInfoMapping but requires FenXiangId to be present,
        /// because it uses the plain string reader.
        /// </summary>
        public static SystemTemplateInfo SystemTemplateInfoMapping(IDataReader reader)
        {
            return new SystemTemplateInfo
            {
                Content = DbUtils.GetReaderBytes(reader, "Content"),
                FenXiangId = DbUtils.GetReaderString(reader, "FenXiangId"),
                Id = DbUtils.GetReaderString(reader, "Id"),
                JianBu = DbUtils.GetReaderString(reader, "JianBu"),
                JianNo = DbUtils.GetReaderString(reader, "JianNo"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                No = DbUtils.GetReaderString(reader, "No"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Type = DbUtils.GetReaderString(reader, "Type").Parse<InfoType>(true),
            };
        }

        /// <summary>
        /// Applied to the UNION of four setting tables in SystemQueries.FindSettings, so each of
        /// these column names must exist in that combined result.
        /// </summary>
        public static SystemSetting SystemSettingMapping(IDataReader reader)
        {
            return new SystemSetting
            {
                Id = DbUtils.GetReaderLong(reader, "Id"),
                LinkType = DbUtils.GetReaderString(reader, "LinkType"),
                ProvinceId = DbUtils.GetReaderLong(reader, "ProvinceId"),
                P_Id = DbUtils.GetReaderLong(reader, "P_Id"),
                SContent = DbUtils.GetReaderString(reader, "SContent"),
                SItem = DbUtils.GetReaderString(reader, "SItem"),
                SNote = DbUtils.GetReaderString(reader, "SNote"),
                SortId = DbUtils.GetReaderLong(reader, "SortId"),
                S_Id = DbUtils.GetReaderLong(reader, "S_Id"),
            };
        }
        /// <summary>
        /// Reads exactly the two columns that SystemQueries.FindAllSettingContents selects; any
        /// other column name here would be missing from that result.
        /// </summary>
        public static SystemSettingContent SystemSettingContentMapping(IDataReader reader)
        {
            return new SystemSettingContent
            {
                PContent = DbUtils.GetReaderString(reader, "PContent"),
                PNote = DbUtils.GetReaderString(reader, "PNote"),
            };
        }
        public static Alias AliasMapping(IDataReader reader)
        {
            return new Alias
            {
                Id = DbUtils.GetReaderLong(reader, "Id"),
                ProvinceId = DbUtils.GetReaderLong(reader, "ProvinceId"),
                ProvinceName = DbUtils.GetReaderString(reader, "ProvinceName"),
            };
        }

        /// <summary>
        /// FenXiangId goes through GetReaderStringIfExists, so rows from tables without that column
        /// are accepted and leave FenXiangId null.
        /// </summary>
        public static TemplateInfo TemplateInfoMapping(this IDataReader reader)
        {
            return new TemplateInfo
            {
                Content = DbUtils.GetReaderBytes(reader, "Content"),
                FenXiangId = DbUtils.GetReaderStringIfExists(reader, "FenXiangId"),
                Id = DbUtils.GetReaderString(reader, "Id"),
                JianBu = DbUtils.GetReaderString(reader, "JianBu"),
                JianNo = DbUtils.GetReaderString(reader, "JianNo"),
                Name = DbUtils.GetReaderString(reader, "Name"),
                No = DbUtils.GetReaderString(reader, "No"),
                ParentId = DbUtils.GetReaderString(reader, "ParentId"),
                Type = DbUtils.GetReaderString(reader, "Type").Parse<InfoType>(true),
            };
        }

        /// <summary>
        /// Reads a name and value pair of strings; either is null when its column is NULL.
        /// </summary>
        public static TemplateBaseInfo TemplateBaseInfoMapping(this IDataReader reader)
        {
            return new TemplateBaseInfo
            {
                Name = DbUtils.GetReaderString(reader, "Name"),
                Value = DbUtils.GetReaderString(reader, "Value"),
            };
        }

        /// <summary>
        /// Every field, including Coefficient, MinCol and RandomNum, is read as a string; no
        /// numeric conversion happens here, and NULL becomes null.
        /// </summary>
        public static Standard StandardMapping(this IDataReader reader)
        {
            return new Standard
            {
                Coefficient = DbUtils.GetReaderString(reader, "Coefficient"),
                Id = DbUtils.GetReaderString(reader, "Id"),
                ItemContent = DbUtils.GetReaderString(reader, "ItemContent"),
                ItemName = DbUtils.GetReaderString(reader, "ItemName"),
                ItemNo = DbUtils.GetReaderString(reader, "ItemNo"),
                ItemType = DbUtils.GetReaderString(reader, "ItemType"),
                MinCol = DbUtils.GetReaderString(reader, "MinCol"),
                RandomNum = DbUtils.GetReaderString(reader, "RandomNum"),
                RealCol = DbUtils.GetReaderString(reader, "RealCol"),
                ResultCol = DbUtils.GetReaderString(reader, "ResultCol"),
                SaveCol = DbUtils.GetReaderString(reader, "SaveCol"),
                TableName = DbUtils.GetReaderString(reader, "TableName"),
                VarName = DbUtils.GetReaderString(reader, "VarName"),
            };
        }

    }
}
