using System;
using System.Collections.Generic;
using System.Linq;
using NY.Common.Exceptions;
using WELMEREL.Contract.Commands.UserTables.Infos;
using WELMEREL.Contract.Commands.UserTables.Lies;
using WELMEREL.Contract.Commands.UserTables.Queries;
using WELMEREL.Contract.Commands.UserTables.Specials;
using WELMEREL.Contract.Entities.UserTables;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 个人表格库：空白库带两个顶级节点；表格节点与样例的增删改，以及连同内容的整体查询
    /// </summary>
    public class UserTableDataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a blank library and
        /// Dispose releases it afterwards.
        /// </summary>
        private readonly DataBus _data = new DataBus();

        public void Dispose() => _data.Dispose();

        /// <summary>
        /// Single throws when the id is absent or appears twice, so every lookup also checks that
        /// ids are unique.
        /// </summary>
        private Info Get(string id) => _data.Send(new QueryInfosCommand()).ReturnList.Single(m => m.Id == id);

        [Fact]
        public void BlankHoldsTheTwoRootsThatCannotBeDeleted()
        {
            // Sorted by SortNo so the assertion does not depend on the order the query returns.
            var roots = _data.Send(new QueryInfosCommand()).ReturnList.OrderBy(m => m.SortNo).ToList();
            Assert.Equal(new[] { "1:我的表格:Folder", "2:我的报验单:Folder" }, roots.Select(m => $"{m.Id}:{m.Name}:{m.InfoType}"));
            Assert.All(roots, m => Assert.Null(m.ParentId));
            // Both roots must survive a delete: each attempt throws, and the count below proves
            // nothing was removed.
            Assert.Throws<BizException>(() => _data.Send(new DeleteInfoCommand { Id = "1" }));
            Assert.Throws<BizException>(() => _data.Send(new DeleteInfoCommand { Id = "2" }));
            Assert.Equal(2, _data.Send(new QueryInfosCommand()).ReturnList.Count);
        }

        [Fact]
        public void InfosAreAddedChangedMovedAndDeleted()
        {
            _data.Send(new AddInfoCommand { Id = "f", ParentId = "1", Name = "目录", InfoType = InfoType.Folder, SortNo = 1 });
            _data.Send(new AddInfoCommand { Id = "t", ParentId = "1", Name = "表", InfoType = InfoType.Table, SortNo = 2, CellContent = new byte[] { 1 } });

            _data.Send(new UpdateInfoPropertyCommand { Id = "t", Name = "检测表", InfoType = InfoType.Table_Test, FbfxId = "fx" });
            _data.Send(new UpdateInfoParentCommand { Id = "t", ParentId = "f" });
            _data.Send(new UpdateInfoSortNoCommand { Id = "t", SortNo = 6 });
            // The batch update touches only the ids in the dictionary, so "t" keeps the SortNo 6
            // set just before.
            _data.Send(new UpdateInfosSortNoCommand { IdAndSorts = new Dictionary<string, int> { { "f", 3 } } });
            _data.Send(new UpdateInfoCellContentCommand { Id = "t", CellContent = new byte[] { 2 } });

            var t = Get("t");
            Assert.Equal(("f", "检测表", InfoType.Table_Test, "fx", 6), (t.ParentId, t.Name, t.InfoType, t.FbfxId, t.SortNo));
            Assert.Equal(3, Get("f").SortNo);
            Assert.Equal(new byte[] { 2 }, _data.Send(new GetInfoCellContentCommand { Id = "t" }).ReturnContent);

            _data.Send(new DeleteInfoCommand { Id = "t" });
            Assert.DoesNotContain(_data.Send(new QueryInfosCommand()).ReturnList, m => m.Id == "t");
            // Once the node is deleted, a content lookup yields null instead of throwing.
            Assert.Null(_data.Send(new GetInfoCellContentCommand { Id = "t" }).ReturnContent);
        }

        [Fact]
        public void SamplesAreAddedChangedAndDeletedWithTheirContents()
        {
            _data.Send(new AddInfoCommand { Id = "t", ParentId = "1", Name = "表", InfoType = InfoType.Table, SortNo = 1, CellContent = new byte[] { 1 } });
            _data.Send(new AddLiCommand { Id = "l1", InfoId = "t", Name = "样例一", SortNo = 1, CellContent = new byte[] { 5 } });
            _data.Send(new AddLiCommand { Id = "l2", InfoId = "t", Name = "样例二", SortNo = 2 });

            _data.Send(new UpdateLiNameCommand { Id = "l1", Name = "样例1" });
            _data.Send(new UpdateLiSortNoCommand { Id = "l1", SortNo = 3 });
            _data.Send(new UpdateLiCellContentCommand { Id = "l2", CellContent = new byte[] { 6 } });
            var l1 = _data.Send(new QueryLiesCommand()).ReturnList.Single(m => m.Id == "l1");
            Assert.Equal(("t", "样例1", 3), (l1.InfoId, l1.Name, l1.SortNo));
            Assert.Equal(new byte[] { 6 }, _data.Send(new GetLiCellContentCommand { Id = "l2" }).ReturnContent);

            var all = _data.Send(new QueryInfosAndLiesAndContentsCommand());
            Assert.Equal(new byte[] { 1 }, all.ReturnInfoDatas.Single(m => m.Item1.Id == "t").Item2);
            // Root folders carry no cell content, so their content slot is null.
            Assert.Null(all.ReturnInfoDatas.Single(m => m.Item1.Id == "1").Item2);
            // Sorted because the order of ReturnLiDatas is not fixed. l1 keeps the byte 5 it was
            // added with; l2 was added without content and got 6 from the update.
            Assert.Equal(new[] { "l1:5", "l2:6" }, all.ReturnLiDatas.Select(m => m.Item1.Id + ":" + m.Item2.Single()).OrderBy(m => m));

            _data.Send(new DeleteLiCommand { Id = "l1" });
            Assert.Equal(new[] { "l2" }, _data.Send(new QueryLiesCommand()).ReturnList.Select(m => m.Id));
            Assert.Null(_data.Send(new GetLiCellContentCommand { Id = "l1" }).ReturnContent);
        }
    }
}
