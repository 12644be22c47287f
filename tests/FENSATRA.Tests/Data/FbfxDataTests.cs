using System;
using System.Collections.Generic;
using System.Linq;
using WELMEREL.Contract.Commands.Fbfxs;
using WELMEREL.Contract.Commands.Fbfxs.Queries;
using WELMEREL.Contract.Commands.Fbfxs.Specials;
using WELMEREL.Contract.Entities.Fbfxs;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 分部分项库：导入整体替换并记下数据版本；按编号、上级和地区查询
    /// </summary>
    public class FbfxDataTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own DataBus, and Dispose releases it, so no imported rows or data
        /// version carry over between tests.
        /// </summary>
        private readonly DataBus _data = new DataBus();

        public void Dispose() => _data.Dispose();

        private static FbfxInfo Fbfx(string id, string parentId, int provinceId, int sortNo)
        {
            return new FbfxInfo { Id = id, ParentId = parentId, Name = "名" + id, Number = "0" + id, FenBuName = "分部" + id, ProvinceId = provinceId, SortNo = sortNo };
        }

        /// <summary>
        /// Ids are sorted so the assertions do not depend on the order the store returns rows in.
        /// </summary>
        private static string[] Ids(List<FbfxInfo> list) => list.Select(m => m.Id).OrderBy(m => m).ToArray();

        [Fact]
        public void ImportReplacesRowsAndVersion()
        {
            // A blank library reports data version 0 before any import.
            Assert.Equal(0, _data.Send(new GetDataVersionCommand()).ReturnValue);
            _data.Send(new ImportDataCommand { DataVersion = 1, FbfxInfos = new List<FbfxInfo> { Fbfx("old", null, 1, 1) } });
            // This second import replaces the rows of the first, which is why "old" can no longer
            // be found below.
            _data.Send(new ImportDataCommand { DataVersion = 4, FbfxInfos = new List<FbfxInfo> { Fbfx("1", null, 11, 2), Fbfx("2", "1", 11, 1) } });

            Assert.Equal(4, _data.Send(new GetDataVersionCommand()).ReturnValue);
            Assert.Equal(new[] { "1", "2" }, Ids(_data.Send(new QueryFbfxesCommand()).ReturnList));
            var two = _data.Send(new GetFbfxByIdCommand { Id = "2" }).ReturnInfo;
            Assert.Equal(("2", "1", "名2", "02", "分部2", 11, 1), (two.Id, two.ParentId, two.Name, two.Number, two.FenBuName, two.ProvinceId, two.SortNo));
            Assert.Null(_data.Send(new GetFbfxByIdCommand { Id = "old" }).ReturnInfo);

            // An import with FbfxInfos left null still clears every row and still records the new
            // version. The tag library behaves differently.
            _data.Send(new ImportDataCommand { DataVersion = 5 });
            Assert.Empty(_data.Send(new QueryFbfxesCommand()).ReturnList);
            Assert.Equal(5, _data.Send(new GetDataVersionCommand()).ReturnValue);
        }

        [Fact]
        public void QueriesByParentAndProvince()
        {
            _data.Send(new ImportDataCommand
            {
                DataVersion = 1,
                FbfxInfos = new List<FbfxInfo> { Fbfx("1", null, 11, 1), Fbfx("2", "", 12, 2), Fbfx("3", "1", 11, 1), Fbfx("4", "1", 13, 2) }
            });

            // ParentId "" matches rows whose parent is null as well as rows whose parent is "", so
            // rows 1 and 2 both count as top level.
            Assert.Equal(new[] { "1", "2" }, Ids(_data.Send(new QueryFbfxByParentCommand { ParentId = "" }).ReturnList));
            Assert.Equal(new[] { "3", "4" }, Ids(_data.Send(new QueryFbfxByParentCommand { ParentId = "1" }).ReturnList));
            Assert.Equal(new[] { "4" }, Ids(_data.Send(new QueryFbfxByParentCommand { ParentId = "1", LimitedProvinceIds = new[] { 13 } }).ReturnList));
            // LimitedProvinceIds filters within the parent match, so row 2 (province 12) drops
            // out.
            Assert.Equal(new[] { "1" }, Ids(_data.Send(new QueryFbfxByParentCommand { ParentId = "", LimitedProvinceIds = new[] { 11, 13 } }).ReturnList));
            // The province query ignores the tree and returns matching rows at any level.
            Assert.Equal(new[] { "1", "3", "4" }, Ids(_data.Send(new QueryFbfxByProvinceCommand { ProvinceIds = new[] { 11, 13 } }).ReturnList));
            Assert.Empty(_data.Send(new QueryFbfxByParentCommand { ParentId = "9" }).ReturnList);
        }
    }
}
