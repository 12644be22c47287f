using System.Collections.Generic;
using NY.Common.Bus;
using WELMEREL.Contract.Entities.Mbs;

namespace WELMEREL.Contract.Commands.Mbs
{
    // Every command names the template file it works on in DbFileName.

    #region 模板信息
    /// <summary>读取模板的版本</summary>
    public class GetMbVersionCommand : Command
    {
        /// <summary>
        /// Template file to read. ReturnVersion is a string, while the MbModel types hold Version
        /// as an int, so convert before comparing.
        /// </summary>
        public string DbFileName { get; set; }

        /// <summary>返回的版本，未记录时为null</summary>
        public string ReturnVersion { get; set; }
    }

    /// <summary>读取模板的编码</summary>
    public class GetMbCodeCommand : Command
    {
        public string DbFileName { get; set; }

        /// <summary>返回的编码，未记录时为null</summary>
        public string ReturnCode { get; set; }
    }
    #endregion

    #region 查询
    /// <summary>根据Uri读取表格内容</summary>
    public class GetInfoCellByUriCommand : Command
    {
        public string DbFileName { get; set; }
        /// <summary>
        /// Finds the table by Uri rather than by id, unlike GetInfoCellCommand.
        /// </summary>
        public string InfoUri { get; set; }

        /// <summary>返回的内容</summary>
        public byte[] ReturnCellContent { get; set; }
    }

    /// <summary>读取表格内容</summary>
    public class GetInfoCellCommand : Command
    {
        public string DbFileName { get; set; }
        public string InfoId { get; set; }

        /// <summary>返回的内容</summary>
        public byte[] ReturnCellContent { get; set; }
    }

    /// <summary>读取所有的节点</summary>
    public class QueryAllInfosCommand : Command
    {
        /// <summary>
        /// Reads every node of the file in one call, whereas QueryInfoByParentCommand reads a
        /// single level.
        /// </summary>
        public string DbFileName { get; set; }

        /// <summary>返回的节点</summary>
        public List<Info> ReturnInfos { get; set; }
    }

    /// <summary>根据Uri读取节点</summary>
    public class GetInfoByUriCommand : Command
    {
        public string DbFileName { get; set; }
        public string InfoUri { get; set; }

        /// <summary>返回的节点，没有时为null</summary>
        public Info ReturnInfo { get; set; }
    }

    /// <summary>读取子节点</summary>
    public class QueryInfoByParentCommand : Command
    {
        /// <summary>
        /// The only command here with a constructor, so both values must be given up front.
        /// </summary>
        public QueryInfoByParentCommand(string dbFileName, string parentId)
        {
            DbFileName = dbFileName;
            ParentId = parentId;
        }

        public string DbFileName { get; set; }
        /// <summary>
        /// Id of the node whose child nodes are returned.
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>返回的子节点</summary>
        public List<Info> ReturnList { get; set; }
    }
    #endregion

    #region 修改
    /// <summary>更新表格内容</summary>
    public class UpdateInfoCellCommand : Command
    {
        public string DbFileName { get; set; }
        public string InfoId { get; set; }
        /// <summary>
        /// Replaces the stored content of the InfoId node with these bytes.
        /// </summary>
        public byte[] CellContent { get; set; }
    }

    /// <summary>更新节点的分部分项</summary>
    public class UpdateInfoFbfxIdCommand : Command
    {
        public string DbFileName { get; set; }
        public string InfoId { get; set; }
        public string FbfxId { get; set; }
    }
    #endregion
}
