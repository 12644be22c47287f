using System;
using System.Linq;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Commands.TemplateUserLies.Specials;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 模板用户样例库：按模板 Uri 增加样例（新 Id），改名、排序、改内容、删除，按 Uri 和服务器编号查
    /// </summary>
    public class TemplateUserLiesDataTests : IDisposable
    {
        private readonly DataBus _data = new DataBus();

        public void Dispose() => _data.Dispose();

        private string Add(string mbUri, string name, int sortNo, int? drateBexLiId, byte[] content)
        {
            // The store generates the Id and returns it; the caller never supplies one.
            return _data.Send(new AddLiCommand { MbUri = mbUri, Name = name, SortNo = sortNo, DrateBexLiId = drateBexLiId, CellContent = content }).ReturnId;
        }

        [Fact]
        public void LiesAreAddedQueriedChangedAndDeleted()
        {
            _data.Send(new CheckUpgradeTable1Command());
            var a = Add("MB:土建/表一", "样例A", 1, 42, new byte[] { 1 });
            var b = Add("MB:土建/表一", "样例B", 2, null, null);
            var c = Add("MB:土建/表二", "样例C", 1, null, new byte[] { 3 });
            // Three adds give three different ids.
            Assert.Equal(3, new[] { a, b, c }.Distinct().Count());

            // The lower-case Uri matches rows stored as "MB:…", yet MbUri reads back with its
            // original case.
            var byUri = _data.Send(new QueryLiesByMbUriCommand { MbUri = "mb:土建/表一" }).ReturnList;
            Assert.Equal(new[] { a, b }.OrderBy(m => m), byUri.Select(m => m.Id).OrderBy(m => m));
            var la = byUri.Single(m => m.Id == a);
            Assert.Equal(("MB:土建/表一", "样例A", 1, (int?)42), (la.MbUri, la.Name, la.SortNo, la.DrateBexLiId));
            Assert.Null(byUri.Single(m => m.Id == b).DrateBexLiId);
            // Only 42 was stored, so 43 must report false.
            Assert.True(_data.Send(new CheckDrateBexLiExistsCommand { DrateBexLiId = 42 }).ReturnStatus);
            Assert.False(_data.Send(new CheckDrateBexLiExistsCommand { DrateBexLiId = 43 }).ReturnStatus);

            _data.Send(new UpdateLiNameCommand { Id = b, Name = "样例B2" });
            _data.Send(new UpdateLiSortNoCommand { Id = b, SortNo = 5 });
            _data.Send(new UpdateLiCellContentCommand { Id = b, CellContent = new byte[] { 2 } });
            var lb = _data.Send(new QueryLiesCommand()).ReturnList.Single(m => m.Id == b);
            Assert.Equal(("样例B2", 5), (lb.Name, lb.SortNo));
            Assert.Equal(new byte[] { 2 }, _data.Send(new GetLiCellContentCommand { Id = b }).ReturnContent);

            _data.Send(new DeleteLiCommand { Id = a });
            var all = _data.Send(new QueryLiesAndContentsCommand()).ReturnList;
            // Item2 is each row's cell content. a is gone, and b carries its updated content 2.
            Assert.Equal(new[] { b + ":2", c + ":3" }.OrderBy(m => m), all.Select(m => m.Item1.Id + ":" + m.Item2.Single()).OrderBy(m => m));
            Assert.Null(_data.Send(new GetLiCellContentCommand { Id = a }).ReturnContent);
            // Once the only row holding 42 is deleted, the existence check turns false.
            Assert.False(_data.Send(new CheckDrateBexLiExistsCommand { DrateBexLiId = 42 }).ReturnStatus);
            Assert.Empty(_data.Send(new QueryLiesByMbUriCommand { MbUri = "MB:无" }).ReturnList);
        }
    }
}
