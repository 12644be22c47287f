using System;
using System.IO;
using System.Linq;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Entities.Mbs;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 模板库文件：按编号、Uri、上级查询节点和单元格内容，修改单元格内容和分部分项
    /// </summary>
    public class MbDataTests : IDisposable
    {
        private readonly DataBus _data = new DataBus();
        private string Db => _data.MbDb;

        public MbDataTests()
        {
            // By the assertions below, each row is laid out as id, parent, name, type, uri, sort
            // number, cell content.
            _data.MakeMb("SYSTEM_TEMPLATE", "12",
                new object[] { "f", null, "土建", (int)InfoType.Folder, "SYSTEM_TEMPLATE:土建", 1, null },
                new object[] { "t1", "f", "表一", (int)InfoType.Table, "SYSTEM_TEMPLATE:土建/表一", 2, new byte[] { 1 } },
                new object[] { "t2", "f", "表二", (int)InfoType.Table, "SYSTEM_TEMPLATE:土建/表二", 1, new byte[] { 2 } });
        }

        public void Dispose() => _data.Dispose();

        [Fact]
        public void QueriesReadInfosAndCells()
        {
            Assert.Equal("SYSTEM_TEMPLATE", _data.Send(new GetMbCodeCommand { DbFileName = Db }).ReturnCode);
            Assert.Equal("12", _data.Send(new GetMbVersionCommand { DbFileName = Db }).ReturnVersion);
            Assert.Equal(new[] { "f", "t1", "t2" }, _data.Send(new QueryAllInfosCommand { DbFileName = Db }).ReturnInfos.Select(m => m.Id).OrderBy(m => m));

            // The lower-case Uri still finds the row, so Uri lookup ignores case.
            var t1 = _data.Send(new GetInfoByUriCommand { DbFileName = Db, InfoUri = "system_template:土建/表一" }).ReturnInfo;
            Assert.Equal(("t1", "f", "表一", InfoType.Table, 2), (t1.Id, t1.ParentId, t1.Name, t1.InfoType, t1.SortNo));
            Assert.Equal(new[] { "t1", "t2" }, _data.Send(new QueryInfoByParentCommand(Db, "f")).ReturnList.Select(m => m.Id).OrderBy(m => m));
            Assert.Equal(new byte[] { 2 }, _data.Send(new GetInfoCellCommand { DbFileName = Db, InfoId = "t2" }).ReturnCellContent);
            Assert.Equal(new byte[] { 1 }, _data.Send(new GetInfoCellByUriCommand { DbFileName = Db, InfoUri = "SYSTEM_TEMPLATE:土建/表一" }).ReturnCellContent);

            Assert.Null(_data.Send(new GetInfoByUriCommand { DbFileName = Db, InfoUri = "SYSTEM_TEMPLATE:无" }).ReturnInfo);
            // An unknown Uri gives null cell content rather than an exception.
            Assert.Null(_data.Send(new GetInfoCellByUriCommand { DbFileName = Db, InfoUri = "SYSTEM_TEMPLATE:无" }).ReturnCellContent);
            // A leaf with no children gives an empty list, not null.
            Assert.Empty(_data.Send(new QueryInfoByParentCommand(Db, "t1")).ReturnList);
            // A missing template file throws FileNotFoundException instead of being created.
            Assert.Throws<FileNotFoundException>(() => _data.Send(new QueryAllInfosCommand { DbFileName = Db + ".none" }));
        }

        [Fact]
        public void CellAndFbfxUpdatesAreStored()
        {
            // Only t1's cell is replaced; t2's content must stay as it was.
            _data.Send(new UpdateInfoCellCommand { DbFileName = Db, InfoId = "t1", CellContent = new byte[] { 7, 7 } });
            // Only t2 gets an Fbfx id, so t1's FbfxId must still be null afterwards.
            _data.Send(new UpdateInfoFbfxIdCommand { DbFileName = Db, InfoId = "t2", FbfxId = "fx9" });

            Assert.Equal(new byte[] { 7, 7 }, _data.Send(new GetInfoCellCommand { DbFileName = Db, InfoId = "t1" }).ReturnCellContent);
            Assert.Equal(new byte[] { 2 }, _data.Send(new GetInfoCellCommand { DbFileName = Db, InfoId = "t2" }).ReturnCellContent);
            Assert.Equal("fx9", _data.Send(new GetInfoByUriCommand { DbFileName = Db, InfoUri = "SYSTEM_TEMPLATE:土建/表二" }).ReturnInfo.FbfxId);
            Assert.Null(_data.Send(new GetInfoByUriCommand { DbFileName = Db, InfoUri = "SYSTEM_TEMPLATE:土建/表一" }).ReturnInfo.FbfxId);
        }
    }
}
